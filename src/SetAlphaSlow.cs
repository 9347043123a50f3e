/*
 * Fades a UIPanel in after GetStart is called. It waits EnableUiDelay seconds, then raises the
 * alpha by 0.01 every transaction seconds until it reaches 1, and finally disables this component.
 */
using UnityEngine;
using System.Collections;

public class SetAlphaSlow : MonoBehaviour {
    public float EnableUiDelay = 2.0f;
    public float transaction = 0.1f;

    public void  GetStart () 
    {
        StartCoroutine("Delay");
        }

	// Update is called once per frame
	void Update ()
    {
	}

    IEnumerator Delay()
    {
        yield return   new WaitForSeconds(EnableUiDelay);
        StartCoroutine("GO");
    }

    IEnumerator GO()
    {
        // Starting from 0 with the default 0.1-second step, the fade takes 100 steps, about 10
        // seconds.
        if (GetComponent<UIPanel>().alpha < 1.0f)
        {
            GetComponent<UIPanel>().alpha += 0.01f;
            yield return new WaitForSeconds(transaction);
            StartCoroutine("GO");
        }
        else { enabled = false; }
    }

    
}

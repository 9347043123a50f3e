/*
 * Destroys its own GameObject DestTime seconds after Start, using a coroutine.
 */
using UnityEngine;
using System.Collections;

public class timer1 : MonoBehaviour
{
    public float DestTime;

	void Start ()
	{
	    StartCoroutine(DestroyAfterDelay());
	}

    IEnumerator DestroyAfterDelay()
    {
        yield return new WaitForSeconds(DestTime);
        Destroy(gameObject);
    }
}

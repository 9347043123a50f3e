/*
 * Shows the saved rating on the attached label, or 0 when none is saved; ReCalc re-runs Start to
 * refresh it.
 */
using UnityEngine;

public class RatingLabel : MonoBehaviour {

    void Start()
    {

        if (PlayerPrefs.GetInt("Rating") != 0)
        {  
           GetComponent<UILabel>().text = "" + PlayerPrefs.GetInt("Rating");
        }
        else
        {
            GetComponent<UILabel>().text = "" + 0;
        }

      
    }

    public void ReCalc()
    {
        Start();
    }

}

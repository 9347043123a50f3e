/*
 * Sets a rank title on the attached label from the saved rating; ReCalc runs the same logic again.
 */
using UnityEngine;

public class RangLabel : MonoBehaviour {

    void Start()
    {

        if (PlayerPrefs.GetInt("Rating") != 0)
        {
        int rating = PlayerPrefs.GetInt("Rating");


        // The checks run in rising order, so the last one that passes wins. For example, 20000
        // passes the first two checks and shows the second title. A rating of 5000 or less leaves
        // the text unchanged.
        if (rating > 5000){GetComponent<UILabel>().text ="СТ.ЛЕЙТЕНАНТ" ;}
        if (rating > 15000){GetComponent<UILabel>().text ="КАПИТАН" ;}
        if (rating > 30000){GetComponent<UILabel>().text ="МАЙОР";}
        if (rating > 50000){GetComponent<UILabel>().text ="ПОДПОЛКОВНИК";}
        if (rating > 100000){GetComponent<UILabel>().text ="ПОЛКОВНИК";}
        
        }
    }

    public void ReCalc()
    {
        Start();
    }

}

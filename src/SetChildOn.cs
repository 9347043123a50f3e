/*
 * Activates the assigned object a when GetOn is called.
 */
using UnityEngine;

public class SetChildOn : MonoBehaviour {

    public GameObject a;
    public void GetOn()
    {
        a.SetActive(true);
    }

    
}

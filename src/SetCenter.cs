/*
 * At start, sets the attached Rigidbody's centre of mass to the setter's local position, if a
 * setter is assigned.
 */
using UnityEngine;

public class SetCenter : MonoBehaviour
{
    public Transform setter;
    void Start()
    {
            if (setter != null)
            {
                GetComponent<Rigidbody>().centerOfMass = setter.localPosition;
            }

    }
    void Update()
    {

    }

}

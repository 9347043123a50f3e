/*
 * Turns to face the object "AirCraft" whenever it is more than 150 units away. When any collider
 * enters its trigger, it plays its AudioSource and destroys itself two seconds later.
 */
using UnityEngine;

public class Helper : MonoBehaviour
{

	public Renderer rend;
	private Vector3 aircraftPos;
	public float v;

	public float scrollSpeed = 2f;

	void Start ()
	{
		rend = GetComponent<MeshRenderer>();
	}

    void FixedUpdate()
    {
        // The lookup runs every step, and the script does nothing once no object named AirCraft
        // exists.
        if (GameObject.Find("AirCraft") != null)
        {
			aircraftPos = GameObject.Find("AirCraft").transform.position;
			v = (aircraftPos - transform.position).magnitude;
        
            if (v > 150)
            {
                transform.LookAt(aircraftPos);
            }
        }    
    
    }



	void OnTriggerEnter()
	{
		gameObject.GetComponent<AudioSource>().Play(0);
        DestroyObject(gameObject, 2);
	}


    
}

/*
 * Fades its Light by 0.1 intensity each physics step and destroys the object once intensity drops
 * below zero.
 */
using UnityEngine;

public class LightBang : MonoBehaviour
{
    private Light light;

	void Start ()
	{
        light = GetComponent<Light>();
	}
	
	void FixedUpdate ()
	{
	    light.intensity -= 0.1f;
	    if (light.intensity < 0)
	    {
	        enabled = false;
	        Destroy(gameObject);
	    }
	}
}

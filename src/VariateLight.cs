using UnityEngine;
using System.Collections;

public class VariateLight : MonoBehaviour
{

	public float Speed = 0.1f;

	public float min = 1;

	public float max = 6;

	private Light light;
	
	void Start ()
	{
	    light = GetComponent<Light>();
		StartCoroutine(LightVar());
	}

	/// <summary>
	/// Every Speed seconds it moves intensity toward a random value between min and max.
	/// </summary>
	IEnumerator LightVar()
	{
		yield return new WaitForSeconds(Speed);
		// Lerp clamps t to 0..1, so most steps jump straight to the new value.
		light.intensity = Mathf.Lerp(light.intensity, Random.Range(min, max), Random.Range(0f, 5f));
		// Restarts itself, so the flicker repeats until the object is deactivated or destroyed.
		StartCoroutine(LightVar());
	}
}

/*
 * Each frame, shifts the shared material's texture horizontally by a random offset between -20 and
 * 20. The change affects every renderer that uses the material.
 */
using UnityEngine;

public class StaemAnimation : MonoBehaviour {
	Renderer rend;
	void Start ()
	{
		rend = GetComponent<Renderer>();
	}
	void LateUpdate () {

		rend.sharedMaterial.mainTextureOffset = Vector2.right * Random.Range(-20.0f,20.0f);

	}
}

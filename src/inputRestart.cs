/*
 * RestartCurent reloads the scene that is currently loaded.
 */
using UnityEngine;

public class inputRestart : MonoBehaviour
{

	public void RestartCurent ()
	{
		Application.LoadLevel (Application.loadedLevel);
	}
}

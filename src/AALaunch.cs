using UnityEngine;

public class AALaunch : MonoBehaviour
{
	public Transform RocPref;

	public Transform rocLnch;

	Transform target;

	int childs;

	public string Type = "air";

	/// <summary>
	/// Forwards Fire to the first child launcher's Fires, so at least one child must exist.
	/// </summary>
	void Fire()
	{
        transform.GetChild(0).SendMessage("Fires");
	}

}

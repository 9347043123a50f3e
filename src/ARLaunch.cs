/*
 * Unguided rocket pod with 30 rockets. Each Fires call spawns one rocket under the pod with the
 * carrier's velocity, plus a 300-unit forward kick and a small random sideways scatter, until the
 * count runs out. Active tells TarSys to refresh for "nonGuid".
 */
using UnityEngine;

public class ARLaunch : MonoBehaviour
{
	public Transform RocPref;

	public string Type = "nonGuid";

	public Transform rocLnch;

	public Transform tgt;

	private int counts = 30;
	
	void Start ()
	{
		Transform launcher = Instantiate(rocLnch, transform.position - transform.TransformDirection(0, -1, 0), transform.rotation)as Transform;
		launcher.parent = transform;
	}
	
	public void Fires ()
	{
		if (counts > 0) {

						Transform rocket = Instantiate (RocPref, transform.position - transform.TransformDirection (0, 1, 0), transform.rotation)as Transform;
						rocket.GetComponent<Rigidbody> ().AddForce (gameObject.GetComponentInParent<Rigidbody> ().velocity, ForceMode.VelocityChange);
                        // The integer overload of Random.Range leaves out its upper bound, so the
                        // scatter on each axis is -3 to 2.
                        rocket.GetComponent<Rigidbody>().AddRelativeForce(Random.Range(-3, 3), Random.Range(-3, 3), 300, ForceMode.VelocityChange);
						counts--;
				}
	}

    public void TARIS(Transform tar)
    {
        tgt = tar;
    }

	public void GetTar(Transform tar)
    {
    }

	public void Active()
    {
		GameObject.Find("AirCraft").GetComponent<TarSys>().SendMessage("Refresh",Type);
		GameObject.Find("WeaponLabel").GetComponent<UILabel>().text="ROC";
    }
}

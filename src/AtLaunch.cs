/*
 * Single-shot guided launcher. Fires spawns one rocket, hands it the target stored by TARIS and
 * gives it the carrier's velocity plus a small downward push. It then asks Weapon to switch to the
 * next weapon and destroys itself.
 */
using UnityEngine;

public class AtLaunch : MonoBehaviour
{
	public Transform RocPref;
	
	public Transform rocLnch;

	Transform target;

	public string Type = "ground";

	void Start()
    {


		Transform launcher = Instantiate(rocLnch, transform.position, transform.rotation)as Transform;
		launcher.parent = transform;
    }
    
    public void TARIS(Transform tar)
    {
        target = tar;
    }

	public void Fires ()
	{

		Transform rocket = Instantiate (RocPref, transform.position - transform.TransformDirection (0, 1, 0), transform.rotation)as Transform;
		// Without a target the rocket flies straight, because AR steers only once it has received
		// one.
		if(target != null)rocket.SendMessage("GetRecieveForTarget",target);
        rocket.GetComponent<Rigidbody>().AddForce(gameObject.GetComponentInParent<Rigidbody>().velocity, ForceMode.VelocityChange);
        rocket.GetComponent<Rigidbody>().AddRelativeForce(0, -5, 0, ForceMode.VelocityChange);
		GameObject.Find("Weapon").SendMessage("NextWeapon");
		// Each launcher fires once, because it removes itself after the shot.
		Destroy(gameObject);
	}

	public void GetTar(Transform tar)
    {
    }

	public void Active()
    {
		GameObject.Find("AirCraft").GetComponent<TarSys>().SendMessage("Refresh",Type);
		GameObject.Find("WeaponLabel").GetComponent<UILabel>().text="AT";
    }
}

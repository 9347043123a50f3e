/*
 * Rocket body that arms 0.1 s after spawning and steers toward a target if a launcher hands it
 * one. On any collision after arming it explodes: it spawns bangpref, plays explosionClip and
 * sends ApplyDamage to every Destructable within RadDam.
 */
using UnityEngine;
using System.Collections;

public class AR : MonoBehaviour
{
	public AudioClip explosionClip;

	private Rigidbody rb;
	void Start ()
	{
		// Collisions do nothing until this coroutine sets CanActivate, so the rocket cannot go off
		// while still touching its launcher.
		StartCoroutine(SetActivate());
		rb = GetComponent<Rigidbody>();
		rb.AddRelativeForce(0,0,0);

	}
	void OnCollisionEnter( Collision collision )
	{
		Activate();
	}	
	
	public Transform bangpref;

	private bool CanActivate;

	public float Damage = 500;
	public float RadDam = 500;
	
	void Activate()
	{
		if(CanActivate)
		{
			Instantiate(bangpref, transform.position, Quaternion.identity);
			AudioSource.PlayClipAtPoint (explosionClip, transform.position);
			// Destroy is deferred until the end of the frame, so the damage loop below still runs
			// from this position.
			Destroy(gameObject);
			var colliders = Physics.OverlapSphere (transform.position, RadDam);
			foreach (var hit in colliders) {
				if(hit.GetComponent<Destructable>() != null){
					if((transform.position - hit.transform.position).magnitude < RadDam)
					{
						// Damage falls off inversely with distance: with Damage 500, a target 10
						// units away receives 50 and one 2 units away receives 250.
						hit.transform.SendMessage("ApplyDamage", Damage / (hit.transform.position - transform.position).magnitude );
					}
				}
			}
		}
	}

	private Transform target;

	/// <summary>
	/// Sent by AtLaunch with its target. The rocket then steers onto it at its present speed.
	/// </summary>
	void GetRecieveForTarget(Transform tar)
	{
		target = tar;
	}

	void FixedUpdate()
	{
		if (target != null)
		{
			transform.LookAt(target);
			// The rocket keeps its current speed and only turns that speed onto its new heading.
			rb.velocity = transform.forward * rb.velocity.magnitude;
		}
	}

	IEnumerator SetActivate()
	{
		yield return new WaitForSeconds(0.1f);
		CanActivate = true;
		gameObject.GetComponent<BoxCollider>().enabled = true;
	} 
    
}

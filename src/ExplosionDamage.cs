/*
 * On spawn it sends ApplyDamage once to everything within Distance, falling off linearly. With
 * Damage 100 and Distance 50, a hit at 20 units gets 60, and objects without ApplyDamage are
 * ignored.
 */
using UnityEngine;

public class ExplosionDamage : MonoBehaviour
{

	public float Damage = 100;

	public float Distance = 50;
	
	void Start ()
	{
		var colliders = Physics.OverlapSphere (transform.position, Distance);

		foreach (var hit in colliders) {
			if((hit.transform.position - transform.position).magnitude < Distance){
				hit.transform.SendMessage("ApplyDamage", Damage - (Damage * (hit.transform.position - transform.position).magnitude / Distance), SendMessageOptions.DontRequireReceiver );
				
			}

		}
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}

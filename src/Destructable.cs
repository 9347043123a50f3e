/*
 * Hit points for an object. ApplyDamage subtracts from Armor, and the first time Armor reaches
 * zero or below it spawns the explosion and wreck prefabs, notifies TargetType and destroys the
 * object.
 */
using UnityEngine;

public class Destructable : MonoBehaviour
{

	[SerializeField] private float Armor;

	public Transform BangPref;

	public Transform DeadPref;

	private bool destroyed;
	
	void Start ()
	{
	}

	public void ApplyDamage(float damage)
	{
		Armor -= damage;
		// The destroyed flag stops further hits in the same frame from spawning the effects twice
		// before the object is removed.
		if (Armor <= 0 && !destroyed)
        {
            destroyed = true;
            if (BangPref)
			{
				Instantiate(BangPref, transform.position + Vector3.up , transform.rotation);
			}

            if (DeadPref)
			{
                // If this object has a Rigidbody, DeadPref must have one too, and the wreck
                // carries on with this object's velocity.
                if (gameObject.GetComponent<Rigidbody>())
			    {
			        Transform wreck = Instantiate(DeadPref, transform.position + Vector3.up, transform.rotation) as Transform;
			        wreck.GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity ;
			        Debug.Log("vel is " + GetComponent<Rigidbody>().velocity);
			    }
			    else Instantiate(DeadPref, transform.position + Vector3.up, transform.rotation);
			}
            if (GetComponent<TargetType>())
            {
                GetComponent<TargetType>().Destroy();
            }
			
			Destroy(gameObject);
		}
    }

    public void Destroy()
    {
        
    }

    void OnCollisionEnter(Collision other)
    {
    }
    
}

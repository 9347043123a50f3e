/*
 * Enemy fighter that each physics step turns toward the point in toRot. That point is the object
 * "AirCraft" while it is in range and in sight, or otherwise a random waypoint picked when a
 * forward ray meets terrain. The jet turns the machine gun object on and off by heading, launches
 * missiles on a cooldown and banks its fuselage model with sideslip.
 */
using UnityEngine;
using System.Collections;

public class EnemyJet : MonoBehaviour
{
	public Transform fuselage;
	
	public Transform target;

	public float MaxSpeed;
	public float MinSpeed;
	
	private RaycastHit hit;

	public Vector3 ToPosition;

	private Transform AC;
	
	private Vector3 EnemyPosition;

	private float EnemyDistance;

	public bool GetRot;
	
	private float Angle;

	public GameObject Fire;

	private Vector3 random;

	public Transform RocPref;

	public bool AvoidTer;

	public GameObject MG;
	
	private float Dist;
	
	public float MinContactDist = 600;
	public float MinAlertDist = 10000;
	

	public float RotationSpeed = 0.01f;

	private Vector3 toRot;

	private Rigidbody rb;
	
	public float Delay = 30;
	
	public bool CanShoot = true;
	
	public bool CanChange = true;

    public bool HaveRockets = true;

    public float Targetangle;

    IEnumerator RocketCountdown()
    {
        CanShoot = false;
        // The cooldown varies by up to a tenth of Delay either way: with Delay 30 it lasts 27 to
        // 33 seconds, and CanShoot stays false meanwhile.
        yield return new WaitForSeconds(Delay + Random.Range(-Delay/10, Delay/10));
        CanShoot = true;
    }

    /// <summary>
    /// Makes up to ten tries at an offset 200 to 500 units up and up to 1200 and 1500 units
    /// sideways. It keeps the first offset whose ray hits nothing on the masked layers, and if all
    /// ten hit, the last one stays.
    /// </summary>
    public void GetRandomWithY()
    {
        for (int i = 0; i < 10; i++)
        {
            random.x = Random.Range(-1200, 1200);
            random.y = Random.Range(200f, 500f);
            random.z = Random.Range(-1500, 1500);
            toRot = transform.position + random;

            int layerMask = LayerMask.GetMask("terrain", "AirCraft", "Default");

            if (Physics.Raycast(transform.position, toRot - transform.position, out hit, Mathf.Infinity, layerMask)) continue;
            Debug.Log("Fam");
            break;

        }
        
        GetRot = false;
        CanChange = true;
    }

    public void AvoidTerrain()
    {
    }


    public void LaunchMissile()
    {
        // The missile starts two units along the jet's local up axis, since subtracting down adds
        // up.
        Instantiate(RocPref, transform.position - transform.TransformDirection(Vector3.down)*2,
            transform.rotation);
        Debug.Log("MissileLaunched");
        StartCoroutine(RocketCountdown());
    }

    public void WaitForManeur()
    {
        
    }
	
	void Start ()
	{
	    rb = GetComponent<Rigidbody>();
        AC = GameObject.Find("AirCraft").transform;
		// The first missile also waits a full cooldown.
		if(HaveRockets)StartCoroutine(RocketCountdown());
	}
    private Vector3 fuselageAngles;
	void FixedUpdate ()
    {
        
        if (AC != null)
        {
            Dist = (AC.position - transform.position).magnitude;
        }
        else
        {
           // With no player aircraft the jet stays in avoidance and picks a new waypoint every
           // step.
           AvoidTer = true;
           GetRandomWithY();
        }
        if (target == null )
        {
            target = AC;
        }
        // The jet engages only within 15000 units. Beyond that it only avoids terrain.
        if (target != null && Dist < 15000) {
            int layerMask = LayerMask.GetMask("terrain", "AirCraft", "Default");
        	// It chases the player only between MinContactDist and MinAlertDist, while not
        	// avoiding terrain, and when the line-of-sight ray first hits an object on layer 17.
        	if (Dist < MinAlertDist && Dist > MinContactDist && Physics.Raycast(transform.position, AC.position - transform.position, out hit, Mathf.Infinity, layerMask) && !AvoidTer && hit.collider.gameObject.layer == 17) {
            	toRot = AC.position;
        	} 
            layerMask = LayerMask.GetMask("terrain", "Default");
			// The look-ahead is 800/RotationSpeed, so at 0.01 it reaches 80000 units. A lower turn
			// rate gives a longer look-ahead.
			if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit, 800/RotationSpeed, layerMask)) {
				// A new waypoint is picked only on entering avoidance, and AvoidTer clears once
				// the forward ray is clear again.
				if (!AvoidTer) {
				
					AvoidTer = true;
					GetRandomWithY();
				}
			}else{AvoidTer = false;}


                    Angle = Vector3.Angle(transform.TransformDirection(Vector3.forward), toRot - transform.position);
                    var goal = Quaternion.LookRotation((toRot - transform.position).normalized);
                    // The slerp fraction shrinks as the error grows, which keeps the turn per step
                    // near RotationSpeed degrees. At 0.01 and 20 degrees off, t is 0.0005.
                    transform.rotation = Quaternion.Slerp(transform.rotation, goal, RotationSpeed/Angle);
            
            	if(target != null)
            	{
                	Targetangle = Vector3.Angle(transform.TransformDirection(Vector3.forward), (target.position - transform.position).normalized); 

                	// Inside 15 degrees and 2000 units the gun turns on, and beyond 15 degrees it
                	// turns off. Within 15 degrees but farther than 2000 units, it keeps its
                	// current state.
                	if (Targetangle < 15 && Dist < 2000) {
                    	MG.SetActive(true);
                	} 
                	if (Targetangle > 15) {
                    	MG.SetActive(false);
                	}

                	// Missiles launch within 30° at 1500–5000 units, only from a jet that has rockets
                	// and only after the cooldown clears.
                	if (Targetangle < 30 && Dist < 5000 && CanShoot && HaveRockets && Dist > 1500) {
                    	LaunchMissile();
                	}
            	}
        }else
		{
			int terrainMask = LayerMask.GetMask("terrain", "Default");
			if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit, 800/RotationSpeed, terrainMask)) 
			{
				if (!AvoidTer) 
				{
					
					AvoidTer = true;
					GetRandomWithY();
				}
			}else{AvoidTer = false;}
		}

				var sideSpeed = Vector3.Dot(rb.velocity, transform.right);
				// Sideslip of 10 units/s banks the fuselage 30 degrees, limited to ±90.
				fuselageAngles.z = Mathf.Clamp(sideSpeed*3, -90, 90);
				fuselage.localEulerAngles = fuselageAngles;
	}
    void OnCollisionEnter(Collision col)
    {
		int layer = col.other.gameObject.layer;
		// Hitting an object on layer 14, 17, 0 or 18 applies 100000 damage through Destructable,
		// so this object must have one.
		if(layer == 14 || layer == 17 || layer == 0 ||layer == 18)GetComponent<Destructable>().ApplyDamage(100000);
    }

}

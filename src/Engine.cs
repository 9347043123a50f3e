/*
 * Pushes plane forward each physics step from the Controller throttle, scaled by the upgraded
 * POWER and reduced above MaxAlt. It adds optional thrust-vector torque and drives the exhaust
 * objects, sprite alpha and two engine sounds from the smoothed throttle controlis. GetDown stops
 * all of this when Health reaches zero or when a failing engine's throttle falls below zero.
 */
using UnityEngine;

public class Engine : MonoBehaviour
{


	public Component Controller;

	public Rigidbody plane;
    private float ThrustVecPower = 0.05f;

    [SerializeField] private bool IsWork = true;
    [SerializeField] private bool CONTROLED = true;

    [SerializeField]
    private bool ThrustVectoring;

    [SerializeField]
    private Vector3 ThrustVec;

	[SerializeField] private float Health = 100;

	[SerializeField] private float POWER = 100;

	[SerializeField] private float RespSpeed = 5;

	private float control;

	public float controlis;

	private Vector3 Thrust = Vector3.forward;

    [SerializeField]
    private bool IsDamaged;


	public GameObject engJET;

    public GameObject engJET1;

    public GameObject DamSmoke;

	private AudioSource EngSound;

	private AudioSource EngSound2;

    private Vector3 ThrustCorrection;

    private Vector3 Englerp;

    public bool Is3d;

	public float AltEffect;
	
	public float MaxAlt = 10000;

	private Transform AC;

	public bool enginefall;

	private Vector3 eng1startposz;
	
	private Vector3 eng2startposz;

	public SpriteRenderer spr1;
	
	public SpriteRenderer spr2;

	private Vector4 engcolor;
	
	void Start ()
	{
		// Upgrade level 2 stored under "Speed" gives POWER 1000.
		POWER = 700 + PlayerPrefs.GetInt("Speed") * 150;
		AC = GameObject.Find("AirCraft").transform;
		EngSound = GetComponent<AudioSource>();
	    EngSound2 = GameObject.Find("Sound2").GetComponent<AudioSource>();
		EngSound.pitch = 0.1f;
		// The exhaust rest positions sit 2 units forward, and the exhaust slides back from there
		// as throttle rises.
		eng1startposz = engJET.transform.localPosition + Vector3.forward * 2;
		eng2startposz = engJET1.transform.localPosition + Vector3.forward * 2;
		engcolor = new Vector4(255,255,255,255);
	}
	
	void FixedUpdate ()
	{

		if(AC.position.y > MaxAlt)
		{
			// At 500 units above MaxAlt thrust falls to half, and at 1000 units or more it is
			// zero.
			AltEffect = Mathf.Clamp(1-(AC.position.y - MaxAlt)/1000, 0, 1);

		}else{AltEffect = 1;}

        // Controller must be a component on an object that also has a Controller script.
        var ctrl = Controller.GetComponent<Controller>();

		if (!enginefall) {
			control = ctrl.EngControl;
		}
		if(Is3d)
		{
			control = 100;

        }
        // With RespSpeed 1 or above, Lerp clamps t to 1 and controlis takes control directly.
        controlis = Mathf.Lerp(controlis, control, RespSpeed);
		if (enginefall) {
			// While the engine fails, control loses 5 each step. From 100 it drops below zero
			// after about twenty steps, and then GetDown runs.
			control -= 5;
			}


        if (enginefall && controlis < 0)
        {
            GetDown();
            return;
        }
		// At POWER 1000, full throttle and low altitude, the forward force is 100000.
		Thrust = Vector3.forward * (POWER * controlis) * AltEffect;
		if(ThrustVectoring)
        {



            // ThrustVec changes only while ThrustVectoring is on. Otherwise it keeps its
            // serialized value, which is still applied as torque below.
            ThrustVec.x = -ctrl.zangle * ThrustVecPower * POWER * controlis;
            ThrustVec.z = -ctrl.xangle * ThrustVecPower * POWER * controlis;
        }



        
	    if (Health <= 0)
	    {
	        GetDown();
	        return;
	    }

		plane.AddRelativeForce (Thrust);
		plane.AddRelativeTorque(ThrustVec);
		// Exhaust turns off below 2 and on above 2, and at exactly 2 it keeps its state.
		if (controlis<2 && engJET.activeSelf) {
			engJET.SetActive (false);
            engJET1.SetActive(false);
		}
		if (controlis >2 && !engJET.activeSelf) {
			engJET.SetActive (true);
			engJET1.SetActive(true);
		}
		
		engcolor.w = controlis * 0.25f;
		
		spr1.color = engcolor;
		spr2.color = engcolor;
		// At full throttle the exhaust moves back 2 units, to its original local position.
		engJET.transform.localPosition = eng1startposz - Vector3.forward*controlis*0.02f;
		engJET1.transform.localPosition = eng2startposz - Vector3.forward*controlis*0.02f;
		
		// Pitch goes from 0.2 at idle to 1.2 at full throttle with no altitude loss.
		EngSound.pitch = 0.2f + controlis * AltEffect*0.01f;
		EngSound.volume = 0.1f + controlis * AltEffect*0.007f/2;
		EngSound2.pitch = 0.2f + controlis * AltEffect*0.02f;
	}

	public void Damage()
	{

	}

	public void GetDown()
	{
		engJET.SetActive(false);
		engJET1.SetActive(false);
        spr1.color = Color.black;
        spr2.color = Color.black;
		EngSound.volume =0;
		EngSound2.enabled=false;
		// Disabling the component stops FixedUpdate, so no more thrust is applied.
		enabled = false;
	}
}

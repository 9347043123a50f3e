/*
 * Aerodynamics applied each physics step. Velocity is split into local forward, up and side
 * speeds, and the angle of attack is derived from it. Lift comes from vertical speed times angle
 * and from forward speed, with drag against velocity, a yaw torque from sideslip and angular drag
 * that rises with speed. The speed fields expose the results to other scripts.
 */
using UnityEngine;

public class FlightPhys : MonoBehaviour
{
	
	
	
	private float WingPowerx = 1f;
    private float WingPowery = 150f;
	private float WingPowerz = 200f;
    private float WingPowerzMAX = 50000f;
    private float WingPoweZmin = 30f;
    private float WingPoweYmin = 30f;
    private float WingPoweXmin;
    private float AirResist = 0.9f;
	private float SpeedTorqueStop = 0.015f;
	private float BackRotatorX = 0.01f;

	
	private float Upnose;

    public float MaxAngleAttack = 35f;

	
	public float ZSpeed;
	public float YSpeed;
    public float XSpeed;

	public float speed;

	[SerializeField]
    private float YACC;

    [SerializeField] 
    private float NoseUpper;
   
    [SerializeField] 
    private float NoseHeight;

    [SerializeField] 
    private Vector3 wingVelocity;

	public Rigidbody uppower;
	
	private Rigidbody rb;

    private Vector3 ForceAdd;

    [SerializeField]
    private float AngleAttack;

    public float PosAngleAttack;

    private Vector3 move;

    public RaycastHit hit;

    private float alt;


	
	void Start ()
	{
                rb = GetComponent<Rigidbody>();
                
	}
	
    [SerializeField] 
    private Vector3 ForceAngle;

    public float p;

	public ParticleSystem ps;

	void FixedUpdate()
    {
        ZSpeed = Vector3.Dot(rb.velocity, transform.forward);
        YSpeed = Vector3.Dot(rb.velocity, transform.up);
        XSpeed = Vector3.Dot(rb.velocity, transform.right);

        // Vector3.Angle gives an unsigned angle between 0 and 180 degrees.
        AngleAttack = Vector3.Angle(transform.TransformDirection(Vector3.forward), rb.velocity.normalized);

        if (AngleAttack > MaxAngleAttack)
        {
			// Past the limit the effective angle folds back down: with a limit of 35, 50 becomes
			// 20, and 70 or more becomes 0.
			AngleAttack = MaxAngleAttack - (AngleAttack -MaxAngleAttack);
			AngleAttack = Mathf.Clamp(AngleAttack,0, MaxAngleAttack);
        }else if (AngleAttack < -MaxAngleAttack)
		{
			AngleAttack = -MaxAngleAttack + (AngleAttack -MaxAngleAttack);
			AngleAttack = Mathf.Clamp( AngleAttack, -MaxAngleAttack,0);
		}

        
        // This force opposes local vertical speed: YSpeed -10 at an angle of 20 gives 150*10*20 =
        // 30000 upward.
        ForceAngle.y = -YSpeed * WingPowery * AngleAttack ;

		// Particles emit only while this force is above 280000.
		if (ForceAngle.y> 280000)
		{
			ps.enableEmission = true; 
		}else
		{
			ps.enableEmission = false;
		}
       
        rb.AddRelativeForce(ForceAngle);

		rb.AddForce(-rb.velocity*AirResist);
       
        
        // Sideslip of 10 units/s gives 0.1 yaw acceleration.
        rb.AddRelativeTorque(0,XSpeed * BackRotatorX, 0, ForceMode.Acceleration);

        // Forward speed 100 gives 20000 upward force.
        rb.AddRelativeForce(0, ZSpeed * WingPowerz , 0);
        
		if (ZSpeed>0)
		{
			// Angular drag is 0.1 plus 0.015 per unit of forward speed, so at 100 it is 1.6.
			rb.angularDrag =Mathf.Abs ( ZSpeed *SpeedTorqueStop+ 0.1f) ;
		}else {rb.angularDrag = 0.1f;} 
        
		speed = rb.velocity.magnitude ;
    }
	
	
}

/*
 * Chase camera. Each physics step it slides toward a point behind the target's motion and looks
 * ahead along the target's velocity. It switches itself off when the target is gone and
 * DisableAfterNoTar is set.
 */
using UnityEngine;

public class Camera2 : MonoBehaviour
{
	public Transform target;
	
	public float MinDist = 10;
	
	public float ReactionSpeed=0.02f;
	
	private float distotar;
	
	public bool DisableAfterNoTar;

    bool NormalMode = true;

	void Start ()
	{
	
	
	}
	
	void FixedUpdate ()
	{

		if(target!=null){
			distotar = (transform.position-target.transform.position).magnitude;
			// Inside 10 units the camera holds its position and only keeps turning toward the
			// target.
			if(distotar>10){
				// The blend grows with distance: with ReactionSpeed 0.02, at 100 units it is 0.02
				// + 0.5 = 0.52. The target needs a Rigidbody here and on the next line.
				transform.position = Vector3.Slerp(transform.position, target.transform.position - target.GetComponent<Rigidbody>().velocity/8,ReactionSpeed + distotar/200);
			}
			transform.LookAt(target.position+target.GetComponent<Rigidbody>().velocity);
		}
		if(target==null&&DisableAfterNoTar)
		{
			GetComponent<Camera>().enabled=false;
		}

        // Touch tracking runs only while NormalMode is false. It records where the drag started,
        // the drag vector and whether the drag has ended.
        if (Input.touchCount > 0 && !NormalMode)
        {
            var touch = Input.GetTouch(0);
            switch (touch.phase)
            {
                case TouchPhase.Began:
                    startPos = touch.position;
                    directionChosen = false;
                    break;
                case TouchPhase.Moved:
                    direction = touch.position - startPos;
                    if (direction.magnitude > 50)
                    {
                        NormalMode = false;
                    }
                    break;
                case TouchPhase.Ended:
                    direction = Vector2.zero;
                    directionChosen = true;
                    break;
            }
            
        }
	}
    public Vector2 startPos;
    public Vector2 direction;
    public bool directionChosen;
    public float Up = 2;



}

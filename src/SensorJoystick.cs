/*
 * Turns a touch drag into pitch and roll angles for the aircraft's Controller. DragTrue records
 * the screen point where a new touch began. While dragging, LateUpdate moves the knob sprite
 * toward the finger, bounded around the start point, and converts the finger's offset into the
 * clamped zangle and xangle values. Dragfalse clears the touch, recenters the control and zeroes
 * both angles.
 */
using UnityEngine;

public class SensorJoystick : MonoBehaviour
{
	public float joyManitude;
	public Camera uicam;
	public Transform joyspr;
	float distance;
	Vector2 posy;
	public bool isDrag = false;
	UIWidget wid;
	Color startcolor;
	
	public float magn;
	public Vector2 lastPoint;
	public Vector2 Controls;
	public Controller contr;

    int currTouch;

    public int Touches;
    private Vector3 Startpostouch;
    private Vector3 RelativeStartTouch;
    UILabel uilabel;
    // Use this for initialization
    void Start()
    {
        
        contr = GameObject.Find("AirCraft").GetComponent<Controller>();
		wid = GetComponent<UIWidget>();
		startcolor = wid.color;
		joyspr.GetComponent<UISprite>().enabled = true;
    }

    public void DragTrue()
    {
        joyspr.GetComponent<UISprite>().enabled = true;
        Touches = Input.touchCount;
        if (Input.touchCount > 0)
        {
            // A drag starts only when touch 0 has just begun. The loop then picks the first touch
            // in the Began phase, which is index 0 because touch 0 was checked just above.
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                for (int i = 0; i < Input.touchCount;i++ )
                {

                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                    {
                        currTouch = i;
                        Debug.Log("number of touch is " + i);
                        break;
                        
                    }
                }

                lastPoint = Input.GetTouch(currTouch).position;

                Startpostouch = new Vector3(Input.GetTouch(currTouch).position.x, Input.GetTouch(currTouch).position.y, 0f);
                // The start point in UI-camera world space, which serves as the centre the knob is
                // bounded around.
                RelativeStartTouch = uicam.ScreenToWorldPoint(new Vector3(Input.GetTouch(currTouch).position.x, Input.GetTouch(currTouch).position.y, 0f));

                isDrag = true;
            }
           
        }
        


    }
    public void Dragfalse()
    {
        currTouch = 0;
        isDrag = false;
        lastPoint = Vector2.zero;
        transform.localPosition = Vector3.zero;

        contr.zangle = 0f;
        contr.xangle = 0f;
    }

    void LateUpdate()
    {
        if (isDrag)
        {
            joyspr.GetComponent<UISprite>().enabled = true;
			joyspr.position = uicam.ScreenToWorldPoint(new Vector3(Input.GetTouch(currTouch).position.x, Input.GetTouch(currTouch).position.y, 0f));

            float knobDistance = (joyspr.position - RelativeStartTouch).magnitude;
            // Past a tiny threshold, the knob is placed 600/Screen.width world units from the
            // start, along the direction of the finger. For example, on a 1200-pixel-wide screen
            // that distance is 0.5.
            if (((knobDistance) / Screen.width) > 0.0004f)
            {
                joyspr.position = RelativeStartTouch + (joyspr.position - RelativeStartTouch).normalized * 600f / Screen.width;
            }


            // Both offsets are divided by the screen width. For example, a 60-pixel move on a
            // 1200-pixel-wide screen gives 0.05.
            Controls.x =(Startpostouch.x - Input.GetTouch(currTouch).position.x) / Screen.width;
            Controls.y = (Startpostouch.y - Input.GetTouch(currTouch).position.y) / Screen.width;

            // Offsets are scaled by 400 and clamped to plus or minus 40. For example, 0.05 gives
            // 20 degrees, and a tenth of the width or more saturates at 40. The x axis is negated.
            contr.zangle = Mathf.Clamp(Controls.y * 400f, -40f, 40f);
            contr.xangle = Mathf.Clamp(-Controls.x * 400f, -40f, 40f);
            
        }
        else
        {


            transform.localPosition = Vector3.zero;
        }
    }
}

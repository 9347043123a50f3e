/*
 * Guides the player toward a target. It shows the distance to the target in kilometres. It also
 * either places an on-screen marker over the target or, when the target is far from the camera's
 * view direction, shows an arrow rotated toward it. It uses the aircraft found at start, the world
 * camera (which ChangeMainCam can swap) and the UI camera for projecting into NGUI space.
 */
using UnityEngine;

public class TarTo : MonoBehaviour
{

    public Camera cam;
    public Transform target;
    Vector3 targetPos;
    Vector3 screenMiddle;
    public Vector3 nguiPoint;
    float TARlockONSize;
    public float f;
    public GameObject targeter;

    public Camera uicam;
    public GameObject uiTar;
    float sized;
    private Transform AC;
    public GameObject sprite;
    public UILabel dist;
    public UILabel namer;
    public bool IsTimerEnabled = false;
    public bool delayNow = false;

    void Start()
    {
        AC = GameObject.Find("AirCraft").transform;
        TARlockONSize = Screen.width / 14f;
        sized = Screen.width / 10f;
    }
    void LateUpdate()
    {
        if (target != null)
        {
            if (AC != null)
            {
                // Distance divided by 1000 with one decimal; for example, 2345 units shows 2.3.
                // The text is reassigned only when it changes.
                string distText = ((AC.position - target.position).magnitude / 1000f).ToString("F1");
                if (distText != dist.text)
                {
                    dist.text = distText;
                }
            }

        }
        if (target && cam && AC)
        {
            targetPos = cam.WorldToScreenPoint(target.position);

            screenMiddle = new Vector3(Screen.width / 2, Screen.height / 2, 0);


            // Angle in degrees computed from the target's screen offset around the screen centre,
            // shifted by 90 and wrapped into the range 0 to 360.
            float targetAngle = Mathf.Atan2(targetPos.x - screenMiddle.x, Screen.height - targetPos.y - screenMiddle.y) * Mathf.Rad2Deg + 90;
            if (targetAngle < 0) { targetAngle += 360f; }

            // f measures direction from the aircraft, while camAngle below measures it from the
            // camera. The two differ when the camera sits away from the aircraft.
            f = Vector3.Angle(cam.transform.TransformDirection(Vector3.forward), (target.position - AC.position).normalized);

            // Beyond 45 degrees from the camera's forward, the marker is hidden and the arrow is
            // shown; within that range, the marker follows the target.
            if (f > 45f)
            {
                targeter.SetActive(false);
                uiTar.SetActive(true);
                Vector3 toTarget = target.position - cam.transform.position;
                Vector3 camForward = cam.transform.forward;
                float camAngle = Vector3.Angle(toTarget, camForward);
                // Targets in front of the camera (under 90 degrees) and behind it use different
                // Euler setups for the arrow.
                if (camAngle < 90)
                {
                    transform.localRotation = Quaternion.Euler(-targetAngle, 90, 270);
                }
                else
                {
                    transform.localRotation = Quaternion.Euler(targetAngle, 270, 90);
                }


            }
            else
            {
                targeter.SetActive(true);
                // Projects the target through the world and UI cameras into the targeter's local
                // space. z is zeroed so the marker stays on the UI plane.
                Vector3 uiTarget = NGUIMath.WorldToLocalPoint(target.position, cam, uicam, targeter.transform);
                uiTarget.z = 0f;
                targeter.transform.localPosition = uiTarget;
                uiTar.SetActive(false);
            }
        }
        else
        {
            // With no target, camera or aircraft, the sprite, marker and uiTar are hidden.
            sprite.SetActive(false);
            targeter.SetActive(false);
            uiTar.SetActive(false);
        }
    }

    public void ChangeMainCam(Camera camget)
    {

        cam = camget;
    }

    public void SetLabelText(string text)
    {

    }

}

/*
 * Each frame, tilts the aircraft's control-surface transforms to follow the Controller's xangle
 * and zangle, easing every surface toward its target rotation. The rear and front surfaces follow
 * zangle. The wing pair follows xangle, scaled by AngleAmount, in opposite directions.
 */
using UnityEngine;

public class SurfaceAnimation : MonoBehaviour
{
    public Transform Rsur;
    public Transform Lsur;
    public Transform RBsur;
    public Transform LBsur;
    public Transform FLsur;
    public Transform FRsur;
    public Transform AC;
    public Vector2 Angle;
    public float AngleAmount = 0.4f;
    [SerializeField]
    private float m_Smoothing = 5f;

    void Start()
    {
        AC = GameObject.Find("AirCraft").transform;
    }

    void LateUpdate()
    {
        // Once the aircraft object is gone, the component disables itself.
        if(AC == null)
        {
            enabled = false;
            return;
        }
        Angle.x = AC.GetComponent<Controller>().xangle;
        Angle.y = AC.GetComponent<Controller>().zangle;

        // The two rear surfaces turn on different axes: X for RBsur and Z for LBsur.
        RotateSurface(RBsur, Quaternion.Euler(-Angle.y, 0, 0));
        RotateSurface(LBsur, Quaternion.Euler(0, 0, -Angle.y));

        RotateSurface(Rsur, Quaternion.Euler(-Angle.x * AngleAmount, 0, 0));
        RotateSurface(Lsur, Quaternion.Euler(Angle.x *AngleAmount, 0, 0));

        RotateSurface(FRsur, Quaternion.Euler(Angle.y, 0, 0));
        RotateSurface(FLsur, Quaternion.Euler(Angle.y, 0, 0));

    }

    void RotateSurface(Transform surface, Quaternion rotation)
    {
        // Slerps by m_Smoothing times the frame time. For example, 5 × 0.02 moves each surface 10%
        // of the remaining way per frame.
        surface.localRotation = Quaternion.Slerp(surface.localRotation, rotation,
                                                         m_Smoothing * Time.deltaTime);
    }

}

using UnityEngine;

/// <summary>
/// Targeting on the aircraft. A launcher's Active sends Refresh with its Type. The nearest live
/// target of that type is shown on the HUD and handed to the weapons through TARIS.
/// </summary>
public class TarSys : MonoBehaviour
{
    public string Type;
    public Transform target;

    public void Refresh(string type)
    {
        Type = type;
        target = null;
        float nearest = Mathf.Infinity;
        foreach (TargetType t in TargetType.Targets)
        {
            float d = (t.transform.position - transform.position).magnitude;
            if (t.Type == type && d < nearest)
            {
                nearest = d;
                target = t.transform;
            }
        }
        GameObject.Find("TarTo").GetComponent<TarTo>().target = target;
        BroadcastMessage("TARIS", target, SendMessageOptions.DontRequireReceiver);
    }
}

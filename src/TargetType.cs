using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Marks a target for TarSys. Type uses the launchers' words, "air" or "ground".
/// </summary>
public class TargetType : MonoBehaviour
{
    public static List<TargetType> Targets = new List<TargetType>();

    public string Type = "ground";

    void OnEnable()
    {
        Targets.Add(this);
    }

    void OnDisable()
    {
        Targets.Remove(this);
    }

    /// <summary>
    /// Called by Destructable before removal: leaves targeting, and TarSys picks the next target.
    /// </summary>
    public void Destroy()
    {
        Targets.Remove(this);
        GameObject ac = GameObject.Find("AirCraft");
        if (ac != null)
        {
            TarSys tarsys = ac.GetComponent<TarSys>();
            tarsys.Refresh(tarsys.Type);
        }
    }
}

using UnityEngine;
using System.Collections;

/// <summary>
/// Counts the whole seconds of the mission.
/// </summary>
public class FpsMeter : MonoBehaviour
{
    public int MissionNumber;
    public int myTimerInt;

    IEnumerator Start()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            myTimerInt++;
        }
    }
}

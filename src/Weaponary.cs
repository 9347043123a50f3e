using UnityEngine;

/// <summary>
/// The weapon set. Child i is a pylon that shows the weapon named by the saved "WEP" + (i + 1).
/// </summary>
public class Weaponary : MonoBehaviour
{
    public int current = -1;

    void Start()
    {
        ReSet();
    }

    public void ReSet()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform pylon = transform.GetChild(i);
            string wep = PlayerPrefs.GetString("WEP" + (i + 1));
            for (int j = 0; j < pylon.childCount; j++)
            {
                pylon.GetChild(j).gameObject.SetActive(pylon.GetChild(j).name == wep);
            }
        }
    }

    /// <summary>
    /// Makes the next pylon that still holds a weapon current and calls its Active. The current
    /// pylon comes last, so it stays current when it is the only one left.
    /// </summary>
    public void NextWeapon()
    {
        for (int n = 1; n <= transform.childCount; n++)
        {
            int i = (current + n) % transform.childCount;
            if (Holds(transform.GetChild(i)))
            {
                current = i;
                transform.GetChild(i).BroadcastMessage("Active", null, SendMessageOptions.DontRequireReceiver);
                return;
            }
        }
    }

    // An AA rack holds a weapon while it has missiles left.
    bool Holds(Transform pylon)
    {
        for (int j = 0; j < pylon.childCount; j++)
        {
            Transform w = pylon.GetChild(j);
            if (w.gameObject.activeSelf && (w.GetComponent<AALaunch>() == null || w.childCount > 0)) return true;
        }
        return false;
    }
}

using UnityEngine;

/// <summary>
/// A mission entry in the hangar, locked until a rewarded video unblocks it. The unblock is saved
/// under the entry's name + "Unblocked".
/// </summary>
public class HangarMission : MonoBehaviour
{
    public GameObject Lock;

    void Start()
    {
        if (PlayerPrefs.GetInt(name + "Unblocked") == 1)
        {
            Lock.SetActive(false);
        }
    }

    public void UnblockMission()
    {
        Lock.SetActive(false);
        PlayerPrefs.SetInt(name + "Unblocked", 1);
    }
}

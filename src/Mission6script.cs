/*
 * Writes a bomber weapon loadout into PlayerPrefs during Awake, then shows one hint on the first
 * frame that the mission index is 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mission6script : MonoBehaviour {
    public MissionManager misman;
    bool Task1;
    void Awake () {
        //clearing bomber-specific values
        PlayerPrefs.SetString("WEP1", "");
        PlayerPrefs.SetString("WEP2", "NAR");
        PlayerPrefs.SetString("WEP3", "Bomb");
        PlayerPrefs.SetString("WEP4", "0");
        PlayerPrefs.SetString("WEP5", "0");
        PlayerPrefs.SetString("WEP6", "0");
        PlayerPrefs.SetString("WEP7", "0");
    }
    void Start () {
        // This replaces any inspector-assigned misman with the MissionManager on this same object;
        // if none is found, LateUpdate throws.
        misman = GetComponent<MissionManager>();
    }

    void LateUpdate()
    {
        if (misman.currMisInt == 1 && !Task1)
        {
            Task1 = true;
            GameObject.Find("MessageBox").GetComponent<MessageSys>().ShowMessage("FlySchool60");
        }
    }

}

/*
 * Writes a fixed weapon loadout into PlayerPrefs during Awake, then shows one hint once the
 * inspector-assigned MissionManager reaches mission index 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mission5script : MonoBehaviour {
    public MissionManager misman;
    bool Task1;
    void Awake () {
        //clearing betterfighter-specific values
        PlayerPrefs.SetString("WEP1", "0");
        PlayerPrefs.SetString("WEP2", "AT");
        PlayerPrefs.SetString("WEP3", "ATbig");
        PlayerPrefs.SetString("WEP4", "0");
        PlayerPrefs.SetString("WEP5", "0");
        PlayerPrefs.SetString("WEP6", "0");
        PlayerPrefs.SetString("WEP7", "0");

	}

    void LateUpdate()
    {
        // Task1 makes the message show only on the first frame that matches.
        if(misman.currMisInt == 1 && !Task1)
        {
            Task1 = true;
            GameObject.Find("MessageBox").GetComponent<MessageSys>().ShowMessage("FlySchool50");
        }
    }
	
}

/*
 * Shows one hint on the first frame that the sibling MissionManager reports mission index 2.
 */
using UnityEngine;
using UnityEngine.UI;
public class Mission3script : MonoBehaviour {
    bool Help1;
    MessageSys MesSys;
    MissionManager misman;
    void Start () {
        // The MissionManager must sit on this same GameObject.
        misman = GetComponent<MissionManager>();
        MesSys = GameObject.Find("MessageBox").GetComponent<MessageSys>();
    }
	
	void LateUpdate ()
    {
        if(misman.currMisInt == 2 && !Help1)
        {
            Help1 = true;
            MesSys.ShowMessage("FlySchool30");
        }
	}
}

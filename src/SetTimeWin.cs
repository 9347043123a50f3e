/*
 * Shows the mission's finish time and best time on the win screen, and saves a new best time.
 * Awake takes the labels and the timer from the MissionManager on MISSIONManger. OnEnable compares
 * the timer with the stored best time for that mission.
 */
using UnityEngine;

public class SetTimeWin : MonoBehaviour {
public UILabel NowTime;
public UILabel BestTime;
public FpsMeter fpsmeter;
public GameObject BestTimeLabel;
int NormalMissionTime = 0;
	// Use this for initialization
	void Awake ()
    {
        MissionManager mis = GameObject.Find("MISSIONManger").GetComponent<MissionManager>();
        fpsmeter = mis.fpsmeter;
        BestTimeLabel =mis.BestTime.gameObject;
        NowTime = mis.NowTime;
        BestTime = mis.BestTime;
    }

    void OnEnable ()
    {
        NowTime.text = totheString(fpsmeter.myTimerInt);
        Debug.Log("besttime= " + PlayerPrefs.GetInt("Mission" + fpsmeter.MissionNumber + "time"));
        // A stored 0 means no best time exists yet, so any time replaces it; otherwise only a
        // smaller time does.
        if (PlayerPrefs.GetInt("Mission" + fpsmeter.MissionNumber + "time") == 0 || PlayerPrefs.GetInt("Mission" + fpsmeter.MissionNumber + "time") > fpsmeter.myTimerInt)
        {
            BestTime.text = totheString(fpsmeter.myTimerInt);
            PlayerPrefs.SetInt("Mission" + fpsmeter.MissionNumber + "time",fpsmeter.myTimerInt);
            BestTimeLabel.GetComponent<UILabel>().enabled = true;
        }
        else
        {
            BestTime.text = totheString (PlayerPrefs.GetInt("Mission" + fpsmeter.MissionNumber + "time"));
        }
	}

    /// <summary>
    /// Formats whole seconds as mm:ss. For example, 125 gives 02:05, and any value under 60 keeps
    /// the minutes at 00.
    /// </summary>
    public static string totheString( int value)
    {
        string min="00";
        if(value>=60)
        {
            min = Mathf.Floor(value / 60).ToString("00");
        }

        string sec = (value % 60).ToString("00");
        return min+":"+sec;
    }
    
}

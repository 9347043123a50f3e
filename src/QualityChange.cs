/*
 * Applies a saved graphics quality level from 0 to 2 at load and keeps it in sync with a popup
 * list. On the first run, the saved level defaults to 2. Start selects the popup entry that
 * matches the saved level. OnChange maps the chosen entry back to a level, saves it and applies
 * it.
 */
using UnityEngine;

public class QualityChange : MonoBehaviour {
	UIPopupList mList;
	void Awake()
	{
		if (PlayerPrefs.GetInt("FirstLoadCheckQuality") == 0)
		{
			PlayerPrefs.SetInt("FirstLoadCheckQuality",1);
			PlayerPrefs.SetInt("Quality",2);
		}

		// A saved value outside 0 to 2 matches none of these checks, so no quality level is
		// applied.
		if(PlayerPrefs.GetInt("Quality") ==2)
		{
			PlayerPrefs.SetInt("Quality",2);
			QualitySettings.SetQualityLevel(2, true);
			Debug.Log("Qualvisok");
		}
		if(PlayerPrefs.GetInt("Quality") ==1)
		{
			PlayerPrefs.SetInt("Quality",1);
			QualitySettings.SetQualityLevel(1, true);
			Debug.Log ("Qualsredn");
		}
		if(PlayerPrefs.GetInt("Quality") ==0)
		{
			PlayerPrefs.SetInt("Quality",0);
			QualitySettings.SetQualityLevel(0, true);
			Debug.Log ("Qualnizk");
		}

	}
	void Start ()
	{
		mList = GetComponent<UIPopupList>();
		if(PlayerPrefs.GetInt("Quality") ==2)
		{  mList.value = "ВЫСОК";
		}
		if(PlayerPrefs.GetInt("Quality") ==1)
		{   mList.value = "СРЕДН";
		}
		if(PlayerPrefs.GetInt("Quality") ==0)
		{ mList.value = "НИЗК";
		}
	}

	public void OnChange ()
	{
		// mList is only assigned in Start, so changes that arrive before Start are ignored.
		if (mList != null)
		{
			if(mList.value =="ВЫСОК")
			{
				PlayerPrefs.SetInt("Quality",2);
				QualitySettings.SetQualityLevel(2, true);
				Debug.Log ("visok");
			}
			if(mList.value =="СРЕДН")
			{
				PlayerPrefs.SetInt("Quality",1);
				QualitySettings.SetQualityLevel(1, true);
				Debug.Log ("sredn");
			}
			if(mList.value =="НИЗК")
			{
				PlayerPrefs.SetInt("Quality",0);
				QualitySettings.SetQualityLevel(0, true);
				Debug.Log ("nizk");
			}
		}
	}
}

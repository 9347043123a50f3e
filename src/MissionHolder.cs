using UnityEngine;
using System.Collections.Generic;

public class MissionHolder : MonoBehaviour {
    //not actually used currently in the game, as missions are abstract, and all ships are being assigned
    //to one mission in this game
    public List<GameObject> Missions;
    public HangarPartSlider HangPartSlider;
    public float LeftMissionSdvig=660;

	void Start () {
	
	}
	
    void FixedUpdate()
    {

    }

    /// <summary>
    /// Only logs the index of each entry equal to miss. Nothing is returned, duplicates log each
    /// index, and no match logs nothing.
    /// </summary>
    public void RequestMissionNumber(GameObject miss)
    {
        for(int i = 0; i<Missions.Count;i++)
        {
            if (Missions[i] == miss)
            {
                Debug.Log("misnumb " + i);
            }
        }
    }
}

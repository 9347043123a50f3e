using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Runs a mission as a list of stages. Each stage object holds that stage's targets or
/// checkpoints. Once all of them are gone the next stage begins, and after the last the win window
/// opens.
/// </summary>
public class MissionManager : MonoBehaviour
{
    public int currMisInt;
    public bool IsVideoEnded;
    public float VideoTime = 3;
    public List<GameObject> Stages;
    public GameObject Win;
    public FpsMeter fpsmeter;
    public UILabel NowTime;
    public UILabel BestTime;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(VideoTime);
        IsVideoEnded = true;
    }

    void Update()
    {
        if (currMisInt < Stages.Count && Stages[currMisInt].transform.childCount == 0)
        {
            currMisInt++;
            if (currMisInt == Stages.Count)
            {
                Win.SetActive(true);
            }
        }
    }
}

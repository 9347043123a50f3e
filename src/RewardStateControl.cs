using UnityEngine;

public class RewardStateControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    
	}

    public void Setactive()
    {
    }
    public void Setoff()
    {
    }
}

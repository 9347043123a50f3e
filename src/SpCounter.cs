/*
 * Shows the aircraft's forward speed, doubled and rounded, on a TextMesh or else on a UILabel. It
 * refreshes when a countdown from secs drops below zero. On the UILabel path, the text turns red
 * when the speed is below normspeed.
 */
using UnityEngine;

public class SpCounter : MonoBehaviour {
	public float speed;
	GameObject aircraft;
	Color col;
	FlightPhys flightPhys;
	TextMesh TexMesh;
    UILabel ui;
    UIWidget uiwidg;

    float delay;
    public float secs = 0.2f;
	// Use this for initialization
	void Start () 
	{
        delay = secs;
        aircraft = GameObject.Find("AirCraft");
		flightPhys = aircraft.GetComponent<FlightPhys>();
		TexMesh = GetComponent<TextMesh>();

		ui = GetComponent<UILabel>();
        uiwidg = GetComponent<UIWidget>();

    }

    Color colred = Color.red;
    Color colwhite = Color.white;
    public float normspeed = 100f;

    void FixedUpdate () {
        // The countdown falls by 0.1 each physics step rather than by elapsed time, so the default
        // of 0.2 refreshes about every third step.
        delay -= 0.1f;
        if (delay <0f)
        {
            if (aircraft != null)
            {
                if (TexMesh != null)
                {
                    TexMesh.text = "" + Mathf.RoundToInt(flightPhys.ZSpeed * 2);
                }
                else
                {
                    ui.text = "" + Mathf.RoundToInt(flightPhys.ZSpeed * 2);

                    // The color is assigned only when it differs from the current color.
                    if (flightPhys.ZSpeed < normspeed) { if (uiwidg.color != colred) { uiwidg.color = colred; } }
                    else { if (uiwidg.color != colwhite) { uiwidg.color = colwhite; } }

                }
            }
            delay = secs;
        }

    }
}

/*
 * Turns tilt or input axes into the xangle and zangle steering angles, measured against a neutral
 * pitch that is calibrated at start. Each physics step it also turns the UI throttle slider into
 * EngControl (0 to 100) and a Brake flag. Engine reads EngControl and both angles.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Controller : MonoBehaviour
{
	public float xangle;
	public float zangle;
	public float startz;
	public float maxsens;
	private float previousx;
	private float previousz;
	public bool Brake;
	public bool Chute;
	
	public UISlider uslide;
	public bool CalibrateForLate;
	
	public bool ismobile;
	public GameObject Sensor;
	
	public bool Tilt;

	public float EngControl = 100;
	
	public float Sensitivex = 1f;
	public float Sensitivey = 1f;
	void Start ()
	{
		if(CalibrateForLate)
		{
			// With CalibrateForLate set, a second calibration follows one second after start.
			StartCoroutine("CalTimer");
		}
		CalibrateAccelerometer();
		if(Application.platform == RuntimePlatform.Android)
		{
			
			// On Android ismobile is forced false, so the accelerometer branches in Update are
			// used.
			ismobile = false;
			
		}
		
	}

	void Right ()
	{
		CalibrateAccelerometer ();
	}

	public void SoundOn()
	{
		GetComponent<AudioListener>().enabled=true;
	}

	public void SoundOff()
	{
		GetComponent<AudioListener>().enabled=false;
	}

	public void CalibrateAccelerometer()
	{
		// Device pitch from gravity in degrees. This becomes the neutral tilt.
		startz = Mathf.Atan2 (Input.acceleration.z, -Input.acceleration.y) * Mathf.Rad2Deg;				//Calibrate the controls
	}

	void Update ()
	{
		if(Tilt){
			// The Sensor object is hidden while tilt steering is on and shown again when it is
			// off.
			if(Sensor.active)Sensor.SetActive(false);
			if(ismobile){
				zangle = Input.GetAxis("Vertical") * 80;
			}else{
				// Pitch input is the change from the calibrated neutral startz, scaled by
				// Sensitivey.
				zangle = startz - Mathf.Atan2 (Input.acceleration.z, -Input.acceleration.y) * Mathf.Rad2Deg * Sensitivey;
			}
			
			if(ismobile)
			{
				xangle = Input.GetAxis("Horizontal") * 80;
			}else{
				// A sideways reading of 0.5 g gives 45 degrees at Sensitivex 1.
				xangle = Input.acceleration.x * 90 * Sensitivex;
			}
			
			// Mathf.Lerp clamps t to 1, so each angle takes its clamped value directly. With
			// maxsens 30, a raw 45 becomes 30, and zangle also has its sign flipped.
			xangle = Mathf.Lerp(previousx, Mathf.Clamp(xangle, -maxsens, maxsens), 5);
			zangle = Mathf.Lerp(previousz, -Mathf.Clamp(zangle, -maxsens, maxsens), 5);
			previousx = xangle;
			previousz = zangle;
		}else if(!Sensor.active){Sensor.SetActive(true);}
		   
	}

	void FixedUpdate()
	{
		if(uslide!=null)
		{
			EngControl = uslide.value * 100;
			
			// Throttle under 10 is cut to zero, and a slider value under 0.07 also sets Brake.
			if(EngControl<10)EngControl=0;

			if(uslide.value < 0.07f)
			{
				Brake = true;
			}else Brake = false;
		}
	}


	public void Calibration()
	{
		startz = Mathf.Atan2 (Input.acceleration.z, -Input.acceleration.y) * Mathf.Rad2Deg;

	}

	
	
	IEnumerator CalTimer()
	{
		yield return new WaitForSeconds(1);
		Calibration();
	}

	public void CHUTE()
	{
	}

	public void Restart()
	{
		// Restart reloads the scene that is currently loaded.
		Application.LoadLevel(Application.loadedLevel);
	}
}

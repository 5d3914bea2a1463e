/*
 * Blinks light while the saved Activated flag is 1: on for 0.5 seconds, then off for 1 second,
 * repeating in a 1.5-second cycle.
 */
using UnityEngine;

public class RedLight : MonoBehaviour 
{

	public GameObject light;
	public GameObject light1;

	private bool lightOff = true;

	// Use this for initialization
	void Start () 
	{
		light.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		if (PlayerPrefs.GetInt ("Activated") == 1) 
		{
			if (lightOff) 
			{
				light.SetActive (true);
				Invoke ("LightOn", 0.5f);

			}
		// Cleared on every frame so a new blink starts only after Wait sets it back.
		lightOff = false;
		}

	}
	void LightOn()
	{
		light.SetActive (false);
		Invoke ("Wait", 1f);
	}

	void Wait()
	{
		lightOff = true;
	}

}

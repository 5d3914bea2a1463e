/*
 * Runs a fly-away scene once the static Trigger.fly is true. It hides the player and switches to
 * its own camera, and after a delay moves this object with growing speed. It then returns to the
 * main camera and raises MissionCompleted1.
 */
using UnityEngine;

public class Apache : MonoBehaviour {

	float ini;

	public Camera camera;
	public GameObject player;
	public Camera mainCamera;
	float ini2;
	void Start () {
	
		camera.enabled=false;
		PlayerPrefs.SetInt("MissionCompleted1",0);
	}
	bool wait;
	// Update is called once per frame
	void Update () {
		if(Trigger.fly==true)
		{
			
			
		mainCamera.enabled=false;
			player.SetActive(false);
		camera.enabled=true;
		Invoke("Wait", 2);
			
			if(wait==true)
			{
				Invoke("MainCamera",2);
				
				
		// Lerp moves each value a small fraction of the way toward 10000 on each frame, so the
		// step grows over time; with a fixedDeltaTime of 0.02, ini goes from 0 to 0.02 on the
		// first moving frame.
		ini=  Mathf.Lerp(ini, 10000, Time.fixedDeltaTime*0.0001f);
		ini2= Mathf.Lerp(ini2, 10000,Time.fixedDeltaTime* 0.00004f); 
		gameObject.transform.Translate (0,ini,ini2);
			}
			
		}
		
	}
	bool check;
	void MainCamera()
	{
		camera.enabled=false;
		mainCamera.enabled=true;
		// MainCamera is invoked again on each later frame, and check keeps MissionCompleted1 from
		// being written more than once.
		if(check==false)
		{
			
			PlayerPrefs.SetInt("MissionCompleted1",1);
			check=true;}
		
		
	}
	void Wait()
	{wait=true;}
}

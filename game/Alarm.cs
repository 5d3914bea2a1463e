/*
 * Runs an alarm sequence once the Music PlayerPrefs flag is 1: it swaps which of two door objects
 * is active, raises the Button flag and replays the alarm clip, muting the AudioSource while the
 * shared Pause flag is 1.
 */
using UnityEngine;

public class Alarm : MonoBehaviour {

	public AudioClip music;
	public bool musicOff=true;

	
	public GameObject door1;

	public GameObject door2;
	void Start () {
	
		PlayerPrefs.SetInt("Button", 0);
		PlayerPrefs.SetInt("Pause", 0);
	}
	
	// Update is called once per frame
	void Update () {
		
		if(PlayerPrefs.GetInt("Music")==1)
		{
		door1.SetActive(false);
		door2.SetActive(true);
		
			PlayerPrefs.SetInt("Button", 1);
		PlayerPrefs.SetInt("MusicOn",0);
		PlayerPrefs.Save();
		// musicOff gates the clip. It is cleared after each play and set again by Music ten
		// seconds later, so the clip repeats every ten seconds while the Music flag stays 1.
		if(musicOff==true)
		{
		audio.PlayOneShot(music);
			Invoke("Music", 10);
			}
		musicOff=false;
		
	
	if(PlayerPrefs.GetInt("Pause")==1)
	{audio.enabled=false;
	
	}
	if(PlayerPrefs.GetInt("Pause")==0)
	{
		
		audio.enabled=true;
		
		
		}
		}
		
		
		
		
	}
	void Music()
	{musicOff=true;}
}

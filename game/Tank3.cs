/*
 * Trigger zone for the third bomb, enabled only once the saved Counter reaches 2. While a
 * Player1-tagged collider is inside, a screen button saves Counter as 3 and Bomb3 as 1 and swaps
 * the player for the soldier. It does this once per instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tank3 : MonoBehaviour
{
	public AnimationClip     runForward;
	public Camera            playerCamera;
	public Camera            mainCamera;
	public GameObject        soldier;
	public GameObject        player;
	public AudioSource       music;
	public AudioClip         musicplay;
	public float             playerPositon;
	public ColliderClimb     script;
	public GameObject        jump;
	public float timing = 6f;
	private static int counter = 0;

	private bool fawad = true;
	private bool tank;
	public bool oneTime = true;

	public Texture HitButton;
	public GameObject bomb2;
	public BombTank2 bombTank2;

	public GUISkin gui;
	// Use this for initialization

	void Start () 
	{
		bomb2.SetActive (false);
		player.SetActive (true);
		soldier.SetActive (false);
		// Resets the stored Bomb3 flag to 0 on each scene load.
		PlayerPrefs.SetInt ("Bomb3", 0);
	}

	void OnTriggerStay (Collider other1)
	{
		if (other1.transform.tag == "Player1") 
		{
			tank = true;
		}
	}
	void OnTriggerExit (Collider other1)
	{
		if (other1.transform.tag == "Player1") 
		{
			tank = false;
		}
	}

	void OnGUI()
	{
		// Tank2 writes Counter as 1 and Place2 writes it as 2, so this button only appears after
		// the second bomb is placed.
		if (PlayerPrefs.GetInt ("Counter") == 2) 
		{
			// Uses the same screen-scaled rectangle and skin style index 24 as Place2, so on
			// 1920x1080 it is 172.8 by 162 at x 844.8, y 918.
			if (tank && oneTime && GUI.Button (new Rect (Screen.width * 0.44f, Screen.height * 0.85f, Screen.width * 0.09f, Screen.height * 0.15f), string.Empty, gui.customStyles [24])) 
			{
				soldier.SetActive (true);
				PlayerPrefs.SetInt ("Counter", 3);
				PlayerPrefs.SetInt ("Bomb3", 1);
				player.SetActive (false);
				soldier.SetActive (true);
				oneTime = false;
			}
		}
	}
}

/*
 * Trigger zone for the second bomb. While a Player1-tagged collider is inside and the saved
 * Counter is 1, a button lets the player place the bomb once. Pressing it saves Counter as 2 and
 * Bomb2 as 1, which NewBombPlacing reads, and swaps the player for the soldier.
 */
using UnityEngine;
using UnityEngine.UI;

public class Place2 : MonoBehaviour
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
	public BombTank bombTank;

	public GUISkin gui;
	// Use this for initialization

	void Start () 
	{
		// Clears Bomb2 at scene start so NewBombPlacing does not begin its countdown from a value
		// stored earlier.
		PlayerPrefs.SetInt ("Bomb2", 0);
		bomb2.SetActive (false);
		player.SetActive (true);
		soldier.SetActive (false);
	}

	void OnTriggerStay (Collider other)
	{
		if (other.transform.tag == "Player1") 
		{
			// OnTriggerStay sets tank on each physics step while the collider is inside, and
			// OnTriggerExit clears it.
			tank = true;
		}
	}
	void OnTriggerExit (Collider other)
	{
		if (other.transform.tag == "Player1") 
		{
			tank = false;
		}
	}

	void OnGUI()
	{
		if (PlayerPrefs.GetInt ("Counter") == 1) {
			// The button rectangle scales with the screen. On a 1920x1080 screen it sits at x
			// 844.8 and y 918, is 172.8 wide and 162 high, and is drawn with the skin's custom
			// style at index 24.
			if (tank && oneTime && GUI.Button (new Rect (Screen.width * 0.44f, Screen.height * 0.85f, Screen.width * 0.09f, Screen.height * 0.15f), string.Empty, gui.customStyles [24])) {
				PlayerPrefs.SetInt ("Counter", 2);
				PlayerPrefs.SetInt ("Bomb2", 1);
				player.SetActive (false);
				soldier.SetActive (true);
				// oneTime keeps the button from showing again, even if Counter returns to 1.
				oneTime = false;
			}
		}
	}
}

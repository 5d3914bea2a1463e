using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Trigger zone for the first bomb. Pressing the button saves Bomb and Counter as 1 and swaps the player for
/// the soldier.
/// </summary>
public class Tank2 : MonoBehaviour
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
	private bool fawad = true;
	private bool tank;
	public bool oneTime = true;

	public Texture HitButton;
	public GameObject bomb2;
	public BombTank2 bombTank2;
	// Use this for initialization

	void Start () 
	{
		bomb2.SetActive (false);
		player.SetActive (true);
		soldier.SetActive (false);
		PlayerPrefs.SetInt ("Bomb", 0);
	}
	/// <summary>
	/// tank is only ever set to true, so once entered, the button stays available until it is
	/// pressed.
	/// </summary>
	void OnTriggerStay (Collider other1)
	{
		if (other1.transform.tag == "Player1") 
		{
			tank = true;
		}
	}

	void OnGUI()
	{
		// A fixed 150x100 button at 5/6 of the screen: at 1920x1080 its corner is 1600, 900. No
		// Counter check applies here.
		if (tank && oneTime && GUI.Button (new Rect (Screen.width / 1.2f, Screen.height / 1.2f, 150, 100), HitButton)) 
		{
			PlayerPrefs.SetInt ("Bomb", 1);
			PlayerPrefs.SetInt ("Counter", 1);
			player.SetActive (false);
			soldier.SetActive (true);
			oneTime = false;
		}
	}
}

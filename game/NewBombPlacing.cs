/*
 * Plays the bomb-placing animation once the saved Bomb2 flag is 1, then hands control back to the
 * player. A countdown in timing keeps the player hidden and the main camera off while it is
 * positive. Maincamera later shows bomb2, swaps the cameras back and replaces the soldier with the
 * player.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewBombPlacing : MonoBehaviour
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
	public int count = 0;
	private bool fawad = true;
	public bool fawad1 = true;

	public GameObject bomb;
	public GameObject bomb2;
	public GameObject tank1;
	// Use this for initialization

	void Start() 
	{
		// bomb2 stays hidden until Maincamera shows it.
		bomb2.SetActive (false);
	}
	void Update ()
	{

		if (PlayerPrefs.GetInt ("Bomb2") == 1) 
		{
			// timing only falls while Bomb2 is 1, so the countdown starts from the inspector value
			// (6 by default) on the frame the flag is saved.
			this.timing -= Time.deltaTime;
			if (this.timing > 0) 
			{
				player.SetActive (false);
				this.mainCamera.enabled = false;
				// fawad and fawad1 make the placing animation start, and the camera switch back at the
				// end of the countdown be queued, only once.
				if (fawad) 
				{
					if(fawad1 == true)
					{
						transform.animation.Play ("BombPlacing3");
						fawad1 = false;
					}
					fawad = false;
					// Scheduled for the time that is left, for example about 5.98 seconds on the
					// first frame when counting down from 6.
					Invoke ("Maincamera", this.timing);
				}
			}


			// Between 0 and -3 seconds past the countdown, a Maincamera call 2 seconds out is
			// queued on each frame. When timing is exactly 0, neither branch runs.
			if (this.timing < 0) 
			{
				if(this.timing > -3f)
				{
					if(fawad1 == true)
					{
						transform.animation.Play ("BombPlacing3");
						fawad1 = false;
					}
				Invoke ("Maincamera", 2f);
			}
			}
	}

	}
	/// <summary>
	/// Extra queued calls set the same states again, so after the first call they only repeat the
	/// log line.
	/// </summary>
	void Maincamera()
	{
		Debug.Log ("main Camera");
		bomb2.SetActive (true);
		this.playerCamera.enabled = false;
		this.mainCamera.enabled = true;
		soldier.SetActive (false);
		player.SetActive (true);

	}
}

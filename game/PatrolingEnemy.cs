/*
 * Drives an enemy that patrols, attacks or idles depending on how far zombiedog is from player1.
 * Separately, it marks a goal as reached when player1 comes within 2 units of targetdistance. The
 * goal state is shared through the static completebool and the saved CompleteBool key, and damage
 * is shared by lowering the saved pHealth value. Patrol and attack clips are picked at random once
 * in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class PatrolingEnemy : MonoBehaviour 
{
	public GameObject                    targetdeactivate;
	public Transform                     player1;
	public Transform                     zombiedog;
	public Transform                     targetdistance;
	private Transform                    myTransform;
	public  Transform[]                  target;
	public AudioClip                     soundzombie;
	public bool                          soundboolean;
	public float                         moveSpeed;
	public bool                          bloodbool;
	public float                         rotationSpeed;
	public float                         runningSpeedFactor;
	public bool                          patrolChange;
	public  int                          routeDecision;
	public AnimationClip[]               PatrolAnimation;
	public AnimationClip[]               attackAnimation;
	public AnimationClip[]               IdealAnimation;		
	public AnimationClip[]               HitAnimation;
	public GameObject                    player;
	/// <summary>
	/// Static, so every instance shares it. It is copied into the CompleteBool preference whenever
	/// it changes.
	/// </summary>
	public static int                    completebool;
	public GUISkin                       guiSkin;
	private	  bool                       stopPatrol;
	private   int                        patrolRandom;
	private   int                        attackRandom;
	private   int                        idealRandom;
	private   int                        hitRandom;
	public float                         dist1;
	public Texture                       bloodtexture;

	void Start () 
	{
		targetdeactivate.SetActive(true);
		soundboolean = true;
		bloodbool = false;
		// Resets the shared goal flag to 0 at scene start, both in memory and in PlayerPrefs.
		completebool = 0;
		PlayerPrefs.SetInt ("CompleteBool", completebool);
		stopPatrol = true;
		patrolChange = false;
		myTransform = gameObject.transform; 
		routeDecision = 0;
		// Random.Range with int bounds excludes the maximum, so with 3 clips the index is 0, 1 or
		// 2. An empty array yields 0, which is out of range when Update indexes it.
		patrolRandom = Random.Range (0, PatrolAnimation.Length);
		attackRandom = Random.Range (0, attackAnimation.Length);
	}

	void Update () 
	{
		var distanceBetweenPlayer1 = Vector3.Distance (zombiedog.position, player1.position);
		dist1 = Vector3.Distance (targetdistance.position, player1.position);
		Debug.Log ("The distance of player and the target is " + dist1);
		// Once player1 is within 2 units the flag stays at 1, because nothing in Update sets it
		// back.
		if (dist1 <= 2) 
		{
			targetdeactivate.SetActive (false);
			completebool = 1;
			PlayerPrefs.SetInt ("CompleteBool", completebool);
		}

		// Distance bands: from 3 up to 30 the enemy patrols, under 3 it attacks, and 30 or more it
		// idles. A distance of exactly 3 takes this patrol branch first. For example, at 10 units
		// it moves toward target[routeDecision].
		if ((distanceBetweenPlayer1 >= 3) && (distanceBetweenPlayer1 < 30)) 
		{
			animation.Play (PatrolAnimation [patrolRandom].name);
			myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation (target [routeDecision].position - myTransform.position), rotationSpeed * Time.deltaTime);
			myTransform.position += myTransform.forward * moveSpeed * runningSpeedFactor * Time.deltaTime;
			Vector3 tpos = myTransform.position; 
			// After each move the height is snapped to the active terrain so the enemy follows the
			// ground. This needs an active terrain in the scene.
			tpos.y = Terrain.activeTerrain.SampleHeight (tpos);
			myTransform.position = tpos; 
		} 
		else if (distanceBetweenPlayer1 <= 3)
		{
			// Enablebloodbool is queued on every frame spent in range, Over only when none is
			// pending, so pHealth drops by 0.8 once a second while in range.
			Invoke ("Enablebloodbool",1f);
			animation.Play (attackAnimation [attackRandom].name);
			// The enemy turns toward player, while the distance is measured against player1.
			myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation (player.transform.position - myTransform.position), rotationSpeed * Time.deltaTime);
			if (!IsInvoking ("Over"))
				Invoke ("Over", 1f);
			// Nothing in this class sets soundboolean back to true after Start, so the growl plays
			// only on the first attack frame.
			if (soundboolean) {
				audio.PlayOneShot (soundzombie, 5.0f);
			}
			soundboolean = false;
		}
		else 
		{ 
			// idealRandom is never assigned here, so it stays 0 and IdealAnimation[0] is the clip
			// that plays.
			animation.Play (IdealAnimation [idealRandom].name);
		}
	}

	void Enablesoundboolean()
	{
		soundboolean = false;
	}

	void Enablebloodbool()
	{
		bloodbool = true;
	}

	void OnGUI()
	{
		if (bloodbool) 
		{
		} 

	}

	void Over()
	{
		// Each call takes 0.8 off the stored pHealth. A missing key reads as 0, which gives -0.8.
		PlayerPrefs.SetFloat ("pHealth", PlayerPrefs.GetFloat("pHealth") - 0.8f);

	}
}

/*
 * Copies soldier's rotation onto player once at start, then logs player's rotation every frame.
 */
using UnityEngine;

public class Positioning : MonoBehaviour
{

	public Transform soldier;
	public Transform player;

	void Start ()
	{
		player.transform.rotation = soldier.transform.rotation;
	}

	void Update () 
	{ 
		Debug.Log (player.transform.rotation);
	}
}

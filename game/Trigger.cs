using UnityEngine;

/// <summary>
/// The helicopter's trigger zone: fly turns true when a Player1-tagged collider enters.
/// </summary>
public class Trigger : MonoBehaviour
{
	public static bool fly;

	void Start ()
	{
		fly = false;
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.transform.tag == "Player1") 
		{
			fly = true;
		}
	}
}

using UnityEngine;

public class SoldierActive : MonoBehaviour
{

	public GameObject player;
	public GameObject soldier;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Checked every frame: while death is saved as 1, the player stays hidden and the soldier
		// stays shown.
		if (PlayerPrefs.GetInt ("death") == 1) 
		{
			player.SetActive (false);
			soldier.SetActive (true);

		}
	}
}

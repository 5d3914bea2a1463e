using UnityEngine;

public class RotateDoor : MonoBehaviour {

	public float timing;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// timing falls by frame time every frame and keeps going below zero.
		this.timing -= Time.deltaTime;

		if (this.timing > 0) 
		{

		}

	}
}

/*
 * Component whose Start and OnDisable hooks have empty bodies.
 */
using UnityEngine;

public class AdvertisementManager : MonoBehaviour
{
	#region Unity lifecycle
	void Start()
	{
	}
	void OnDisable()
	{
	}
	#endregion


}

/*
 * Starts the Heyzap and Unity Ads SDKs when the scene starts. It stores the two Admob unit IDs in
 * PlayerPrefs, where AdCallerScript reads them when it requests a banner or an interstitial. Unity
 * Ads starts only on platforms that support it, with test mode off.
 */
using UnityEngine;
using ChartboostSDK;

public class InitializeSDK : MonoBehaviour {

	public string HeyzapID,AdmobInter,AdmobBanner,UnityID;
	// Use this for initialization
	void Start () {
		
		HeyzapAds.start (HeyzapID, HeyzapAds.FLAG_NO_OPTIONS);
		PlayerPrefs.SetString("AdmobInter", AdmobInter);
		PlayerPrefs.SetString("AdmobBanner", AdmobBanner);
		
		if (UnityEngine.Advertisements.Advertisement.isSupported) {
			UnityEngine.Advertisements.Advertisement.allowPrecache = true;
			
			UnityEngine.Advertisements.Advertisement.Initialize (UnityID, false);
		} 		
		else {
		
			Debug.Log("Platform not supported for Unity ADs");
		}	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

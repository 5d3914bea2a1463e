/*
 * Holds each moment's ad network choice in PlayerPrefs and refreshes it from a web reply. Start
 * gives each of the five placement keys its inspector default, but only when the key is absent.
 * GET or POST then starts a request, and WaitForRequest stores the reply's five comma-separated
 * codes under those keys. On failure it refills only the keys that are still missing.
 * AdCallerScript.showAds switches on the stored codes, and AdNetworks turns a code into a readable
 * name for logging.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;


public class DB : MonoBehaviour {
	
	/// <summary>
	/// The position of each moment's code within the comma-separated reply; onLoadPlace is 0 by
	/// default.
	/// </summary>
	int onLoadPlace, onPausePlace=1, onGameOverPlace=2, onLevelClearPlace=3, onRewardVideoPlace=4;
	public int DefaultLoad,DefaultPause,DefaultGameOver,DefaultLevelClear,DefaultReward;
	
	/// <summary>
	/// The index is the network code, so code 0 maps to the empty entry and means no ad; valid
	/// codes run from 0 to 8.
	/// </summary>
	string[] AdNetworks = new string[]{"","Admob", "Heyzap Interstitial","Chartboost Interstitial","Heyzap Video",
		"Unity Ads","Chartboost Reward","Heyzap Reward","Leadbolt"
	};
	
	
	void Start () {	
		if (!keyExists ("onLoad")) {
			PlayerPrefs.SetString ("onLoad", DefaultLoad.ToString ());
		}
		if (!keyExists ("onPause")) {
			PlayerPrefs.SetString ("onPause", DefaultPause.ToString ());
		}
		if (!keyExists ("onGameOver")) {
			PlayerPrefs.SetString ("onGameOver", DefaultGameOver.ToString ());
		}
		if (!keyExists ("onLevelClear")) {
			PlayerPrefs.SetString ("onLevelClear", DefaultLevelClear.ToString ());
		}
		if (!keyExists ("onRewardVideo")) {
			PlayerPrefs.SetString ("onRewardVideo", DefaultReward.ToString ());
		}
	}
	
	/// <summary>
	/// Returns the WWW at once while the coroutine waits on it, so callers must poll it to see when
	/// it completes.
	/// </summary>
	public UnityEngine.WWW GET(string url)
	{
		
		WWW www = new WWW(url);
		StartCoroutine(WaitForRequest(www));
		return www; 
	}
	
	/// <summary>
	/// Each dictionary entry becomes one form field, and attaching the form makes the request a
	/// POST.
	/// </summary>
	public WWW POST(string url, Dictionary<string,string> post)
	{
		WWWForm form = new WWWForm();
		foreach(KeyValuePair<string,string> post_arg in post)
		{
			form.AddField(post_arg.Key, post_arg.Value);
		}
		
		WWW www = new WWW(url, form);
		StartCoroutine(WaitForRequest(www));
		return www;
	}
	
	IEnumerator WaitForRequest(WWW www)
	{   
		yield return www;
		// A reply is stored only when it holds a code from the network table at each of the five
		// places; any other reply is taken as a failed request.
		if (www.error == null && isValidReply (www.text))
		{
			// For a reply of "1,3,2,6,4", onLoad becomes "1" (Admob), onPause "3", onGameOver "2",
			// onLevelClear "6" and onRewardVideo "4"; any fields after the fifth are ignored.
			string[] splitDataString = www.text.Split (',');
			
			PlayerPrefs.SetString("onLoad", splitDataString [onLoadPlace]);
			PlayerPrefs.SetString("onPause", splitDataString [onPausePlace]);
			PlayerPrefs.SetString("onGameOver",splitDataString [onGameOverPlace]);
			PlayerPrefs.SetString("onLevelClear", splitDataString [onLevelClearPlace]);
			PlayerPrefs.SetString("onRewardVideo",splitDataString [onRewardVideoPlace]);
			
			
			Debug.Log("Connection Successful!");
			Debug.Log("Received data = " + www.text);
			Debug.Log("On Launch = "+AdNetworks[int.Parse(PlayerPrefs.GetString("onLoad"))]);
			Debug.Log("On Pause = "+AdNetworks[int.Parse(PlayerPrefs.GetString("onPause"))]);
			Debug.Log("On Game Over = "+AdNetworks[int.Parse(PlayerPrefs.GetString("onGameOver"))]);
			Debug.Log("On Level Clear = "+AdNetworks[int.Parse(PlayerPrefs.GetString("onLevelClear"))]);
			Debug.Log("Reward Video = "+AdNetworks[int.Parse(PlayerPrefs.GetString("onRewardVideo"))]);
			
		
		}
		else{
			//Set default values
			if (!keyExists ("onLoad")) {
				// Values stored by an earlier successful reply are kept, so a failed refresh falls
				// back to defaults only for keys that were never set.
				PlayerPrefs.SetString ("onLoad", DefaultLoad.ToString ());
			}
			if (!keyExists ("onPause")) {
				PlayerPrefs.SetString ("onPause", DefaultPause.ToString ());
			}
			if (!keyExists ("onGameOver")) {
				PlayerPrefs.SetString ("onGameOver", DefaultGameOver.ToString ());
			}
			if (!keyExists ("onLevelClear")) {
				PlayerPrefs.SetString ("onLevelClear", DefaultLevelClear.ToString ());
			}
			if (!keyExists ("onRewardVideo")) {
				PlayerPrefs.SetString ("onRewardVideo", DefaultReward.ToString ());
			}
			
			Debug.Log("Connection Failed!");
			Debug.Log("WWW Error: "+www.error);
			Debug.Log("On Launch = "+AdNetworks[int.Parse(PlayerPrefs.GetString("onLoad"))]);
			Debug.Log("On Pause = "+AdNetworks[int.Parse(PlayerPrefs.GetString("onPause"))]);
			Debug.Log("On Game Over = "+AdNetworks[int.Parse(PlayerPrefs.GetString("onGameOver"))]);
			Debug.Log("On Level Clear = "+AdNetworks[int.Parse(PlayerPrefs.GetString("onLevelClear"))]);
			Debug.Log("Reward Video = "+AdNetworks[int.Parse(PlayerPrefs.GetString("onRewardVideo"))]);
		}
	}
	bool isValidReply(string reply){
		string[] codes = reply.Split (',');
		// A reply with fewer than five fields fails here: "1,2,3", for example, splits into three
		// parts and is rejected before any index is read.
		if (codes.Length <= onRewardVideoPlace)
			return false;
		foreach (int place in new int[]{onLoadPlace, onPausePlace, onGameOverPlace, onLevelClearPlace, onRewardVideoPlace}) {
			int code;
			// A code is valid only if it parses and lies within the AdNetworks indexes, so a "9"
			// or a "-1" rejects the whole reply.
			if (!int.TryParse (codes [place], out code) || code < 0 || code >= AdNetworks.Length)
				return false;
		}
		return true;
	}
	bool keyExists(string keyID){
		return PlayerPrefs.HasKey (keyID);
		
		
	}
	// Update is called once per frame
	void Update () {
	
	}
}

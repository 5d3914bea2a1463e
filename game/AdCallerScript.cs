/*
 * Shows ads from several networks at fixed game moments, and falls back through the other networks
 * when the chosen one has nothing ready. Other scripts raise a moment by setting one of five
 * PlayerPrefs integer flags to 1. Update polls those flags each frame and calls showAds with that
 * moment's index. showAds reads the network code that DB stored for that moment, tries the
 * networks in the order set for that code, and logs an analytics event when all of them miss. It
 * then clears every flag. The Admob unit IDs come from PlayerPrefs keys written by InitializeSDK,
 * and initAds prefetches each network in Start.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using ChartboostSDK;
public class AdCallerScript : MonoBehaviour {
	public bool launchAd;
	public bool displayBanner;
	public AdPosition intendedAdPosition;
	
	/// <summary>
	/// launchAdValue is 0 by default, which matches the onLoad case in showAds; the other four
	/// values match cases 1 to 4.
	/// </summary>
	int launchAdValue;
	int pauseAdValue=1, gameOverAdValue=2, levelClearAdValue=3, rewardVideoAdValue=4;
	int numberOfAds=4;
	
	/// <summary>
	/// These are static, so every instance shares one interstitial and one banner, and each new
	/// request replaces the one held before.
	/// </summary>
	static InterstitialAd interstitial;
	static BannerView bannerView;
	
	
	public void RequestBanner(){
		bannerView = new BannerView(PlayerPrefs.GetString("AdmobBanner"),
			AdSize.Banner,
			intendedAdPosition);
		AdRequest request = new AdRequest.Builder()
			.Build();
		bannerView.LoadAd(request);
	}
	
	public void RequestInterstitial(){
		interstitial = new InterstitialAd(PlayerPrefs.GetString("AdmobInter"));
		AdRequest request = new AdRequest.Builder()
			.Build();
		interstitial.LoadAd(request);
	}
	
	/// <summary>
	/// Requires RequestBanner to have run first, since bannerView is assigned nowhere else.
	/// </summary>
	public void destroyBanner(){
		bannerView.Destroy();
	}
	
	void initAds(){
		Debug.Log("Initializing ADs");
		if (displayBanner)
			RequestBanner();
		RequestInterstitial();
		Chartboost.cacheInterstitial (CBLocation.Default);
		HZInterstitialAd.fetch();
		HZVideoAd.fetch();
		Chartboost.cacheRewardedVideo (CBLocation.Default);
		HZIncentivizedAd.fetch();
		// The launch ad is not shown here: displayLaunchAd raises the Load flag two seconds later,
		// and Update serves it on the next frame.
		if (launchAd)
			Invoke ("displayLaunchAd", 2f);
	}
	
	/// <summary>
	/// Clears all five flags at once, so a flag raised in the same frame as the one being served is
	/// dropped, not queued.
	/// </summary>
	void resetPrefs(){
		PlayerPrefs.SetInt ("Load", 0);
		PlayerPrefs.SetInt ("Pause", 0);
		PlayerPrefs.SetInt ("GameOver", 0);
		PlayerPrefs.SetInt ("LevelClear", 0);
		PlayerPrefs.SetInt ("RewardVideo", 0);
	}
	
	/// <summary>
	/// True when either Chartboost or Heyzap has a rewarded video cached; the other networks are
	/// not checked.
	/// </summary>
	public bool isRewardVideo(){
		if (Chartboost.hasRewardedVideo (CBLocation.Default) || HZIncentivizedAd.isAvailable())
			return true;
		return false;
	}
	
	//Returns true of false depending on whether the Ad is displayed successfully for cross network logging to generate eCPM and fill rate
	bool showChartboost(){
		if (Chartboost.hasInterstitial (CBLocation.Default)) {
			Chartboost.showInterstitial (CBLocation.Default);
			Chartboost.cacheInterstitial (CBLocation.Default);
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Like showChartboost, returns true only when an ad was ready and shown, and fetches the next
	/// one right after so the network has one ready for a later call.
	/// </summary>
	bool showHeyzapInterAd(){
		if (HZInterstitialAd.isAvailable ()) {
			HZInterstitialAd.show();
			HZInterstitialAd.fetch();
			return true;
		}
		return false;
	}
	
	bool showHeyzapVideo(){
		if (HZVideoAd.isAvailable ()) {
			HZVideoAd.show ();
			HZVideoAd.fetch ();
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Showing the interstitial uses it up, so RequestInterstitial builds and loads a new one in
	/// its place.
	/// </summary>
	bool showAdmob(){
		if (interstitial.IsLoaded()) {
			interstitial.Show();
			RequestInterstitial();
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Unlike the other show methods, this one starts no new load after showing.
	/// </summary>
	bool showUnity(){
		if (UnityEngine.Advertisements.Advertisement.isReady ()) {
			UnityEngine.Advertisements.Advertisement.Show ();
			return true;
		}
		return false;
	}
	
	// Use this for initialization
	void Start () {
		initAds();
	}
	
	// Update is called once per frame
	void Update () {
		// The checks run in this order and showAds clears every flag. So if Load and Pause are
		// both 1 in one frame, only the launch ad is tried, and the Pause check then reads 0.
		if (PlayerPrefs.GetInt ("Load") == 1)
			showAds(launchAdValue);
		if (PlayerPrefs.GetInt ("Pause") == 1)
			showAds(pauseAdValue);
		if (PlayerPrefs.GetInt ("GameOver") == 1)
			showAds(gameOverAdValue);
		if (PlayerPrefs.GetInt ("LevelClear") == 1)
			showAds(levelClearAdValue);
		if (PlayerPrefs.GetInt ("RewardVideo") == 1)
			showAds(rewardVideoAdValue);
	}
	
	void showAds(int adPosition){
		Debug.Log("In show ads");
		string adFlag = null;
		// Maps the moment index to the PlayerPrefs key under which DB stores that moment's network
		// code.
		switch (adPosition){
		case 0:
			adFlag = "onLoad";
			break;
		case 1:
			adFlag = "onPause";
			break;
		case 2:
			adFlag = "onGameOver";
			break;
		case 3:
			adFlag = "onLevelClear";
			break;
		case 4:
			adFlag = "onRewardVideo";
			break;
		default:
			Debug.Log("Invalid value from server");
			break;
		}
		// A placement key that is missing or non-numeric reads as -1, which falls to the default.
		int adCode;
		switch (int.TryParse(PlayerPrefs.GetString(adFlag), out adCode) ? adCode : -1)
		{
		// Code 0 means no ad for this moment. Other codes follow the index of DB's AdNetworks
		// table: 1 Admob, 2 Heyzap interstitial, 3 Chartboost interstitial, 4 Heyzap video, 5
		// Unity Ads, 6 and 7 rewarded video. Code 8 has no case and takes the default branch. Each
		// nested chain stops at the first show method that returns true.
		case 0:
			Debug.Log("No ad here");
			break;
		case 1:
			Debug.Log("Show Admob interstitial");
			if (!showAdmob ()) {
				if(!showChartboost()){
					if(!showHeyzapInterAd()){
						if(!showHeyzapVideo()){					
							// The analytics event is logged only when every network in the chain
							// has missed.
							GoogleAnalyticsV3.instance.LogEvent("Ad Package", "Admob Spot", "Heyzap Missed", 1);  
						}
					}
				}
			}
			break;
		case 2:
			Debug.Log("Show Heyzap interstitial");
			if (!showHeyzapInterAd ()) {
				if(!showChartboost()){
					if (!showHeyzapVideo ()) {
						if (!showAdmob()){
							GoogleAnalyticsV3.instance.LogEvent("Ad Package", "Heyzap Interstitial Spot", "Admob Missed", 1);}  
					}
				}
			}
			break;
		case 3:
			Debug.Log("Show Chartboost interstitial");
			if (!showChartboost ()) {
				if(!showHeyzapInterAd()){
					if (!showHeyzapVideo()){
						if (!showAdmob()){
							GoogleAnalyticsV3.instance.LogEvent("Ad Package", "Chartboost Spot", "Admob Missed", 1);  
						}
					}
				}
			}
			break;
		case 4:
			Debug.Log("Show Heyzap video ad");
			if (!showHeyzapVideo ()) {
				if(!showUnity()){
					if(!showChartboost()){
						if(!showHeyzapInterAd()){
							if (!showAdmob()){
								GoogleAnalyticsV3.instance.LogEvent("Ad Package", "Heyzap Video Spot", "Admob Missed", 1);  
							}
						}
					}
				}
			}
			break;
		case 5:
			Debug.Log("Show Unity Video AD");
			if (!showUnity ()) {
				if (!showHeyzapVideo ()) {
					if (!showChartboost ()) {
						if (!showAdmob ()){
							GoogleAnalyticsV3.instance.LogEvent("Ad Package", "Unity Spot", "Admob Callback", 1);    
						}
					}
				}
			}
			break;
		case 6:
			Debug.Log("Show chartboost reward video");
			// Reward codes 6 and 7 try only the two rewarded networks, in opposite orders, and
			// never fall back to interstitials.
			if (Chartboost.hasRewardedVideo (CBLocation.Default)) 
				Chartboost.showRewardedVideo (CBLocation.Default);
			else if (HZIncentivizedAd.isAvailable())
				HZIncentivizedAd.show();
			else 
				GoogleAnalyticsV3.instance.LogEvent("Ad Package", "Chartboost Reward", "Heyzap Missed", 1);   
			break;
		case 7:
			Debug.Log("Show Heyzap reward video");
			if (HZIncentivizedAd.isAvailable())
				HZIncentivizedAd.show();
			else if (Chartboost.hasRewardedVideo (CBLocation.Default))
				Chartboost.showRewardedVideo (CBLocation.Default);
			else
				GoogleAnalyticsV3.instance.LogEvent("Ad Package", "Heyzap Reward", "Chartboost Missed", 1);						
			break;
		default:
			Debug.Log("Invalid value from server, so show Admob");
			GoogleAnalyticsV3.instance.LogEvent("Ad Package", "Exceptions", "Default Value", 1);
			
			// This chain tries Chartboost, then the Heyzap interstitial, then Admob. A total miss
			// does nothing more, because the exception event was already logged above.
			if (!showChartboost())
				if (!showHeyzapInterAd())
					if (!showAdmob())
						;
			break;
		}
		// Runs after every branch, including code 0 and invalid codes, so the flag that led here
		// is never served twice.
		resetPrefs ();
	}
	
	/// <summary>
	/// Only raises the flag. Because launchAd is checked again here, a pending Invoke does nothing
	/// if launchAd was cleared in the meantime.
	/// </summary>
	public void displayLaunchAd(){
		if (launchAd)
		{PlayerPrefs.SetInt("Load", 1);
			Debug.Log("Calling the launch ad");}
	}
	void OnGUI(){
		
	}
	
}

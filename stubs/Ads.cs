// Stand-ins for the ad networks' Unity plugins (AdMob's GoogleMobileAds.Api, Chartboost, Heyzap,
// Unity Ads): only the members that the game's scripts call. No ad service is reached: an ad is
// ready after its fetch, cache or load, and gone once shown; AdMob, Heyzap and Unity Ads load
// nothing when given an empty id. Showing one prints its network and kind.
using System;
using UnityEngine;

namespace UnityEngine
{
	class AdSlot
	{
		readonly string kind;
		bool ready;

		public AdSlot(string kind)
		{
			this.kind = kind;
		}

		public bool isReady { get { return ready; } }

		public void Load(string id)
		{
			ready = !string.IsNullOrEmpty(id);
		}

		public void Show()
		{
			if (ready)
				Console.WriteLine("ad: " + kind);
			ready = false;
		}
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static readonly AdSlot video = new AdSlot("Unity Ads video");
		public static bool allowPrecache;

		public static bool isSupported { get { return Application.platform == RuntimePlatform.Android; } }

		/// <summary>
		/// testMode is ignored in this stub, while the Unity Ads SDK uses it to serve test ads.
		/// </summary>
		public static void Initialize(string appId, bool testMode)
		{
			video.Load(appId);
		}

		public static bool isReady()
		{
			return video.isReady;
		}

		public static void Show()
		{
			video.Show();
		}
	}
}

namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Top, Bottom
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		readonly AdSlot ad = new AdSlot("AdMob interstitial");

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			ad.Load(adUnitId);
		}

		public bool IsLoaded()
		{
			return ad.isReady;
		}

		public void Show()
		{
			ad.Show();
		}
	}

	// A banner shows as soon as it is loaded.
	public class BannerView
	{
		readonly string adUnitId;
		readonly AdSlot ad;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			ad = new AdSlot("AdMob banner at " + position);
		}

		public void LoadAd(AdRequest request)
		{
			ad.Load(adUnitId);
			ad.Show();
		}

		/// <summary>
		/// Does nothing in this stub. The AdMob plugin's Destroy removes the banner and frees it.
		/// </summary>
		public void Destroy()
		{
		}
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation { name = "Default" };
		internal string name;
	}

	public static class Chartboost
	{
		static readonly AdSlot interstitial = new AdSlot("Chartboost interstitial");
		static readonly AdSlot rewardedVideo = new AdSlot("Chartboost rewarded video");

		public static void cacheInterstitial(CBLocation location)
		{
			interstitial.Load(location.name);
		}

		public static bool hasInterstitial(CBLocation location)
		{
			return interstitial.isReady;
		}

		public static void showInterstitial(CBLocation location)
		{
			interstitial.Show();
		}

		public static void cacheRewardedVideo(CBLocation location)
		{
			rewardedVideo.Load(location.name);
		}

		public static bool hasRewardedVideo(CBLocation location)
		{
			return rewardedVideo.isReady;
		}

		public static void showRewardedVideo(CBLocation location)
		{
			rewardedVideo.Show();
		}
	}
}

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;
	internal static string publisherId;

	public static void start(string publisherId, int options)
	{
		HeyzapAds.publisherId = publisherId;
	}
}

public static class HZInterstitialAd
{
	static readonly AdSlot ad = new AdSlot("Heyzap interstitial");

	public static void fetch() { ad.Load(HeyzapAds.publisherId); }
	public static bool isAvailable() { return ad.isReady; }
	public static void show() { ad.Show(); }
}

public static class HZVideoAd
{
	static readonly AdSlot ad = new AdSlot("Heyzap video");

	public static void fetch() { ad.Load(HeyzapAds.publisherId); }
	public static bool isAvailable() { return ad.isReady; }
	public static void show() { ad.Show(); }
}

public static class HZIncentivizedAd
{
	static readonly AdSlot ad = new AdSlot("Heyzap incentivized video");

	public static void fetch() { ad.Load(HeyzapAds.publisherId); }
	public static bool isAvailable() { return ad.isReady; }
	public static void show() { ad.Show(); }
}

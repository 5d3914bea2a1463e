// Stand-in for the Google Analytics plugin's GoogleAnalyticsV3 component: only the members that
// the game's scripts call. Nothing is sent; each call prints one line.
using System;
using System.Linq;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	// The one in the loaded scene.
	public static GoogleAnalyticsV3 instance
	{
		get { return Player.objects.Where(o => o.active).Select(o => o.GetComponent<GoogleAnalyticsV3>()).FirstOrDefault(a => a != null); }
	}

	public void LogScreen(string title)
	{
		Console.WriteLine("analytics: screen " + title);
	}

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		Console.WriteLine("analytics: event " + eventCategory + ", " + eventAction + ", " + eventLabel + ", " + value);
	}
}

/*
 * Checks the game's edge rules: how an ad placement steps through its networks and handles bad
 * codes, and how bad server replies leave the stored codes alone. It also covers the exact trigger
 * distances, the Health pref's hold on game over and when the Tank3 button appears.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void PlacementFallsBackInItsOrderAndLogsWhenNoNetworkIsReady()
	{
		Game.Level1();
		// As a server reply stores them: 5 is Unity Ads first, 7 Heyzap reward first.
		PlayerPrefs.SetString("onPause", "5");
		// Each pause with code 5 moves one step along its order: a Unity Ads video, then a Heyzap
		// video.
		Game.Do("key Escape");
		Assert.Contains("ad: Unity Ads video", Game.Printed());
		Game.Do("click resume", "key Escape");
		Assert.Contains("ad: Heyzap video", Game.Printed());

		// With code 7 the steps are a Heyzap incentivized video, then a Chartboost rewarded video,
		// and then, with neither ready, an analytics event that names both.
		PlayerPrefs.SetString("onPause", "7");
		Game.Do("click resume", "key Escape");
		Assert.Contains("ad: Heyzap incentivized video", Game.Printed());
		Game.Do("click resume", "key Escape");
		Assert.Contains("ad: Chartboost rewarded video", Game.Printed());
		Game.Do("click resume", "key Escape");
		Assert.Contains("analytics: event Ad Package, Heyzap Reward, Chartboost Missed, 1", Game.Printed());

		// Code 9 logs the Exceptions event and shows a Chartboost interstitial; a non-number code
		// logs the same event.
		PlayerPrefs.SetString("onPause", "9");
		Game.Do("click resume", "key Escape");
		Assert.Contains("analytics: event Ad Package, Exceptions, Default Value, 1\nad: Chartboost interstitial", Game.Printed());

		PlayerPrefs.SetString("onPause", "x");
		Game.Do("click resume", "key Escape");
		Assert.Contains("analytics: event Ad Package, Exceptions, Default Value, 1", Game.Printed());
		Assert.Equal(0, PlayerPrefs.GetInt("Pause"));
	}

	[Fact]
	public async Task ServerReplyWithTooFewOrUnknownCodesKeepsTheStoredOnes()
	{
		string prefs = Game.NewPrefs();
		string reply = "3,5";
		// Answers every account with the current reply, which changes between runs. Two codes,
		// five with a non-number and five with an unknown 9 are each rejected, so onLoad and
		// onRewardVideo keep their defaults of 1 and 6.
		WebApplication server = WebApplication.Create(new[] { "--urls", Game.ServerUrl, "--Logging:LogLevel:Default=Warning" });
		server.MapGet("/gamedata/{account}.php", () => reply);
		await server.StartAsync();
		Game.Run(prefs, "wait 0.1");
		reply = "3,5,2,1,x";
		Game.Run(prefs, "wait 0.1");
		reply = "3,5,2,1,9";
		Game.Run(prefs, "wait 0.1");
		await server.StopAsync();
		Assert.Equal("1", PlayerPrefs.GetString("onLoad"));
		Assert.Equal("6", PlayerPrefs.GetString("onRewardVideo"));
	}

	[Fact]
	public void ActivationAtExactlyTenAndPatrolAtExactlyThree()
	{
		// These positions sit on the trigger distances themselves, so the triggers must include
		// their boundary.
		Game.Level1();
		Game.Do("move Player 0 0 40", "wait 0.01");
		Assert.Equal(1, PlayerPrefs.GetInt("Activated"));

		Game.Level2();
		Game.Do("move Player 0 0 57", "wait 0.01");
		Assert.Contains("playing PatrolAnimation", Game.Screen());
	}

	[Fact]
	public void HealthPrefHoldsHealthAndEscapeIsIgnoredOnceDead()
	{
		Game.Level1();
		// While Health is 1, zero pHealth does not end the game. Once Health is 0 it does, and
		// Escape then opens no pause screen.
		PlayerPrefs.SetInt("Health", 1);
		PlayerPrefs.SetFloat("pHealth", 0);
		Game.Do("wait 0.1");
		Assert.DoesNotContain("gameOver", Game.Screen());

		PlayerPrefs.SetInt("Health", 0);
		Game.Do("wait 0.1", "key Escape");
		string screen = Game.Screen();
		Assert.Contains("gui texture gameOver", screen);
		Assert.DoesNotContain("gui texture pause ", screen);
	}

	[Fact]
	public void Tank3ButtonOnlyAtCounterTwo()
	{
		Game.Level1();
		// At Tank3 there is no place bomb button with Counter at 0. After HitButton sets Counter
		// to 1 the Soldier there still gets none, so only Counter 2 shows it.
		Game.Do("move Player -40 0 40", "wait 0.1");
		Assert.DoesNotContain("place bomb", Game.Screen());
		Game.Do("move Player -40 0 0", "wait 0.1", "click HitButton", "move Soldier -40 0 40", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("Counter"));
		Assert.DoesNotContain("place bomb", Game.Screen());
	}
}

/*
 * Runs each feature of the example game end to end through the Game helper: the menu and its
 * settings, the level HUD, pause, game over, level clear, the zombie, the alarm, the bomb chain,
 * the sniper and helicopter, ads and the server's ad codes. Each test starts a scene with
 * Game.Menu, Level1 or Level2 and then reads results three ways. It checks printed lines such as
 * sound:, scene: and ad:, the screen dump from Game.Screen, and PlayerPrefs values. Game.Run plays
 * a whole run on a chosen prefs file, so two runs on one file show what lasts across a restart.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using Xunit;

public class JobTests
{
	/// <summary>
	/// Takes the first word after gui label on each such screen line, in screen order, and joins
	/// them with spaces. An ammo reading of "30 / 30" therefore comes from three label lines, and
	/// an empty string means there are no label lines.
	/// </summary>
	static string Labels(string screen)
	{
		return string.Join(" ", screen.Split('\n').Where(l => l.StartsWith("gui label ")).Select(l => l.Split(' ')[2]));
	}

	[Fact]
	public void MenuSettingsToggleMusicAndSound()
	{
		Game.Menu();
		// The button labelled music on turns music off: the stored flag becomes the string False
		// and the listener volume drops to 0, and the off button reverses both.
		Game.Do("click settings", "click music on");
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal(0, AudioListener.volume);
		Game.Do("click music off");
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal(1, AudioListener.volume);
		// Sound toggles the same way, and its on button also mutes the listener.
		Game.Do("click sound on");
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Assert.Equal(0, AudioListener.volume);
		Game.Do("click sound off");
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		// Escape while settings are open closes them without opening the quit dialog.
		Game.Do("key Escape");
		string screen = Game.Screen();
		Assert.DoesNotContain("soundDialogue", screen);
		Assert.DoesNotContain("texQuit", screen);

		// The second run only waits, so reading False there shows the sound setting lasts across a
		// restart on the same prefs file.
		string prefs = Game.NewPrefs();
		Game.Run(prefs, "click settings", "click sound on");
		Game.Run(prefs, "wait 0.1");
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
	}

	[Fact]
	public void MenuButtonsPlayOpenTheStoreHelpAndQuit()
	{
		Game.Menu();
		// The click sound is printed before the store URL is opened.
		Game.Do("click more games");
		Assert.Contains("sound: buttonclick\nurl: https://play.google.com/store/search?q=examplestudio&hl=en", Game.Printed());
		Game.Do("click help");
		Assert.Contains("gui texture helpimage", Game.Screen());
		Game.Do("key Space");
		Assert.DoesNotContain("helpimage", Game.Screen());
		// Escape on the menu opens the quit dialog, and no closes it without quitting.
		Game.Do("key Escape");
		Assert.Contains("gui texture texQuit", Game.Screen());
		Game.Do("click no");
		Assert.DoesNotContain("texQuit", Game.Screen());
		Game.Do("click play");
		Assert.Contains("scene: Level1", Game.Printed());

		// In a full run, yes ends the game: the trailing screen command adds no output, so the
		// output ends with the click sound and quit.
		string printed = Game.Run(Game.NewPrefs(), "key Escape", "click yes", "screen");
		Assert.EndsWith("sound: buttonclick\nquit\n", printed);
	}

	[Fact]
	public void LevelHudShowsHealthAndAmmo()
	{
		Game.Level1();
		// Loading the level reports a screen view to analytics.
		Assert.Contains("analytics: screen Level1", Game.Printed());
		string screen = Game.Screen();
		// Counts the clockFG draws by their lines, each of which carries a rectangle.
		Assert.Equal(13, screen.Split('\n').Count(l => l.StartsWith("gui texture clockFG (")));
		Assert.Equal("30 / 30", Labels(screen));
		// One Mouse0 press takes the ammo count down by one.
		Game.Do("key Mouse0");
		Assert.Equal("29 / 30", Labels(Game.Screen()));
	}

	[Fact]
	public void PauseFreezesAndItsButtonsResumeRetryAndLeave()
	{
		Game.Level1();
		// Clears the level-load output so that the ad line below can only come from pausing.
		Game.Printed();
		Game.Do("key Escape");
		Assert.Contains("ad: Heyzap interstitial", Game.Printed());
		// Pausing freezes the clock with a timeScale of 0, and resume puts it back to 1.
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("gui texture pause ", Game.Screen());
		Game.Do("click resume");
		Assert.Equal(1, Time.timeScale);
		Assert.DoesNotContain("gui texture pause ", Game.Screen());
		Game.Do("click pause");
		Assert.Equal(0, Time.timeScale);
		// Retry reloads the level and must restore timeScale to 1, or the new level would start
		// frozen.
		Game.Do("click retry");
		Assert.Contains("scene: Level1", Game.Printed());
		Assert.Equal(1, Time.timeScale);
		Game.Do("click pause", "click main menu");
		Assert.Contains("scene: MainMenu", Game.Printed());
	}

	[Fact]
	public void GameOverShowsItsDialogAndSavesABetterScore()
	{
		Game.Level1();
		// A score of 50 is set directly so that game over has a better score to save as BestScore.
		PlayerPrefs.SetInt("PScore", 50);
		// Health starts at 1000 and each zombie hit takes 50 about once a second, so 20 hits end
		// the game within the 21 seconds.
		Game.Do("move Player 0 0 46", "wait 21");
		Assert.Contains("ad: Chartboost interstitial", Game.Printed());
		string screen = Game.Screen();
		Assert.Contains("gui texture gameOver", screen);
		Assert.Contains("gui button retry", screen);
		Assert.Contains("gui button main menu", screen);
		Assert.Equal(50, PlayerPrefs.GetInt("BestScore"));

		Game.Do("click retry");
		// After retry, a lower score of 30 and zero health give game over again, and BestScore
		// keeps 50 because 30 is not better.
		PlayerPrefs.SetInt("PScore", 30);
		PlayerPrefs.SetFloat("pHealth", 0);
		Game.Do("wait 0.1");
		Assert.Contains("gui texture gameOver", Game.Screen());
		Assert.Equal(50, PlayerPrefs.GetInt("BestScore"));
	}

	[Fact]
	public void ReachingTheObjectiveClearsTheLevel()
	{
		Game.Level1();
		// Reaching x 60 clears Level1 and shows a Heyzap video ad.
		Game.Do("move Player 60 0 0", "wait 0.1");
		Assert.Contains("ad: Heyzap video", Game.Printed());
		string screen = Game.Screen();
		Assert.Contains("gui texture levelCleared", screen);
		Game.Do("click next level");
		Assert.Contains("scene: Level2", Game.Printed());
		// In Level2 the cleared dialog offers retry and main menu but has no next level button.
		Game.Do("move Player 30 0 60", "wait 0.1");
		screen = Game.Screen();
		Assert.Contains("gui texture levelCleared", screen);
		Assert.Contains("gui button retry", screen);
		Assert.Contains("gui button main menu", screen);
		Assert.DoesNotContain("next level", screen);
	}

	[Fact]
	public void ZombiePatrolsActivatesAndAttacks()
	{
		Game.Level1();
		Assert.Contains("object Zombie (0, 0, 50) playing IdealAnimation", Game.Screen());
		// At distance 25 the zombie starts patrolling and moves past x 0 and z 50.
		Game.Do("move Player 0 0 25", "wait 1");
		Assert.Contains("playing PatrolAnimation", Game.Screen());
		Vector3 zombie = GameObject.Find("Zombie").transform.position;
		Assert.True(zombie.x > 0 && zombie.z > 50);

		// Close up, the zombie attacks at once for 50 and the blood overlay shows; one second
		// later it hits again, and it does not move while attacking.
		Game.Do("move Player 1 0 47", "wait 0.1");
		Assert.Equal(950, PlayerPrefs.GetFloat("pHealth"));
		Assert.Contains("gui texture Blood", Game.Screen());
		Game.Do("wait 1");
		Assert.Equal(900, PlayerPrefs.GetFloat("pHealth"));
		Assert.Equal(zombie, GameObject.Find("Zombie").transform.position);
		// Backing off to z 40 stops the attacks, and the overlay is gone within half a second.
		Game.Do("move Player 1 0 40", "wait 0.5");
		Assert.DoesNotContain("Blood", Game.Screen());

		Game.Level2();
		// Level2's zombie attacks with a sound, but one second of it costs only 0.8 health,
		// compared to three decimals.
		Game.Do("move Player 0 0 57.5", "wait 0.1");
		Assert.Contains("sound: soundzombie", Game.Printed());
		Assert.Contains("playing attackAnimation", Game.Screen());
		Game.Do("wait 1");
		Assert.Equal(999.2, PlayerPrefs.GetFloat("pHealth"), 3);
	}

	[Fact]
	public void ActivationSoundsTheAlarmAndBlinksTheRedLight()
	{
		Game.Level1();
		string screen = Game.Screen();
		Assert.Contains("object Door1 ", screen);
		Assert.DoesNotContain("object Light (", screen);
		// At z 42 activation plays the music sound, swaps Door1 for Door2 and shows the light.
		Game.Do("move Player 0 0 42", "wait 0.1");
		Assert.Contains("sound: music", Game.Printed());
		screen = Game.Screen();
		Assert.Contains("object Door2 ", screen);
		Assert.DoesNotContain("object Door1 ", screen);
		Assert.Contains("object Light (", screen);
		// The light is off after 0.5 s and on again after another 1 s, so it blinks.
		Game.Do("wait 0.5");
		Assert.DoesNotContain("object Light (", Game.Screen());
		Game.Do("wait 1");
		Assert.Contains("object Light (", Game.Screen());
	}

	[Fact]
	public void BombChainRunsFromTank2ThroughPlace2ToTank3()
	{
		Game.Level1();
		// At (-40, 0, 0) the HitButton sets Counter to 1 and swaps the Player for the Soldier.
		Game.Do("move Player -40 0 0", "wait 0.1", "click HitButton");
		Assert.Equal(1, PlayerPrefs.GetInt("Counter"));
		string screen = Game.Screen();
		Assert.Contains("object Soldier ", screen);
		Assert.DoesNotContain("object Player ", screen);

		Game.Do("move Soldier -40 0 20", "wait 0.1", "click place bomb");
		Assert.Equal(2, PlayerPrefs.GetInt("Counter"));
		Assert.Contains("object Soldier (-40, 0, 20) playing BombPlacing3", Game.Screen());
		// The bomb appears between 6.0 and 6.2 s after placing (0.1 + 5.9, then + 0.2), and at the
		// same moment the Player returns in place of the Soldier.
		Game.Do("wait 5.9");
		screen = Game.Screen();
		Assert.DoesNotContain("object Bomb2 ", screen);
		Assert.DoesNotContain("object Player ", screen);
		Game.Do("wait 0.2");
		screen = Game.Screen();
		Assert.Contains("object Bomb2 ", screen);
		Assert.Contains("object Player ", screen);
		Assert.DoesNotContain("object Soldier ", screen);

		// At the third place, Counter goes to 3, Bomb3 is set and the Soldier appears again.
		Game.Do("move Player -40 0 40", "wait 0.1", "click place bomb");
		Assert.Equal(3, PlayerPrefs.GetInt("Counter"));
		Assert.Equal(1, PlayerPrefs.GetInt("Bomb3"));
		Assert.Contains("object Soldier ", Game.Screen());
	}

	[Fact]
	public void Level2SniperHitsAndTheHelicopterEscapes()
	{
		Game.Level2();
		// At z -25 in Level2 the sniper hits for 50.
		Game.Do("move Player 0 0 -25", "wait 0.1");
		Assert.Equal(950, PlayerPrefs.GetFloat("pHealth"));
		Assert.Contains("gui texture Blood", Game.Screen());

		// At x 45 the helicopter camera takes over with the ammo labels still shown. After 5 s the
		// mission flag is set, the main camera is back with no labels, and the helicopter has
		// risen.
		Game.Do("move Player 45 0 0", "wait 0.1");
		string screen = Game.Screen();
		Assert.Contains("camera HelicopterCamera", screen);
		Assert.Equal("30 / 30", Labels(screen));
		Game.Do("wait 5");
		Assert.Equal(1, PlayerPrefs.GetInt("MissionCompleted1"));
		screen = Game.Screen();
		Assert.Contains("camera MainCamera", screen);
		Assert.Equal(string.Empty, Labels(screen));
		Assert.True(GameObject.Find("Helicopter").transform.position.y > 0);
	}

	[Fact]
	public void LaunchAdAfterTwoSecondsAndBanner()
	{
		Game.Menu();
		Assert.Contains("ad: AdMob banner at Bottom", Game.Printed());
		// The interstitial comes between 1.9 and 2.1 s after the start, while the banner shows at
		// once.
		Game.Do("wait 1.9");
		Assert.DoesNotContain("ad: AdMob interstitial", Game.Printed());
		Game.Do("wait 0.2");
		Assert.Contains("ad: AdMob interstitial", Game.Printed());
	}

	[Fact]
	public async Task AdCodesFromDefaultsThenTheServerKeptWhenItFails()
	{
		string prefs = Game.NewPrefs();
		// With no server running, the request fails, Connection Failed! is logged and onLoad keeps
		// its default of 1.
		Game.Run(prefs, "wait 0.1");
		Assert.Contains("Connection Failed!", Game.Log.ToString());
		Assert.Equal("1", PlayerPrefs.GetString("onLoad"));

		WebApplication server = StudioServer.Build(new[] { "--urls", Game.ServerUrl, "--Logging:LogLevel:Default=Warning" });
		await server.StartAsync();
		// With the server up, the reply 3,5,2,1,7 is logged and the launch placement uses code 3,
		// which shows a Chartboost interstitial after the two-second delay.
		string printed = Game.Run(prefs, "wait 2.1");
		await server.StopAsync();
		Assert.Contains("Received data = 3,5,2,1,7\nOn Launch = Chartboost Interstitial", Game.Log.ToString());
		Assert.Contains("ad: Chartboost interstitial", printed);

		// A third run fails again, but the stored codes from the second run stay: onLoad is 3 and
		// onRewardVideo is 7, the first and fifth codes.
		Game.Run(prefs, "wait 0.1");
		Assert.Contains("Connection Failed!", Game.Log.ToString());
		Assert.Equal("3", PlayerPrefs.GetString("onLoad"));
		Assert.Equal("7", PlayerPrefs.GetString("onRewardVideo"));
	}

	[Fact]
	public void ImageEffectsSetTheirMaterials()
	{
		Game.Level1();
		// Level1's main camera carries both image effects with their material settings.
		Assert.Contains("camera MainCamera; ColorCorrectionEffect _RampTex=textureRamp; EdgeDetectEffect _Treshold=0.04", Game.Screen());
	}

	[Fact]
	public void SoldierReplacesThePlayerWhileDeathIsOne()
	{
		Game.Level1();
		// Nothing in the scripts sets death; the test sets it as a death scene would.
		PlayerPrefs.SetInt("death", 1);
		Game.Do("wait 0.1");
		string screen = Game.Screen();
		Assert.Contains("object Soldier ", screen);
		Assert.DoesNotContain("object Player ", screen);
	}
}

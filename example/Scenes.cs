// The example: builds the game's three scenes in code, with the scripts' inspector values, as the
// editor's scene files would, and starts the console player at the main menu. Textures and clips
// are blank placeholders named after their field.
using System;
using GoogleMobileAds.Api;
using UnityEngine;

public static class Scenes
{
	static void Main()
	{
		Register();
		// Scene 1 is the index Register gives MainMenu, so play starts at the menu.
		Player.Run(Console.In, "PlayerPrefs.json", 1);
	}

	public static void Register()
	{
		Player.AddScene(1, "MainMenu", MainMenuScene);
		Player.AddScene(2, "Level1", Level1);
		Player.AddScene(3, "Level2", Level2);
	}

	static void MainMenuScene()
	{
		new GameObject("MainCamera").AddComponent<Camera>();
		var menu = new GameObject("Menu");
		menu.AddComponent<AudioSource>();
		MainMenu mainMenu = menu.AddComponent<MainMenu>();
		mainMenu.buttonclick = Clip("buttonclick");
		mainMenu.BG = Tex("BG");
		mainMenu.name = Tex("name");
		mainMenu.soundDialogue = Tex("soundDialogue");
		mainMenu.PlayButtonTexture = Tex("PlayButtonTexture");
		mainMenu.helpimage = Tex("helpimage");
		mainMenu.texQuit = Tex("texQuit");
		mainMenu.play = new GUIStyle();
		// Each name is what a "click" command matches, and each index is the customStyles slot it
		// fills. Skin holds 27 slots, 0 to 26.
		mainMenu.guiSkin = Skin((1, "play"), (4, "more games"), (7, "help"), (8, "settings"), (9, "music on"), (10, "music off"),
			(11, "sound on"), (12, "sound off"), (13, "yes"), (14, "no"));

		var ads = new GameObject("Ads");
		InitializeSDK sdk = ads.AddComponent<InitializeSDK>();
		sdk.HeyzapID = "heyzap-publisher";
		sdk.AdmobInter = "admob-interstitial";
		sdk.AdmobBanner = "admob-banner";
		sdk.UnityID = "unity-game";
		AdCallerScript caller = ads.AddComponent<AdCallerScript>();
		caller.launchAd = true;
		caller.displayBanner = true;
		caller.intendedAdPosition = AdPosition.Bottom;
		ads.AddComponent<GoogleAnalyticsV3>();

		var db = new GameObject("DB");
		DB codes = db.AddComponent<DB>();
		// These placement codes stand until a server reply replaces them. The tests bear out 1 as
		// the AdMob interstitial at launch, 2 the Heyzap interstitial on pause, 3 the Chartboost
		// interstitial at game over and 4 the Heyzap video at level clear.
		codes.DefaultLoad = 1;
		codes.DefaultPause = 2;
		codes.DefaultGameOver = 3;
		codes.DefaultLevelClear = 4;
		codes.DefaultReward = 6;
		dataFetchScript fetch = db.AddComponent<dataFetchScript>();
		// The account also names the store search behind "more games" and the server's gamedata
		// path, as the tests expect.
		fetch.Account = "examplestudio";
		fetch.gameAbbrev = "zs";
	}

	// The player starts at the origin. North of it the zombie idles, 30 or more away, on its
	// patrol toward the route point; west are the three tank zones; east is the objective.
	static void Level1()
	{
		GameObject player = Level(out GameObject objective);
		objective.transform.position = new Vector3(60, 0, 0);
		// CodeActivation comes first, so that it measures before the patrol moves the zombie.
		GameObject zombie = Obj("Zombie", new Vector3(0, 0, 50));
		CodeActivation activation = zombie.AddComponent<CodeActivation>();
		activation.patrolScript = Zombie(zombie, player, new Vector3(30, 0, 80), objective);
		StaticEnemyAI attack = zombie.AddComponent<StaticEnemyAI>();
		// Starts disabled and is handed to CodeActivation as AIscript. Once it is on, the tests
		// expect 50 health lost at once and 50 more each second, and the zombie no longer moves.
		attack.enabled = false;
		attack.player = player.transform;
		activation.AIscript = attack;
		activation.enemy = zombie.transform;
		activation.player = player.transform;
		activation.music = Clip("music");

		GameObject door1 = Obj("Door1", new Vector3(5, 0, 45));
		// Door1 and Door2 share one spot, with Door2 hidden. On activation the tests see Door2 in
		// place of Door1.
		GameObject door2 = Obj("Door2", new Vector3(5, 0, 45));
		door2.SetActive(false);
		GameObject alarmObject = Obj("Alarm", new Vector3(5, 0, 45));
		alarmObject.AddComponent<AudioSource>();
		Alarm alarm = alarmObject.AddComponent<Alarm>();
		alarm.music = Clip("music");
		alarm.door1 = door1;
		alarm.door2 = door2;
		RedLight redLight = Obj("RedLight", new Vector3(-5, 3, 45)).AddComponent<RedLight>();
		// The tests expect Light hidden until activation. It then goes off after 0.5 s and comes
		// back a second later.
		redLight.light = Obj("Light", new Vector3(-5, 3, 45));
		redLight.light1 = Obj("Light1", new Vector3(5, 3, 45));

		GameObject mainCamera = Obj("MainCamera", new Vector3(0, 2, -5));
		Camera camera = mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<ColorCorrectionEffect>().textureRamp = Tex("textureRamp");
		mainCamera.AddComponent<EdgeDetectEffect>();

		GameObject soldier = Obj("Soldier", new Vector3(-40, 0, -5));
		soldier.tag = "Player1";
		soldier.AddComponent<Collider>();
		soldier.AddComponent<Animation>();
		Camera playerCamera = soldier.AddComponent<Camera>();
		playerCamera.enabled = false;
		// One Bomb2 serves both NewBombPlacing and Place2. The test sees it appear between 5.9 and
		// 6.1 s after placing, with the player back and the soldier gone.
		GameObject placedBomb = Obj("Bomb2", new Vector3(-40, 0, 20));
		NewBombPlacing placing = soldier.AddComponent<NewBombPlacing>();
		placing.soldier = soldier;
		placing.player = player;
		placing.bomb2 = placedBomb;
		placing.mainCamera = camera;
		placing.playerCamera = playerCamera;
		Positioning positioning = soldier.AddComponent<Positioning>();
		positioning.soldier = soldier.transform;
		positioning.player = player.transform;
		// On an object that stays active, so that it can bring the soldier back.
		SoldierActive soldierActive = GameObject.Find("GameController").AddComponent<SoldierActive>();
		soldierActive.player = player;
		soldierActive.soldier = soldier;

		GUISkin bombSkin = Skin((24, "place bomb"));
		// The three zones sit 20 apart on x = -40 with radius 3, so standing in one never reaches
		// another. The tests step Counter to 1 at Tank2, 2 at Place2 and 3 at Tank3, and Tank3
		// shows no button before 2.
		Tank2 tank2 = Obj("Tank2", new Vector3(-40, 0, 0)).AddComponent<Tank2>();
		tank2.gameObject.AddComponent<Collider>().radius = 3;
		tank2.soldier = soldier;
		tank2.player = player;
		tank2.bomb2 = Obj("Bomb1", new Vector3(-40, 0, 0));
		tank2.HitButton = Tex("HitButton");
		Place2 place2 = Obj("Place2", new Vector3(-40, 0, 20)).AddComponent<Place2>();
		place2.gameObject.AddComponent<Collider>().radius = 3;
		place2.soldier = soldier;
		place2.player = player;
		place2.bomb2 = placedBomb;
		place2.gui = bombSkin;
		Tank3 tank3 = Obj("Tank3", new Vector3(-40, 0, 40)).AddComponent<Tank3>();
		tank3.gameObject.AddComponent<Collider>().radius = 3;
		tank3.soldier = soldier;
		tank3.player = player;
		tank3.bomb2 = Obj("Bomb3", new Vector3(-40, 0, 40));
		tank3.gui = bombSkin;
	}

	// The player starts at the origin: the sniper is south, the helicopter and its zone east, the
	// zombie and its objective north.
	static void Level2()
	{
		GameObject player = Level(out GameObject objective);
		objective.transform.position = new Vector3(30, 0, 60);
		// The tests find this zombie attacking at 2.5 away and still patrolling at exactly 3.
		Zombie(Obj("Zombie", new Vector3(0, 0, 60)), player, new Vector3(-30, 0, 90), objective);

		GameObject mainCamera = Obj("MainCamera", new Vector3(0, 2, -5));
		GameObject helicopter = Obj("Helicopter", new Vector3(50, 0, 0));
		Apache apache = helicopter.AddComponent<Apache>();
		apache.camera = Obj("HelicopterCamera", new Vector3(50, 5, -10)).AddComponent<Camera>();
		apache.mainCamera = mainCamera.AddComponent<Camera>();
		apache.player = player;
		// The helipad is 5 short of the helicopter. Entering it switches to the helicopter camera,
		// and 5 s later the tests see MissionCompleted1 set to 1.
		GameObject helipad = Obj("Helipad", new Vector3(45, 0, 0));
		helipad.AddComponent<Collider>().radius = 3;
		helipad.AddComponent<Trigger>();

		// From (0, 0, -25) the sniper is about 36.4 away (35 south, 10 up), and the test sees it
		// hit for 50.
		Obj("Sniper", new Vector3(0, 10, -60)).AddComponent<SniperEnemyAI>().player = player.transform;
	}

	// What both levels hold: the controller with the HUD and dialogs, the player, the terrain,
	// the ads, and the objective that the zombie measures.
	static GameObject Level(out GameObject objective)
	{
		GameObject player = Obj("Player", new Vector3(0, 0, 0));
		player.tag = "Player1";
		player.AddComponent<Collider>();
		player.AddComponent<GunJS>();

		GameObject controllerObject = Obj("GameController", new Vector3(0, 0, 0));
		controllerObject.AddComponent<AudioSource>();
		GameController controller = controllerObject.AddComponent<GameController>();
		controller.music = Clip("music");
		controller.clockBG = Tex("clockBG");
		controller.clockFG = Tex("clockFG");
		controller.clockFG1 = Tex("clockFG1");
		controller.clockFG2 = Tex("clockFG2");
		controller.texBG = Tex("texBG");
		controller.pause = Tex("pause");
		controller.gameOver = Tex("gameOver");
		controller.Blood = Tex("Blood");
		controller.ammo = Tex("ammo");
		controller.levelCleared = Tex("levelCleared");
		controller.caution = Tex("caution");
		controller.playerdeactivate = player;
		controller.Disable_Control = Obj("Controls", new Vector3(0, 0, 0));
		// Slot 26, next level, is the last of Skin's 27 slots. Level2 draws no next level button.
		controller.guiSkin = Skin((0, "HUD text"), (11, "pause"), (12, "retry"), (13, "resume"), (14, "main menu"), (26, "next level"));

		Obj("Terrain", new Vector3(0, 0, 0)).AddComponent<Terrain>();
		GameObject ads = Obj("Ads", new Vector3(0, 0, 0));
		ads.AddComponent<AdCallerScript>();
		ads.AddComponent<GoogleAnalyticsV3>();
		objective = Obj("Objective", new Vector3(0, 0, 0));
		return player;
	}

	static PatrolingEnemy Zombie(GameObject zombie, GameObject player, Vector3 route, GameObject objective)
	{
		zombie.AddComponent<AudioSource>();
		zombie.AddComponent<Animation>();
		PatrolingEnemy patrol = zombie.AddComponent<PatrolingEnemy>();
		patrol.targetdeactivate = objective;
		patrol.targetdistance = objective.transform;
		patrol.player1 = player.transform;
		patrol.player = player;
		patrol.zombiedog = zombie.transform;
		// A one-point route. In Level1 the tests see the zombie head toward (30, 0, 80), with x
		// and z both growing.
		patrol.target = new[] { Obj("Route", route).transform };
		patrol.soundzombie = Clip("soundzombie");
		patrol.moveSpeed = 2;
		patrol.rotationSpeed = 3;
		patrol.runningSpeedFactor = 1;
		patrol.PatrolAnimation = new[] { Anim("PatrolAnimation") };
		patrol.attackAnimation = new[] { Anim("attackAnimation") };
		patrol.IdealAnimation = new[] { Anim("IdealAnimation") };
		patrol.HitAnimation = new[] { Anim("HitAnimation") };
		patrol.bloodtexture = Tex("bloodtexture");
		return patrol;
	}

	static GameObject Obj(string name, Vector3 position)
	{
		var o = new GameObject(name);
		o.transform.position = position;
		return o;
	}

	/// <summary>
	/// Placeholders are named after their field, and that name is what the screen shows, as in "gui
	/// texture helpimage".
	/// </summary>
	static Texture Tex(string name)
	{
		return new Texture { name = name };
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	static AnimationClip Anim(string name)
	{
		return new AnimationClip { name = name };
	}

	static GUISkin Skin(params (int index, string name)[] styles)
	{
		// All 27 slots get a blank style, so none is null. An index of 27 or more throws
		// IndexOutOfRangeException.
		var skin = new GUISkin { customStyles = new GUIStyle[27] };
		for (int i = 0; i < skin.customStyles.Length; i++)
			skin.customStyles[i] = new GUIStyle();
		foreach (var style in styles)
			skin.customStyles[style.index].name = style.name;
		return skin;
	}
}

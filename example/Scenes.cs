using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds each scene that the scripts load, as Unity would from the scene files: the objects, names,
/// tags, colliders and public fields the scripts look up, and the prefabs they instantiate. Art is a
/// named blank Sprite. Screen objects sit at their screen point (x, y) before cameras at z -10; the
/// level's world lies below the screen, at y -200.
/// </summary>
public static class Scenes
{
	public static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>
	{
		{ "GameLoad", GameLoad }, { "MainMenu", MainMenu }, { "SelectLevel", SelectLevel },
		{ "Scene1", Level }, { "Scene2", Level }, { "Scene3", Level },
		{ "Stats", MainCamera }, { "StoreGuns", MainCamera }, { "Environment1", MainCamera },
		{ "LevelsSelction", LevelsSelction },
	};

	/// <summary>The enemy's bullet: no script of the game instantiates it yet.</summary>
	public static GameObject EnemyBullet;

	static readonly List<GameObject> made = new List<GameObject>();

	// Objects are made inactive, so that each script's fields are set before its Awake, as Unity
	// loads them; the scene's active ones are switched on, in the order made, once it is built.
	public static void Build(string scene)
	{
		Builders[scene]();
		foreach (GameObject go in made) go.SetActive(true);
		made.Clear();
	}

	static GameObject Obj(string name, float x, float y, float z = 0, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		if (parent != null) go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, z);
		if (active) made.Add(go);
		return go;
	}

	/// <summary>A tappable object, tagged with its name.</summary>
	static GameObject Button(string name, float x, float y, Transform parent = null, bool active = true)
	{
		GameObject go = Obj(name, x, y, 0, parent, active);
		go.tag = name;
		go.transform.localScale = new Vector3(60, 40, 1);
		go.AddComponent<Collider>();
		return go;
	}

	static TextMesh Text(string name, float x, float y, Transform parent = null, bool active = true)
	{
		return Obj(name, x, y, 0, parent, active).AddComponent<TextMesh>();
	}

	static Camera MakeCamera(string name, string tag)
	{
		GameObject go = Obj(name, 480, 320, -10);
		go.tag = tag;
		return go.AddComponent<Camera>();
	}

	static void MainCamera()
	{
		MakeCamera("Main Camera", "MainCamera");
	}

	static Sprite Art(string name)
	{
		return new Sprite { name = name };
	}

	static void GameLoad()
	{
		Obj("GameLoad", 0, 0).AddComponent<GameLoadController>();
	}

	static void MainMenu()
	{
		MainCamera();
		Camera hud = MakeCamera("HUDCamera", "Untagged");
		GameObject background = Obj("Background", 480, 320, 5);
		background.AddComponent<SpriteRenderer>();
		background.AddComponent<MainMenuBgScript>();
		GameObject rateUs = Obj("RateUsPopup", 480, 320, 0, null, false);
		Button("YesButton", 400, 300, rateUs.transform);
		Button("NoButton", 560, 300, rateUs.transform);
		GameObject removeAds = Button("RemoveAds", 880, 580);
		string[] buttons = { "RateUs", "NextButton", "StatsButton", "StoreButton", "SettingsButton", "MoreApps" };
		for (int i = 0; i < buttons.Length; i++) Button(buttons[i], 80 + 140 * i, 80);
		Obj("BottomMenu", 480, 0).AddComponent<BottomMenu>();

		GameObject menu = Obj("MainMenu", 0, 0);
		MainMenuScript script = menu.AddComponent<MainMenuScript>();
		script.background = background;
		script.backgroundSprites = new[] { Art("menu_bg1"), Art("menu_bg2"), Art("menu_bg3") };
		script.rateUs = rateUs;
		script.settingsPopup = Obj("SettingsPopup", -30, 320);
		script.removeAdsButton = removeAds;
		script.hudCamera = hud;
		script.loading = Obj("Loading", 480, 320, 0, null, false);
		menu.AddComponent<RemoveAdsScript>().removeAdsButton = removeAds;
	}

	// The old level picker: nothing in the game loads it.
	static void LevelsSelction()
	{
		MainCamera();
		for (int i = 1; i <= 3; i++) Button("Level" + i, 120 + 180 * i, 320);
		Obj("LevelsSelction", 0, 0).AddComponent<LevelsSelction>();
	}

	static void SelectLevel()
	{
		MainCamera();
		Obj("EventBroadcaster", 0, 0).AddComponent<EventBroadcaster>();
		GameObject background = Obj("LevelsBackground", 0, 0, 5);
		background.AddComponent<LevelsBackgroundSmoothMovement>();
		GameObject[] locks = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			float x = 120 + 160 * (i % 5), y = 420 - 160 * (i / 5);
			GameObject icon = Obj("Level" + (i + 1) + "Base", x, y, 1, background.transform);
			icon.AddComponent<LevelIconAnimation>();
			Button("Level" + (i + 1), x, y, icon.transform);
			locks[i] = Obj("Lock" + (i + 1), x, y, -1, icon.transform);
		}
		LevelsScript levels = Obj("LevelsScript", 0, 0).AddComponent<LevelsScript>();
		levels.levelLockIcons = locks;
		levels.loading = Obj("Loading", 480, 320, 0, null, false);
		levels.intro1bg = Obj("Intro1", 480, 150, 0, null, false);
		levels.intro2bg = Obj("Intro2", 480, 150, 0, null, false);
		levels.intro3bg = Obj("Intro3", 480, 150, 0, null, false);
		levels.introText = Text("IntroText", 480, 100, null, false);
		levels.nextButton = Button("NextButton", 880, 60, null, false);
		Button("HomeButton", 60, 600);
	}

	static void Level()
	{
		Obj("EventBroadcaster", 0, 0).AddComponent<EventBroadcaster>();
		GameObject spawner = Obj("Spawner", 0, -200, 0);
		GameObject player = Obj("First Person Controller", 0, -200, 0);
		GameObject catridgePosition = Obj("CatridgePosition", 0.5f, -201, 1);
		Obj("WantedBig", 100, 600).AddComponent<SpriteRenderer>().sprite = Art("wanted_big");

		GameObject[] guns = new GameObject[3];
		GunFiringHandler[] handlers = new GunFiringHandler[3];
		for (int i = 0; i < 3; i++)
		{
			guns[i] = Obj("Gun" + (i + 1), 0, -201, 1);
			guns[i].tag = "Gun" + (i + 1);
			handlers[i] = guns[i].AddComponent<GunFiringHandler>();
			handlers[i].muzzlePosition = Obj("Muzzle", 0, -201, 2, guns[i].transform).transform;
			guns[i].AddComponent<GunSway>();
			guns[i].AddComponent<Animation>();
		}

		GameObject controller = Obj("GameController", 0, 0);
		GameController game = controller.AddComponent<GameController>();
		game.guns = guns;
		game.airstrikeCounterText = Text("AirstrikeCount", 80, 40);
		game.healthkitCounterText = Text("HealthkitCount", 160, 40);
		game.onScreenBlood = Obj("OnScreenBlood", 480, 320, 0, null, false);
		game.wanted = Obj("Wanted", 860, 600);
		game.wanted.AddComponent<SpriteRenderer>();
		GunFireScript fire = controller.AddComponent<GunFireScript>();
		fire.spawner = spawner;

		GameObject bullets = Obj("BulletsCount", 880, 40);
		BulletsCountTextScript count = bullets.AddComponent<BulletsCountTextScript>();
		count.bulletsCountContainer = bullets;
		count.bulletCountText = Text("BulletCountText", 880, 40, bullets.transform);
		count.reloadTextAnimation = Obj("ReloadText", 880, 90, 0, bullets.transform, false);
		Obj("EnemiesCounter", 480, 600).AddComponent<EnemiesCounterScript>().enemyCounterText = Text("EnemyCounterText", 480, 600);
		GameTimeScript time = Obj("GameTime", 700, 600).AddComponent<GameTimeScript>();
		time.timerContainer = Obj("TimerContainer", 700, 600, 0, null, false);
		time.timeText = Text("TimeText", 700, 600, time.timerContainer.transform);
		Obj("HealthBarController", 240, 600).AddComponent<HealthBarController>().healthBar = Obj("HealthBar", 240, 600);
		Obj("Crosshair", 480, 320).AddComponent<Crosshair>();

		HudLayerManager hud = Obj("HudLayer", 0, 0).AddComponent<HudLayerManager>();
		hud.hudLayer_UI = Obj("HUD", 480, 320, 0, null, false);
		hud.missionDescription_UI = Obj("MissionDescription", 480, 320);
		hud.hudCamera = MakeCamera("HUDCamera", "Untagged");
		LoadingMission loading = Obj("LoadingMission", 0, 0).AddComponent<LoadingMission>();
		loading.loading = Obj("Loading", 480, 320, 0, null, false);
		loading.startMissionButton = Obj("StartMission", 480, 200);
		GameObject canvas = Obj("Canvas", 0, 0);
		canvas.AddComponent<CanvasScript>();
		canvas.AddComponent<CanvasHandler>().levelDescriptionPopup = Obj("LevelDescription", 480, 400);

		PopUpsManager popups = Obj("PopUps", 0, 0).AddComponent<PopUpsManager>();
		popups.gameOverPopup = Popup("GameOverPopup", "HomeButton", "ContinueButton");
		popups.gamePausedPopup = Popup("PausedPopup", "ResumeButton", "HomeButton");
		popups.levelCompletedPopup = Popup("LevelCompletedPopup", "ContinueButton", "HomeButton");

		LevelEnvironmentManager environments = Obj("Environments", 0, 0).AddComponent<LevelEnvironmentManager>();
		environments.enviroment1 = Obj("Environment1", 0, -200, 50, null, false);
		environments.enviroment2 = Obj("Environment2", 0, -200, 50, null, false);
		environments.enviroment3 = Obj("Environment3", 0, -200, 50, null, false);

		GameObject positions = Obj("AirStrikePositions", 0, -200, 40);
		for (int i = 1; i <= 3; i++) Obj("AirStrikePosition" + i, -10 + 10 * (i - 1), -200, 40, positions.transform);

		GameObject wall = Obj("Wall", 0, -200, 20);
		wall.transform.localScale = new Vector3(10, 10, 1);
		wall.AddComponent<Collider>();
		Character("Enemy", -15, player);
		Character("Civilian", 15, Obj("CivilianTarget", 15, -200, 40));

		GameObject zombie = Obj("Zombie", 0, -200, 60);
		zombie.AddComponent<NavMeshAgent>();
		zombie.AddComponent<ZombieHandler>();
		zombie.AddComponent<NavMeshHandler>();
		Obj("Car", -100, -200, 100).AddComponent<CarMovementScript>().speed = 10;
		GameObject patrol = Obj("Patrol", 50, -200, 100);
		patrol.AddComponent<MoveEnemy>();
		patrol.AddComponent<NavMeshAgent>().speed = 0.5f;
		patrol.AddComponent<PlayerNavMeshHandler>().target = Obj("PatrolPoint", 50, -200, 80).transform;
		Obj("Sign", 30, -190, 80).AddComponent<LookAt>().target = player.transform;

		// Prefabs.
		fire.prefab_timer = Engine.Prefab("FireRateTimer");
		fire.prefab_timer.AddComponent<Timer>();
		fire.concreteDustParticle = Engine.Prefab("ConcreteDust");
		fire.pistolCatrigePrefab = Engine.Prefab("Cartridge");
		GameObject bullet = Engine.Prefab("Bullet");
		bullet.AddComponent<BulletHandler>();
		GameObject follow = Engine.Prefab("FollowBullet");
		BulletFollowHandler followHandler = follow.AddComponent<BulletFollowHandler>();
		followHandler.followCamera = Obj("FollowCamera", 0, 0, -1, follow.transform).AddComponent<Camera>();
		GameObject muzzle = Engine.Prefab("MuzzleFlash");
		foreach (GunFiringHandler handler in handlers)
		{
			handler.bulletPrefab = bullet;
			handler.cameraFollowBulletPrefab = follow;
			handler.muzzle = muzzle;
		}
		AirStrikeScript airStrike = Obj("AirStrike", 0, 0).AddComponent<AirStrikeScript>();
		airStrike.airstrikeCount = game.airstrikeCounterText;
		airStrike.blast_prefab = Engine.Prefab("Blast");
		airStrike.airStrikePositionsGameObject = positions;
		EnemyBullet = Engine.Prefab("EnemyBullet");
		EnemyBullet.AddComponent<EnemyBulletHandler>();
	}

	// A walking character: collider, rigidbody, animation, agent and the scripts that kill it.
	static void Character(string tag, float x, GameObject target)
	{
		GameObject go = Obj(tag, x, -200, 25);
		go.tag = tag;
		go.transform.localScale = new Vector3(1, 2, 1);
		go.AddComponent<Collider>();
		go.AddComponent<Rigidbody>();
		Obj(tag + "Head", x, -199, 25, go.transform).AddComponent<Rigidbody>();
		go.AddComponent<Animation>();
		go.AddComponent<NavMeshAgent>().speed = 0.5f;
		go.AddComponent<CharacterNavMeshHandler>().target = target;
		go.AddComponent<RagdollHandler>();
		go.AddComponent<KinematicBodiesHandler>();
		go.AddComponent<CharacterHandler>();
	}

	static GameObject Popup(string name, string button1, string button2)
	{
		GameObject popup = Obj(name, 480, 320, 0, null, false);
		PopupAnimationScript animation = popup.AddComponent<PopupAnimationScript>();
		animation.container = Obj("Container", 487.3f, 320, 0, popup.transform);
		animation.text = Obj("Text", 474.5f, 450, 0, popup.transform);
		animation.coinsText = Text("CoinsText", 480, 380, popup.transform);
		Button(button1, 400, 250, animation.container.transform);
		Button(button2, 560, 250, animation.container.transform);
		return popup;
	}
}

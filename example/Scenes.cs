// The engine's part of each scene: the objects that the scripts look up by name or tag or hold in
// public fields, placed so that each button can be clicked on its own and the chase can be played.
// Art and sound are blank placeholders.
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Engine.LoadScene runs each builder registered here between BeginDefer and EndDefer. Awake of
/// every script added while building is therefore held back until the whole scene exists. That is
/// why builders may call AddComponent first and fill the script's public fields afterwards.
/// </summary>
public static class Scenes
{
	// Scene objects that the HeroCar prefabs hold.
	static GameObject thiefCamera;

	public static void Install()
	{
		Engine.Scenes["Menu"] = Menu;
		Engine.Scenes["NewMenu"] = NewMenu;
		// The loading scene is a single object whose Loading script loads the next level.
		Engine.Scenes["loading"] = () => new GameObject("Loading").AddComponent<Loading>();
		Engine.Scenes["MainGame"] = MainGame;
		Engine.Scenes["LevelFail"] = LevelFail;
		for (int n = 0; n < 7; n++)
		{
			// The loop variable is copied for each lambda. A for loop shares one variable, so
			// without the copy every prefab would build car number 7.
			int carNumber = n;
			Resources.Register("HeroCar" + n, new Prefab(() => HeroCar(carNumber)));
		}
		// Registered under the resource path that scripts load it by.
		Resources.Register("Materials/bo_TITLE", new Material());
	}

	/// <summary>
	/// Names need not be unique, and a car gets four children named tyre. Commands.Find then
	/// reaches only the first active one of a shared name.
	/// </summary>
	static GameObject Go(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static GameObject Holder(string name, bool active = true)
	{
		GameObject go = Go(name);
		// An inactive holder hides everything parented to it, and no script below it wakes until
		// it is activated.
		go.SetActive(active);
		return go;
	}

	// A GUITexture at viewport position x, y with a pixel inset of w by h.
	static GUITexture Tex(string name, float x, float y, float w, float h, GameObject parent = null)
	{
		// The inset starts at 0, 0, so x and y place the lower-left corner rather than the centre.
		// On a 1280 by 720 screen, BTN_Play at 0.4, 0.15 with 256 by 96 spans pixels 512 to 768
		// across and 108 to 204 up, so "click BTN_Play" presses at 640, 156. A width or height of
		// 0 leaves an empty inset.
		GUITexture tex = Go(name, parent, x, y).AddComponent<GUITexture>();
		tex.pixelInset = new Rect(0, 0, w, h);
		return tex;
	}

	static GUIText Label(string name, float x, float y, GameObject parent = null)
	{
		return Go(name, parent, x, y).AddComponent<GUIText>();
	}

	static GameObject Sound(string name)
	{
		GameObject go = Go(name);
		go.AddComponent<AudioSource>();
		return go;
	}

	static BoxCollider Box(GameObject go, float x, float y, float z, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(x, y, z);
		box.isTrigger = trigger;
		return box;
	}

	static Transform[] Points(string name, params Vector3[] points)
	{
		Transform[] result = new Transform[points.Length];
		for (int i = 0; i < points.Length; i++)
			result[i] = Go(name + (i + 1), null, points[i].x, points[i].y, points[i].z).transform;
		return result;
	}

	static GameObject MainCamera(float x, float y, float z)
	{
		GameObject go = Go("Main Camera", null, x, y, z);
		// The MainCamera tag is what Camera.main looks for, and Commands.ScreenPoint projects 3D
		// objects through it.
		go.tag = "MainCamera";
		go.AddComponent<Camera>();
		return go;
	}

	static void Ads()
	{
		Go("OBMENOAdsManager").AddComponent<OBMENOAdsManager>();
	}

	// Blank art and sound for every clip and texture field the scripts hold.
	static void Placeholders(Component script)
	{
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// A field the builder has already set is kept, so Placeholders may be called before or
			// after filling.
			if (f.GetValue(script) != null) continue;
			// Only fields typed exactly AudioClip or Texture2D are filled; arrays of clips or
			// textures stay null.
			if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip());
			if (f.FieldType == typeof(Texture2D)) f.SetValue(script, new Texture2D());
		}
	}

	static void Menu()
	{
		Ads();
		// The menu script sits on the camera, which the camera positions cam3a and cam4a start
		// from.
		HighwayMenu menu = MainCamera(0, 2, -10).AddComponent<HighwayMenu>();
		Placeholders(menu);
		menu.MenuPage = Holder("MenuPage");
		Tex("TEX_MenuBG", 0, 0, 1280, 720, menu.MenuPage);
		Tex("TEX_Title", 0.25f, 0.6f, 640, 200, menu.MenuPage);
		Tex("BTN_Play", 0.4f, 0.15f, 256, 96, menu.MenuPage);
		Tex("BTN_MoreGame", 0.03f, 0.05f, 192, 64, menu.MenuPage);
		Tex("UpgradeTitle", 0.35f, 0.85f, 384, 80);
		Tex("availablemoney_gui", 0.02f, 0.86f, 256, 64);
		menu.AvailableMoney_txt = Label("AvailableMoney_txt", 0.05f, 0.93f);
		// A y of -1 or an x of ±2 puts an element off screen, so Commands' "show" does not list it
		// until a script moves it into view.
		Tex("costbox_gui", 0.3f, -1, 256, 64);
		menu.carCost_txt = Label("carCost_txt", 0.33f, 0.1f);
		Tex("prevarrow", -2, 0.45f, 96, 96);
		Tex("nextarrow", 2, 0.45f, 96, 96);
		Tex("buyCar_gui", 0.55f, -1, 192, 64);
		Tex("play_gui", 0.75f, -1, 192, 64);
		menu.cam3a = Go("cam3a", null, 0, 2, -10).transform;
		menu.cam4a = Go("cam4a", null, 0, 1.5f, -6).transform;
		menu.dummypos1 = Go("dummypos1", null, -12, 0, 0).transform;
		menu.dummypos2 = Go("dummypos2", null, 12, 0, 0).transform;
		menu.dummypos3 = Go("dummypos3").transform;
		// Seven menu cars, one per HeroCar prefab, each spun about Y by objectRotation.
		menu.PoliceCars = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			menu.PoliceCars[i] = Go("PoliceCar" + i);
			menu.PoliceCars[i].AddComponent<objectRotation>().Y_axsis = 1;
		}
		menu.singleShotSound = Sound("singleShotSound");
	}

	static void NewMenu()
	{
		GameObject cam = MainCamera(0, 2, -10);
		MenuPage page = cam.AddComponent<MenuPage>();
		OptionGui_page options = cam.AddComponent<OptionGui_page>();
		// UpgradeGui_page sets its static mee in Awake, which MenuPage reads.
		UpgradeGui_page upgrade = cam.AddComponent<UpgradeGui_page>();
		page.CamRef = Go("CamRef1", null, 0, 2, -10).transform;
		page.CamRef2 = Go("CamRef2", null, 5, 2, -8).transform;
		page.CamRef3 = Go("CamRef3", null, -5, 2, -8).transform;
		page.CamRef4 = Go("CamRef4").transform;
		page.CamRef5 = Go("CamRef5").transform;
		page.ParticleEffectt = Go("ParticleEffect");
		Go("hording", null, 0, 5, 10).AddComponent<MeshRenderer>().materials = new[] { new Material() };
		// Zero-size textures have no clickable area; their scripts only move or colour them.
		page.TapToCont = Tex("TapToCont", 0.35f, 0.1f, 0, 0);
		page.OptionsHolder = Holder("OptionsHolder");
		page.OptionsTitle = Tex("OptionsTitle", 0, 0, 0, 0, page.OptionsHolder);
		page.OptionsFooter = Tex("OptionsFooter", 0, 0, 0, 0, page.OptionsHolder);
		page.OptionsBoxx = Tex("OptionsBoxx", 0.03f, 0.2f, 0, 0, page.OptionsHolder);
		options.TiltGui = Tex("tilt_gui", 0.55f, 0.6f, 128, 96, page.OptionsHolder);
		options.WheelGui = Tex("wheel_gui", 0.67f, 0.6f, 128, 96, page.OptionsHolder);
		options.ArrowsGui = Tex("arrows_gui", 0.79f, 0.6f, 128, 96, page.OptionsHolder);
		options.RightHandGui = Tex("righthand_gui", 0.6f, 0.35f, 128, 96, page.OptionsHolder);
		options.LeftHandGui = Tex("lefthand_gui", 0.75f, 0.35f, 128, 96, page.OptionsHolder);
		options.ContinueGui = Tex("OptionsContinue", 0.82f, 0.02f, 192, 64, page.OptionsHolder);
		options.BackGui = Tex("OptionsBack", 0.02f, 0.02f, 192, 64, page.OptionsHolder);
		page.GamemodeHolder = Holder("GamemodeHolder");
		Tex("gamemode_board", 0.3f, 0.25f, 512, 320, page.GamemodeHolder);
		page.UpgradeHolder = Holder("UpgradeHolder");
		upgrade.UpgradePaintBoard = Tex("UpgradePaintBoard", 0.05f, 0.25f, 384, 320, page.UpgradeHolder);
		upgrade.UpgradeRimBoard = Tex("UpgradeRimBoard", 0.05f, 0.25f, 384, 320, page.UpgradeHolder);
		upgrade.UpgradeVinylBoard = Tex("UpgradeVinylBoard", 0.05f, 0.25f, 384, 320, page.UpgradeHolder);
		upgrade.ContinueGui = Tex("UpgradeContinue", 0.82f, 0.02f, 192, 64, page.UpgradeHolder);
		upgrade.BackGui = Tex("UpgradeBack", 0.02f, 0.02f, 192, 64, page.UpgradeHolder);
		// The store view starts hidden, unlike the other three holders.
		page.StoreHolder = Holder("StoreHolder", false);
	}

	static void LevelFail()
	{
		MainCamera(0, 0, -10).AddComponent<LevelFail>();
		// A solid box, not a trigger, under the object named play.
		Box(Go("play", null, 0, -1, 0), 3, 1, 0.5f, false);
	}

	// A police car: tagged Player on layer 8, its Y frozen, health bar 0.5 and a crash camera.
	static GameObject HeroCar(int number)
	{
		// The name is the one Unity gives an instantiated copy of the HeroCar prefab.
		GameObject car = Go("HeroCar" + number + "(Clone)");
		car.tag = "Player";
		car.layer = 8;
		// Turned 90 degrees about Y, so the car's forward is +x, the direction that road pieces
		// and traffic advance along.
		car.transform.rotation = Quaternion.Euler(0, 90, 0);
		car.AddComponent<AudioSource>();
		Box(car, 4.5f, 1.5f, 2, false);
		// Frozen in Y, so collisions cannot lift the car off the road plane.
		car.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY;
		carControlls control = car.AddComponent<carControlls>();
		Placeholders(control);
		// Top speed rises by 5 per car: car 0 gets 50, car 6 gets 80.
		control.highwayspeed = 50 + 5 * number;
		control.wheelFLTrans = Go("tyre", car);
		control.wheelFRTrans = Go("tyre", car);
		control.wheelRLTrans = Go("tyre", car);
		control.WheelRRTrans = Go("tyre", car);
		control.Carbody = Go("Carbody", car);
		control.HealthBar_go = Go("HealthBar", car, 0, 2, 0);
		control.HealthBar_go.transform.localScale = new Vector3(1, 1, 0.5f);
		control.EngineSmoke = Go("EngineSmoke", car);
		control.ScidMarks = Go("ScidMarks", car);
		control.boostereffect = Go("boostereffect", car);
		// The static field is read when the car is built, so a car built during MainGame gets the
		// thief camera made there. A car built before any MainGame gets null.
		control.thiefCamera = thiefCamera;
		control.CarCam_obj = Go("CarCam", car, -8, 3, 0);
		// The crash camera starts inactive, so its racecamera does not wake or update until a
		// script activates it.
		control.CarCam_obj.SetActive(false);
		control.CarCam_obj.AddComponent<Camera>();
		racecamera crashCamera = control.CarCam_obj.AddComponent<racecamera>();
		crashCamera.TargetObject = car;
		crashCamera.camImage = Tex("camImage", 0.8f, 0.8f, 160, 96, control.CarCam_obj);
		return car;
	}

	// A road piece with its PathChanger trigger and a pickup tagged tag.
	static GameObject RoadPiece(int number, float x, string pickup, out GameObject trigger)
	{
		GameObject piece = Go("Path" + number, null, x, 0, 0);
		// The trigger stands at the piece's own x, across the whole road (10 high, 20 wide), so
		// the car always passes through it.
		trigger = Go("PathTrigger" + number, piece, x, 0, 0);
		Box(trigger, 2, 10, 20, true);
		trigger.AddComponent<PathChanger>();
		// The pickup lies 60 ahead of the piece's start and is found by its tag.
		GameObject item = Go(pickup, piece, x + 60, 0, 0);
		item.tag = pickup;
		Box(item, 2, 2, 2, true);
		// Only coin pickups carry a script; boosters and timers rely on their tags alone.
		if (pickup == "Coinss") item.AddComponent<Coins>();
		return piece;
	}

	static void MainGame()
	{
		Ads();
		// Traffic overtake triggers (layer 10) and thief sensors (layer 11) pass through each
		// other.
		Physics.IgnoreLayerCollision(10, 11, true);
		foreach (string name in new[] { "Coinssound", "Skidobj", "crashpbj" })
			Sound(name);
		// Built before the HeroCar prefabs are instantiated, which read it through the static
		// field.
		thiefCamera = Go("thiefCamera", null, 100, 5, 8);
		thiefCamera.AddComponent<Camera>();
		wpobstacle thiefView = thiefCamera.AddComponent<wpobstacle>();
		thiefView.waypoints = Points("ThiefCamPath", new Vector3(105, 5, 8), new Vector3(125, 5, 8));
		thiefView.speed = 10;
		// The thief camera's path stays off until a script enables it.
		thiefView.enabled = false;

		// Driving controls, made before the camera so that they find theirs before it hides them.
		GameObject controls = Go("NewPlayareabtns");
		multitouch touch = controls.AddComponent<multitouch>();
		GameObject playArea = Go("PlayAreaButtons", controls);
		Tex("pausegui", 0.93f, 0.88f, 80, 80, playArea);
		Tex("booster_bar", 0.96f, 0.3f, 32, 128, playArea);
		Tex("booster", 0.45f, 0.5f, 128, 64, playArea);
		touch.GDrivee = Tex("GDrivee", 0, 0, 0, 0, playArea);
		touch.Gbrake = Tex("Gbrake", 0, 0, 0, 0, playArea);
		Tex("boosterrr", 0.77f, 0.03f, 160, 160, controls);
		GameObject arrows = Go("arrow_control", controls);
		touch.Left_arrow = Tex("Left_arrow", 0, 0, 0, 0, arrows);
		touch.Right_arrow = Tex("Right_arrow", 0, 0, 0, 0, arrows);
		steerworking wheel = Go("steerwheel").AddComponent<steerworking>();
		Placeholders(wheel);

		// Scenery, made before the camera, so that the camera's intro path is the wpobstacle that
		// camfollow resets at the first briefing.
		wpobstacle heli = Go("HELICOPTER", null, 30, 20, 10).AddComponent<wpobstacle>();
		heli.waypoints = Points("HeliPath", new Vector3(60, 20, 10), new Vector3(300, 20, 10));
		heli.speed = 20;
		heli.tagNamee = "Player";
		arjwayCheck sign = Go("arjway", null, 50, 0, 12).AddComponent<arjwayCheck>();
		sign.waypoints = Points("ArjwayPath", new Vector3(50, 0, 12), new Vector3(50, 0, -12));
		sign.loop = true;
		wpobstacle_arrow arrow = Go("ArrowSign", null, 80, 6, 0).AddComponent<wpobstacle_arrow>();
		arrow.waypoints = Points("ArrowPath", new Vector3(80, 6, 0), new Vector3(80, 12, 0));
		arrow.loop = true;
		GameObject panel = Go("ArrowPanel", null, 120, 5, 8);
		panel.AddComponent<MeshRenderer>().materials = new[] { new Material() };
		panel.AddComponent<ArrowPanelAnimation>();

		// The camera starts where its intro path ends, the third CamPath point.
		GameObject cam = MainCamera(-12, 4, 0);
		cam.AddComponent<AudioSource>();
		AllPaths paths = cam.AddComponent<AllPaths>();
		camfollow follow = cam.AddComponent<camfollow>();
		wpobstacle intro = cam.AddComponent<wpobstacle>();
		Placeholders(paths);
		Placeholders(follow);
		intro.waypoints = Points("CamPath", new Vector3(-20, 6, 10), new Vector3(0, 6, -10), new Vector3(-12, 4, 0));
		intro.speed = 5;
		intro.tagNamee = "Player";
		follow.myStyle = new GUIStyle();
		follow.PlayerPosition = Go("PlayerPosition").transform;
		follow.PlayAreaButtons = playArea;
		follow.aireffect = Go("aireffect");
		GameObject camRef = Go("camreff", null, 0, 4, 0);
		camRef.transform.rotation = Quaternion.Euler(1.5f, 89, 0);
		Go("ThiefPosition0", null, 0, 0, 1.4f);
		paths.soundHolder1 = Sound("soundHolder1");
		paths.soundHolder2 = Sound("soundHolder2");

		// The HUD.
		Tex("BlackBG", 0, 0, 1280, 720);
		Tex("SCORE_gui", 0.02f, 0.88f, 160, 64);
		Tex("DistanceGui", 0.2f, 0.88f, 160, 64);
		Tex("TimerGui", 0.4f, 0.88f, 160, 64);
		paths.oboxx2 = Label("oboxx2", 0.04f, 0.95f);
		paths.oboxx = Label("oboxx", 0.22f, 0.95f);
		follow.Timer_text = Label("Timer_text", 0.42f, 0.95f);
		paths.sppedtext = Label("sppedtext", 0.6f, 0.95f);
		// Reward popups start below the screen.
		Tex("a100", 0, -1, 128, 36);
		Tex("a250", 0, -1, 128, 36);
		paths.skip_gui = Tex("skip_gui", 0.8f, 0.75f, 160, 64);
		// A y of 5 puts the calling popup well above the screen until it is moved in.
		Tex("calling_gui", 0.35f, 5, 320, 96);
		GameObject help = Holder("HelpHolder");
		foreach (string name in new[] { "help", "help2", "help3", "help4" })
			Tex(name, -1.2f, 0.3f, 512, 256, help);
		follow.HelpHolderr = help;
		follow.TaskHolder = Holder("TaskHolder", false);
		follow.MissionTaskBG = Tex("MissionTaskBG", 0, 0, 0, 0, follow.TaskHolder);

		// Briefing and win screen.
		follow.transparentbg = Tex("transparentbg", 0, 0, 1280, 720);
		// The win screen's boards start off the right edge at x = 2.
		Tex("wanted_gui", 2, 0.3f, 384, 256);
		Tex("chase_gui", 0.4f, -0.5f, 256, 80);
		Tex("arrested_gui", 0.3f, 0.6f, 256, 96);
		Tex("Win_Share_gui", 0.29f, -0.25f, 128, 64);
		Tex("Win_moreGames_gui", 0.615f, -0.25f, 128, 64);
		Tex("Scorebox_gui", 2, 0.3f, 512, 256);
		Tex("medal_gui", 0.2f, 0.6f, 96, 96);
		foreach (string name in new[] { "cash_gui", "cash_gui2", "cash_gui3", "cash_gui4" })
			Tex(name, 1.88f, 0.5f, 48, 48);
		follow.AgentText = Label("AgentText", 0.05f, 0.75f);
		follow.RewardText = Label("RewardText", 1.88f, 0.62f);
		follow.TimeBonusText = Label("TimeBonusText", 1.6f, 0.55f);
		follow.CoinCollectionText = Label("CoinCollectionText", 1.6f, 0.48f);
		follow.TotalCoinsText = Label("TotalCoinsText", 1.6f, 0.41f);
		follow.RewardTextBox = Label("RewardTextBox", 0.8f, 0.31f);

		// Pause.
		follow.PauseHolderr = Holder("PauseHolder");
		Tex("pausebg", 0, 0, 0, 0, follow.PauseHolderr);
		Tex("PAUSE_board", 0.25f, 0.2f, 640, 400, follow.PauseHolderr);
		Tex("closebtn", 0.7f, 0.7f, 64, 64, follow.PauseHolderr);
		Placeholders(Tex("options_Sound", 0.46f, 0.5f, 64, 64, follow.PauseHolderr).gameObject.AddComponent<mute>());
		Tex("pause moregames", 0.3f, 0.3f, 128, 64, follow.PauseHolderr);
		Tex("pausehome", 0.45f, 0.3f, 128, 64, follow.PauseHolderr);
		Tex("pausetryagain", 0.6f, 0.3f, 128, 64, follow.PauseHolderr);

		// Try-again screen.
		follow.TryagainHolder = Go("TryagainHolder");
		TryagainGui_page tryAgain = follow.TryagainHolder.AddComponent<TryagainGui_page>();
		Tex("Criminlescaped_guii", 0.3f, 0.7f, 512, 96, follow.TryagainHolder);
		Tex("Scorebox2_gui", 0.3f, 0.25f, 512, 256, follow.TryagainHolder);
		Tex("chaseagain_gui", 0.3f, 0.08f, 128, 64, follow.TryagainHolder);
		Tex("home_gui", 0.45f, 0.08f, 128, 64, follow.TryagainHolder);
		Tex("more_gui", 0.6f, 0.08f, 128, 64, follow.TryagainHolder);
		Tex("share_gui", 0.75f, 0.08f, 128, 64, follow.TryagainHolder);
		tryAgain.LevelScore = Label("LevelScore", 0, 0, follow.TryagainHolder);
		tryAgain.ScoreeText = Label("ScoreeText", 0, 0, follow.TryagainHolder);
		tryAgain.TotalDistanceText = Label("TotalDistanceText", 0, 0, follow.TryagainHolder);
		tryAgain.OvertakesText = Label("OvertakesText", 0, 0, follow.TryagainHolder);
		tryAgain.TimeBonusText = Label("TryTimeBonusText", 0, 0, follow.TryagainHolder);

		// The road: pieces that PathChanger moves ahead, each with a pickup.
		paths.AllPaths_go = new GameObject[3];
		paths.PathTriggers_go = new GameObject[3];
		string[] pickups = { "Coinss", "Boosterr", "Timerr" };
		for (int i = 0; i < 3; i++)
			paths.AllPaths_go[i] = RoadPiece(i + 1, 200 * i, pickups[i], out paths.PathTriggers_go[i]);

		// Five thieves with their sensors and boosters, the capture scenes, and the thief's health bar.
		GameObject thiefHealth = Go("Health1", null, 0, 8, 0);
		thiefHealth.tag = "Health1";
		thiefHealth.transform.localScale = new Vector3(1, 1, 0.01977046f);
		paths.Thiefs_go = new GameObject[5];
		paths.theifbooster_go = new GameObject[5];
		paths.policentheif_go = new GameObject[5];
		// Five thieves, each starting inactive with its booster child also inactive. AllPaths
		// activates them.
		for (int i = 0; i < 5; i++)
		{
			GameObject thief = paths.Thiefs_go[i] = Go("Theif" + (i + 1));
			thief.tag = "Theif";
			Box(thief, 4.5f, 1.5f, 2, false);
			thief.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY;
			thief.AddComponent<EnemyAi>();
			thief.AddComponent<KillingThief>();
			// Sensor boxes are triggers on layer 11. Their x runs ahead of the thief and their z
			// to each side; frontCheck reaches 7 ahead, and the side checks sit 3 to the right and
			// left.
			Sensor("frontCheck", thief, 7, 0, 6, 1.5f);
			Sensor("frontCheck2", thief, 3.5f, 0, 1.5f, 1.5f);
			Sensor("rightCheck", thief, 0, -3, 6, 2);
			Sensor("leftCheck", thief, 0, 3, 6, 2);
			paths.theifbooster_go[i] = Go("theifbooster", thief);
			paths.theifbooster_go[i].SetActive(false);
			thief.SetActive(false);
			// The capture holders start inactive, one per thief.
			paths.policentheif_go[i] = Holder("policentheif" + (i + 1), false);
		}

		// Traffic: a pool of cars on layer 9, each with an overtake trigger on layer 10.
		enemycars traffic = Go("enemycars").AddComponent<enemycars>();
		traffic.EnemyCars_go = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			GameObject car = Go("EnemyCar" + (i + 1));
			car.tag = "enemycars";
			car.layer = 9;
			Box(car, 4.5f, 1.5f, 2, false);
			car.AddComponent<Rigidbody>();
			car.AddComponent<AudioSource>();
			car.AddComponent<enemycarMovement>();
			// Boosterpart stays off until enemycarMovement turns it on after a booster hit.
			car.AddComponent<Boosterpart>().enabled = false;
			GameObject overtake = Go("overtake", car);
			overtake.tag = "enemycars";
			overtake.layer = 10;
			// The overtake trigger matches the car's length and height but is 7 deep instead of 2.
			Box(overtake, 4.5f, 1.5f, 7, true);
			// Cars stay inactive until enemycars.PlaceCar picks them.
			car.SetActive(false);
			traffic.EnemyCars_go[i] = car;
		}

	}

	static void Sensor(string name, GameObject thief, float x, float z, float length, float width)
	{
		GameObject sensor = Go(name, thief, x, 0, z);
		// Layer 11 is one of the two layers that MainGame makes ignore each other.
		sensor.layer = 11;
		Box(sensor, length, 1.5f, width, true);
		sensor.AddComponent<trigCheck>();
	}
}

// The start's scenes, built in code as the engine would load them: the menu (level 0) and the
// track scenes (levels 1-8), plain objects wired as a scene wires them. No art.
using System;
using UnityEngine;

public static class Scenes
{
	public const int groundLayer = 8;
	public const float ringRadius = 100;
	public const int waypointCount = 16;

	public static void Register()
	{
		Engine.RegisterScene(0, Menu);
		for (int level = 1; level <= 8; level++)
		{
			int track = level;
			Engine.RegisterScene(track, () => Track(track));
		}
		// The track scene's intro sends ActivateGame when it ends.
		Engine.levelLoaded += level => { if (level > 0) GameObject.Find("Player").SendMessage("ActivateGame"); };
	}

	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name, parent);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static T Add<T>(string name, Transform parent = null) where T : Component, new() => Make(name, parent).AddComponent<T>();

	static UILabel Label(string name, Transform parent, string text = "")
	{
		UILabel label = Add<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	static void Set(object target, string field, object value) => target.GetType().GetField(field).SetValue(target, value);

	// A point of the ring that the racers drive round, at the given share of a lap.
	public static Vector3 OnRing(float lap, float y = 0)
	{
		float a = lap * 2 * Mathf.PI;
		return new Vector3(ringRadius * (float)Math.Sin(a), y, -ringRadius * (float)Math.Cos(a));
	}

	static void Menu()
	{
		GameStats stats = Add<GameStats>("GameState");
		UISlider loadBar = Add<UISlider>("LoadingBar");
		loadBar.gameObject.SetActive(false);
		stats.loadBar = loadBar;

		SaveMenuPreferences menu = Add<SaveMenuPreferences>("Menu");
		menu.musicSlider = Add<UISlider>("MusicSlider");
		menu.soundFxSlider = Add<UISlider>("SoundFxSlider");
		menu.mCamera = Add<AudioSource>("MenuCamera").gameObject;
		menu.mCamera.AddComponent<Camera>();
		menu.mCamera.tag = "MainCamera";
		menu.rateButton = Make("RateButton");
		menu.languagePanel = Make("LanguagePanel");
		Label("LanguageTitle", menu.languagePanel.transform, "Choose a language");
		foreach (string language in new[] { "English", "Italiano" })
			Add<LanguageSelect>(language, menu.languagePanel.transform).language = language;
		for (int i = 1; i <= 6; i++)
		{
			Set(menu, "labelShip" + i + "Price", Label("Ship" + i + "Price", null));
			Set(menu, "menuShip" + i, Item("MenuShip" + i));
		}
		for (int i = 1; i <= 17; i++) Set(menu, "menuTrack" + i, Item("MenuTrack" + i));
		// Track 1 is open from the first run: nothing but a win on the track before unlocks a track.
		menu.menuTrack1.GetComponent<UnlockItem>().lockCover.SetActive(false);

		LevelLoader loader = Add<LevelLoader>("Go");
		loader.goButton = loader.gameObject;
		loader.backButton = Make("Back");
		loader.loadBar = loadBar;
		loader.loadingBarObj = loadBar.gameObject;

		LinkWeb store = Add<LinkWeb>("StoreButton");
		store.playStoreLink = "market://details?id=com.example.hoverracing";
		store.iTunesStoreLink = "itms-apps://itunes.apple.com/app/id000000000";
		Add<MoreGamesButton>("MoreGames");

		ButtonMover left = Make("LayoutLeft", null, -300, -200).AddComponent<ButtonMover>();
		ButtonMover right = Make("LayoutRight", null, 300, -200).AddComponent<ButtonMover>();
		left.btnName = "LeftButton";
		right.btnName = "RightButton";
		left.otherPos = right.gameObject;
		right.otherPos = left.gameObject;

		Add<MenuShipRotate>("RotatingShip");

		NetWorkManager versus = Add<NetWorkManager>("Versus");
		versus.HostButton = Make("HostButton");
		versus.HostButtonText = Label("HostButtonLabel", versus.HostButton.transform, "No game");
		foreach (string button in new[] { "HostGame", "Refresh", "HostButton" })
			(GameObject.Find(button) ?? Make(button)).AddComponent<ControlButton>().btnName = button;
	}

	// A ship or track item of the menu, behind a lock cover until Activate.
	static GameObject Item(string name)
	{
		UnlockItem item = Add<UnlockItem>(name);
		item.lockCover = Make(name + "Lock", item.transform);
		return item.gameObject;
	}

	static void Track(int level)
	{
		GameObject mainCamera = Make("MainCamera", null, 0, 150, -250);
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<AudioSource>();
		mainCamera.transform.LookAt(Vector3.zero, Vector3.up);
		GameObject guiCamera = Make("GUICamera");
		guiCamera.AddComponent<Animation>();

		GameObject ground = Make("Ground", null, 0, -5, 0);
		ground.layer = groundLayer;
		ground.AddComponent<Collider>().size = new Vector3(600, 10, 600);

		Transform waypoints = Add<WaypointsController>("Waypoints").transform;
		for (int i = 0; i < waypointCount; i++)
		{
			GameObject waypoint = Make("Waypoint" + i, waypoints);
			waypoint.transform.position = OnRing((float)i / waypointCount, 1.5f);
			Collider gate = waypoint.AddComponent<Collider>();
			gate.size = new Vector3(20, 10, 20);
			gate.isTrigger = true;
			waypoint.AddComponent<WaypointTrigger>();
		}

		if (level == 1)
		{
			ReverseSwitcherScene1 layouts = Add<ReverseSwitcherScene1>("Layouts");
			layouts.twisty1 = Make("Twisty1", layouts.transform);
			layouts.twisty2 = Make("Twisty2", layouts.transform);
			layouts.twisty2Fwd = Make("Twisty2Fwd", layouts.twisty2.transform);
			layouts.twisty2Rev = Make("Twisty2Rev", layouts.twisty2.transform);
		}
		else
		{
			ReverseSwitcher layouts = Add<ReverseSwitcher>("Layouts");
			layouts.forward = Make("TrackForward", layouts.transform);
			layouts.reverse = Make("TrackReverse", layouts.transform);
		}
		Trigger("EnergyFloor", "energyFloor", 2.5f / waypointCount, new Vector3(16, 4, 16));
		Trigger("TurboArrow", "turboArrow", 6.5f / waypointCount, new Vector3(10, 4, 10));

		// HUD, windows and on-screen controls
		Label("Label CountDown", null);
		UISlider energyMeter = Add<UISlider>("EnergyMeter");
		UITweener energyBar = Add<UITweener>("EnergyBarColor");
		UITweener pauseWindow = Add<UITweener>("PauseWindow");
		UITweener optionWindow = Add<UITweener>("OptionWindow");
		UITweener finishWindow = Add<UITweener>("FinishWindow");
		UITweener timeTrialWindow = Add<UITweener>("TimeTrialWindow");
		UITweener thanksWindow = Add<UITweener>("ThanksWindow");
		Label("ThanksText", thanksWindow.transform, "Thanks for playing!");
		GameObject touchControls = Make("TouchControls");
		string[] buttons = { "LeftButton", "RightButton", "LeftBrakeButton", "RightBrakeButton", "BoostButton" };
		for (int i = 0; i < buttons.Length; i++)
		{
			GameObject button = Make(buttons[i], touchControls.transform, i % 2 == 0 ? -300 : 300, -200 + 100 * (i / 2));
			button.AddComponent<ButtonMover>().btnName = buttons[i];
			button.AddComponent<ControlButton>().btnName = buttons[i];
		}
		GameObject tiltControls = Make("TiltControls");
		Make("TiltBoostButton", tiltControls.transform).AddComponent<ControlButton>().btnName = "BoostButton";
		UISlider trackLoadBar = Add<UISlider>("TrackLoadingBar");

		// the player's ship
		GameObject player = Racer("Player", 0, 0);
		Transform model = Add<ShipTilt>("PlayerModel", player.transform).transform;
		model.gameObject.AddComponent<Animation>();
		ShipSwitcher ships = Add<ShipSwitcher>("Ships", model);
		ships.ships = new GameObject[6];
		for (int i = 0; i < 6; i++) ships.ships[i] = Make("Ship" + (i + 1), ships.transform);
		ships.normalSpeed = 50;
		ships.maxSpeed = 60;
		ships.androidTurnSpeed = 75;
		ships.opponentMinSpeed = 40;
		ships.opponentMaxSpeed = 48;
		ships.opponentMaxBoost = 60;

		ControlsOfShip controls = player.AddComponent<ControlsOfShip>();
		GUIdataOnScreen gui = player.AddComponent<GUIdataOnScreen>();
		PauseMenuControl pause = player.AddComponent<PauseMenuControl>();
		CalculateOfPositionsWithColliders positions = player.AddComponent<CalculateOfPositionsWithColliders>();
		player.AddComponent<MainPlayerAutoPilotBehaviour>();
		FPS_for_NGUI fps = player.AddComponent<FPS_for_NGUI>();
		fps.fpsLabel = Label("FPSLabel", null);
		controls.onScreenFPS = fps.fpsLabel.gameObject;
		controls.onScreenTouchControls = touchControls;
		controls.onScreenAccelControls = tiltControls;
		controls.barColor = energyBar;
		controls.ExplosionFinish = Make("Explosion", player.transform);
		controls.EnergyField = Make("EnergyField", player.transform);
		controls.RocketPrefab = Make("Rocket");
		controls.RocketPrefab.SetActive(false);
		controls.colpo = new AudioClip { name = "Hit" };
		controls.burst = new AudioClip { name = "Burst" };
		controls.Asource = player.audio;
		controls.GuiCamera = guiCamera;

		gui.barColor = energyBar;
		gui.EnergyMeter = energyMeter;
		gui.guiTextLap = Label("LabelLap", null, "0 / 3");
		gui.guiTextCrono = Label("LabelCrono", null);
		gui.guiFastLap = Label("LabelBestLap", null);
		gui.guiActualPos = Label("LabelPosition", null);
		gui.guiBostReady = Label("LabelBoostReady", null, "Boost ready!").gameObject;
		for (int i = 1; i <= 3; i++)
		{
			Set(gui, "finishGuiTextLap" + i, Label("FinishLap" + i, finishWindow.transform, "Lap " + i + ": "));
			Set(gui, "timeTrialGuiTextLap" + i, Label("TimeTrialLap" + i, timeTrialWindow.transform, "Lap " + i + ": "));
		}
		gui.timeTrialGuiTextTotalTime = Label("TimeTrialTotal", timeTrialWindow.transform, "Total: ");
		gui.finishGuiPositioning = Label("FinishPosition", finishWindow.transform);
		gui.creditsEarned = Label("CreditsEarned", finishWindow.transform, "Credits: ");
		gui.totalCredits = Label("TotalCredits", finishWindow.transform, "Total credits: ");
		gui.Congratulations = Add<AudioSource>("Congratulations");

		pause.musicSource = mainCamera;
		pause.soundFxSource = Add<AudioSource>("SoundFx").gameObject;
		pause.musicSlider = Add<UISlider>("PauseMusicSlider", optionWindow.transform);
		pause.soundFxSlider = Add<UISlider>("PauseSoundFxSlider", optionWindow.transform);
		pause.PauseWindow = pauseWindow;
		pause.OptionPauseWindow = optionWindow;
		pause.FinishRaceWindowAnim = finishWindow;
		pause.TimeTrialWindowAnim = timeTrialWindow;
		pause.ThanksWindowAnim = thanksWindow;
		pause.loadBar = trackLoadBar;
		pause.loadingBarObj = trackLoadBar.gameObject;

		positions.guiWrongWay = Label("WrongWay", null, "Wrong way!").gameObject;

		for (int i = 1; i <= 3; i++)
		{
			GameObject opponent = Racer("Opponent" + i, i == 2 ? 0 : -6, i == 1 ? 0 : -6);
			opponent.AddComponent<Renderer>();
			opponent.AddComponent<OpponentBehaviourWithColliderWaypoints>().indexNumber = i;
			Add<OpponentShipTilt>("Opponent" + i + "Model", opponent.transform);
		}

		Add<CameraFacingBillboard>("Billboard").transform.position = new Vector3(0, 10, 0);
		Add<ObjectRotate>("RotatingObject").transform.position = new Vector3(0, 5, 30);
	}

	// A racer placed on the ring just before waypoint 0, heading along the ring.
	static GameObject Racer(string name, float side, float back)
	{
		GameObject racer = Make(name, null, -12 + back, 1.5f, -ringRadius + side);
		racer.transform.rotation = Quaternion.Euler(0, 90, 0);
		racer.AddComponent<AudioSource>();
		racer.AddComponent<Rigidbody>().drag = 1;
		racer.AddComponent<Collider>().size = new Vector3(2, 1, 2);
		racer.AddComponent<HoverAndJumpingBehaviour>().layerMask = 1 << groundLayer;
		return racer;
	}

	static void Trigger(string name, string tag, float lap, Vector3 size)
	{
		GameObject go = Make(name);
		go.tag = tag;
		go.transform.position = OnRing(lap);
		Collider box = go.AddComponent<Collider>();
		box.size = size;
		box.isTrigger = true;
	}
}

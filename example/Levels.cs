// The levels, which are not written: each is built here when the game loads it, with the names,
// tags, children and public fields that the scripts in src/ look up or use. Shared by the example
// and the tests.
using System.Collections.Generic;
using UnityEngine;

public static class Levels
{
	/// <summary>
	/// Count of car choices; the garage's and the car skin's model and material arrays are all
	/// sized by it, so slot i of each refers to the same car.
	/// </summary>
	public const int Cars = 8;
	/// <summary>
	/// Objects made since the last Activate, in the order made, so children come after their
	/// parents; Activate hands them to the engine and empties the list.
	/// </summary>
	static readonly List<GameObject> building = new List<GameObject>();

	/// <summary>A new object, inactive until Activate, so that its fields are set before Awake.</summary>
	public static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		go.tag = tag;
		// Without a parent the object is a root; with one it sits under the parent's transform,
		// where FindChild finds it and the engine's destruction of the parent reaches it.
		if (parent != null) go.transform.parent = parent.transform;
		// Every object is queued, prefabs and children included; Activate decides which stay off.
		building.Add(go);
		return go;
	}

	/// <summary>
	/// Makes a named object holding one new T and returns that component, so the caller can set its
	/// public fields before Activate.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null) where T : Component, new()
	{
		return Make(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// Like Add, but the object also holds a UILabel, added ahead of T; that label is what Program
	/// reads by the object's name.
	/// </summary>
	static T Label<T>(string name, GameObject parent = null) where T : Component, new()
	{
		GameObject go = Make(name, parent);
		go.AddComponent<UILabel>();
		return go.AddComponent<T>();
	}

	/// <summary>Activates what was built, in order; prefabs stay inactive, as the pool copies them.</summary>
	public static void Activate()
	{
		// Only the name prefix marks a prefab: objects named Prefab(...) never reach
		// Engine.Activate and so stay inactive and unawakened, while a prefab without that prefix
		// would be woken like any level object.
		building.RemoveAll(go => go.name.StartsWith("Prefab("));
		// Every queued object is made active before any Awake, so an Awake that looks for another
		// object of the level finds it.
		Engine.Activate(building);
		building.Clear();
	}

	/// <summary>Runs frames of dt seconds for the given time.</summary>
	public static void Frames(float seconds, float dt = 0.1f)
	{
		// Frame count is seconds / dt rounded to the nearest whole: Frames(2.1f) runs 21 frames of
		// 0.1 and Frames(4.25f, 0.25f) runs 17 of 0.25; zero seconds runs none.
		for (int i = (int)System.Math.Round(seconds / dt); i > 0; i--) Engine.Frame(dt);
	}

	/// <summary>A touch on a UI button and its release, as the UI sends them to an enabled collider.</summary>
	public static void Press(GameObject button)
	{
		// An inactive button, or one whose collider is disabled, ignores the press, which is how a
		// locked track button stays shut; a button with no collider at all is still pressed.
		if (!button.active || (button.collider != null && !button.collider.enabled)) return;
		// Press and release go out back to back with no frame between, so a receiver sees
		// OnPress(true) then OnPress(false) within this call.
		button.SendMessage("OnPress", true);
		button.SendMessage("OnPress", false);
	}

	/// <summary>
	/// Chooses the layout by level name; every name starting with track_ gets the same track, and
	/// an unknown name builds nothing but still runs Activate on an empty list.
	/// </summary>
	public static void Build(string level)
	{
		if (level == "MainMenu") MainMenu();
		if (level == "Loading_Scene") Loading();
		if (level == "TrackSelectNew") Garage();
		if (level.StartsWith("track_")) Track();
		Activate();
	}

	public static void Boot()
	{
		// Builds the GameController alone and activates it at once, ahead of any level; its click
		// clip is set before Activate, so Awake already has it.
		GameObject boot = Make("GameController");
		boot.AddComponent<AudioSource>();
		boot.AddComponent<GameController>().click = new AudioClip();
		Activate();
	}

	static void MainMenu()
	{
		GameNavigation navigation = Add<GameNavigation>("Navigation");
		navigation.startUI = Make("Panel(Start)");
		navigation.settingsUI = Make("Panel(Settings)");
	}

	static void Loading()
	{
		LoadingNavigation navigation = Add<LoadingNavigation>("LoadingNavigation");
		navigation.loadingSprite = Make("Sprite(Loading)");
		Label<RacingFacts>("Label(Fact)");
	}

	static void Garage()
	{
		GameObject cameraObject = Make("MainCamera(3D)");
		Animation clips = cameraObject.AddComponent<Animation>();
		clips["Camera_HUDmotion001"].length = 2;
		clips["Camera_HUDmotion002"].length = 2;
		cameraObject.AddComponent<AudioSource>();
		MainCameraAnimControls controls = cameraObject.AddComponent<MainCameraAnimControls>();
		controls.counterSpeed = 10000;
		controls.coinClip = new AudioClip();
		controls.carModel = new GameObject[Cars];
		controls.carMaterial = new Material[Cars];
		for (int i = 0; i < Cars; i++)
		{
			// Car i has a Paint child tagged Player and a Wheels child, each with a Renderer, and
			// material i is named Paint i, so index i means the same car in both arrays.
			controls.carModel[i] = Make("Car" + i);
			Make("Paint", controls.carModel[i], "Player").AddComponent<Renderer>();
			Make("Wheels", controls.carModel[i]).AddComponent<Renderer>();
			controls.carMaterial[i] = new Material { name = "Paint" + i };
		}
		controls.maincamera = Add<Camera>("Main Camera");
		controls.maincamera.tag = "MainCamera";
		controls.camera2 = Add<Camera>("OrbitCamera");
		controls.carUI = Make("Panel(Car)");
		controls.carCostUILabel = Add<UILabel>("Label(CarCost)", controls.carUI);
		Make("Button(Modify)", controls.carUI);
		Make("Button(buycar)", controls.carUI);
		Make("MainMenuButton", controls.carUI);
		controls.tracksUI = Make("Panel(Tracks)");
		Label<NGUI_DriveButCost>("Label(DriverCost)", controls.tracksUI);
		string[] trackLabels = { "Name", "Number", "Length", "Prize" };
		foreach (string kind in trackLabels)
		{
			NGUI_TrackNameDisplay display = Label<NGUI_TrackNameDisplay>("Label(Track" + kind + ")", controls.tracksUI);
			// Exactly one flag is true per label: Label(TrackLength), for example, gets only
			// isTrackLength.
			display.isTrackName = kind == "Name";
			display.isTrackNumber = kind == "Number";
			display.isTrackLength = kind == "Length";
			display.isTrackPrize = kind == "Prize";
		}
		ThunderRun3D.TrackSelectScreen picker = controls.tracksUI.AddComponent<ThunderRun3D.TrackSelectScreen>();
		GameObject[] buttons = new GameObject[10];
		// Buttons are named Track1 to Track10, so index i is track i + 1; each has the Collider
		// that Press checks and four children found by name, such as Background and Trophy.
		for (int i = 0; i < 10; i++)
		{
			buttons[i] = Make("Track" + (i + 1), controls.tracksUI);
			buttons[i].AddComponent<UIButton>();
			buttons[i].AddComponent<Collider>();
			Add<UISprite>("Trophy", buttons[i]);
			Add<UISprite>("Corner", buttons[i]);
			Add<UILabel>("UILabel(new)", buttons[i]);
			Add<UISprite>("Background", buttons[i]);
		}
		picker.m_track1Button = buttons[0]; picker.m_track2Button = buttons[1]; picker.m_track3Button = buttons[2];
		picker.m_track4Button = buttons[3]; picker.m_track5Button = buttons[4]; picker.m_track6Button = buttons[5];
		picker.m_track7Button = buttons[6]; picker.m_track8Button = buttons[7]; picker.m_track9Button = buttons[8];
		picker.m_track10Button = buttons[9];
		controls.upgradeUI = Make("Panel(Upgrade)");
		controls.upgradegridUI = Make("Panel(UpgradeGrid)");
		Label<NGUI_gameCashDisplay>("Label(UpgradeValue)", controls.upgradegridUI).isUpgradeVal = true;
		Label<NGUI_gameCashDisplay>("Label(UpgradeCost)", controls.upgradegridUI).isUpgradeCost = true;
		controls.infoUI = Make("Panel(Info)");
		MenuInfoWinController info = controls.infoUI.AddComponent<MenuInfoWinController>();
		info.infoTitle = Add<UILabel>("Label(InfoTitle)", controls.infoUI);
		info.infoDescription = Add<UILabel>("Label(InfoDescription)", controls.infoUI);
		info.confirmLabel = Add<UILabel>("Label(Confirm)", controls.infoUI);
		info.statInfo = Add<UILabel>("Label(StatInfo)", controls.infoUI);
		info.mySprite = Add<UISprite>("Sprite(Info)", controls.infoUI);
		info.mySprite.gameObject.AddComponent<TweenAlpha>();
		controls.iapUI = Make("Panel(IAP)");
		Label<NGUI_gameCashDisplay>("Label(Cash)").isCash = true;
		Label<NGUI_CreditDisplay>("Label(Credits)");
		Label<NGUI_driversLeftDisplay>("Label(DriversLeft)");
	}

	static void Track()
	{
		StartGame starter = Add<StartGame>("GameStarter");
		starter.gameObject.AddComponent<AudioSource>();
		starter.coinClip = new AudioClip();
		starter.starterUI = Make("UI(Starter)");
		starter.publicSpriteUI = Make("Sprite(Public)", starter.starterUI);
		starter.publicSpriteUI.AddComponent<UISprite>();
		starter.publicSpriteUI.AddComponent<TweenAlpha>();
		starter.publicSpriteUI.AddComponent<TweenScale>();
		starter.startButtonUI = Make("Button(Start)");
		starter.startInfoUI = Make("UI(StartInfo)");
		starter.EndGame01UI = Make("UI(EndGame)");
		starter.raceLabel = Add<UILabel>("Label(Race)", starter.EndGame01UI);
		starter.medalLabel = Add<UILabel>("Label(Medal)", starter.EndGame01UI);
		starter.winningsLabel = Add<UILabel>("Label(Winnings)", starter.EndGame01UI);
		starter.trophySprite = Add<UISprite>("Sprite(Trophy)", starter.EndGame01UI);
		UISprite[] lights = new UISprite[4];
		// Four start lights, Light1 to Light4 under the starter UI, each with its own AudioSource;
		// lights[0] goes to spriteToModify01 and so on in order.
		for (int i = 0; i < 4; i++)
		{
			lights[i] = Add<UISprite>("Sprite(Light" + (i + 1) + ")", starter.starterUI);
			lights[i].gameObject.AddComponent<AudioSource>();
		}
		starter.spriteToModify01 = lights[0]; starter.spriteToModify02 = lights[1];
		starter.spriteToModify03 = lights[2]; starter.spriteToModify04 = lights[3];
		starter.pauseButns = Make("UI(PauseButtons)");
		starter.topLeftUI = Make("UI(TopLeft)");
		starter.pauseUI = Make("UI(Pause)");
		starter.mapCamera = Add<Camera>("MapCamera");
		starter.cineCam = Add<Camera>("CineCamera");
		starter.cineCam.gameObject.AddComponent<Animator>();

		WayPoint[] ring = new WayPoint[4];
		// The ring is a square with sides of 100 on the ground plane, and Program fires one
		// waypoint trigger per 100 units driven, so changing these corners changes when the
		// triggers come.
		Vector3[] corners = { new Vector3(0, 0, 0), new Vector3(0, 0, 100), new Vector3(100, 0, 100), new Vector3(100, 0, 0) };
		for (int i = 0; i < ring.Length; i++)
		{
			ring[i] = Add<WayPoint>("WayPoint" + i);
			ring[i].gameObject.AddComponent<Collider>();
			ring[i].transform.position = corners[i];
		}
		// Links each waypoint to the one after it and wraps the last round: with four points,
		// ring[3].next is ring[(3 + 1) % 4] = ring[0].
		for (int i = 0; i < ring.Length; i++) ring[i].next = ring[(i + 1) % ring.Length];
		// Only the first is the start, so WayPoint.Awake sets WayPoint.start to it when Activate
		// wakes the ring.
		ring[0].isStart = true;

		// One inactive shield prefab, shared by the player's physics and all three AI drivers.
		GameObject shield = Make("Prefab(Shield)");
		GameObject car = Make("RacerF1", null, "Player");
		car.transform.position = new Vector3(0, 0, -5);
		car.AddComponent<Rigidbody>();
		car.AddComponent<CapsuleCollider>().height = 4;
		car.AddComponent<CarStats>();
		SteeringWheelPhysics physics = car.AddComponent<SteeringWheelPhysics>();
		physics.audio1 = car.AddComponent<AudioSource>();
		physics.audio2 = car.AddComponent<AudioSource>();
		physics.audio3 = car.AddComponent<AudioSource>();
		physics.engineSound = new AudioClip();
		physics.nitroSuccessSound = new AudioClip();
		// Each sound list holds one named clip, so any pick from a list gives that clip.
		physics.tireSqeal = new List<AudioClip> { new AudioClip { name = "Squeal" } };
		physics.collisionSound = new List<AudioClip> { new AudioClip { name = "Hit" } };
		physics.crashSound = new List<AudioClip> { new AudioClip { name = "Crash" } };
		physics.pickUpSuccessSound = new List<AudioClip> { new AudioClip { name = "Pickup" } };
		physics.SkidLB = Make("SkidLB", car);
		physics.SkidRB = Make("SkidRB", car);
		physics.SkidLB.AddComponent<Renderer>();
		physics.SkidRB.AddComponent<Renderer>();
		physics.SkidLB.transform.localPosition = new Vector3(-1, 0, -1);
		physics.SkidRB.transform.localPosition = new Vector3(1, 0, -1);
		physics.tireSmoke1 = Add<ParticleEmitter>("TireSmoke", car);
		physics.grassParticle = Add<ParticleEmitter>("Grass", car);
		physics.nitroFire = Add<ParticleEmitter>("NitroFire", car);
		physics.nitroSmoke = Add<ParticleEmitter>("NitroSmoke", car);
		Make("WheelFL", car, "FrontWheel");
		Make("WheelFR", car, "FrontWheel");
		physics.successpack = Make("Prefab(Hit)").transform;
		physics.failurepack = Make("Prefab(Explosion)").transform;
		physics.shield = shield.transform;

		// The skin selector is a child of the car and repeats the garage's eight-slot layout, with
		// a Body tagged Pcar under each model.
		AssignVehicleSkin skin = Add<AssignVehicleSkin>("CarSelect", car);
		skin.carModel = new GameObject[Cars];
		skin.carMaterial = new Material[Cars];
		for (int i = 0; i < Cars; i++)
		{
			skin.carModel[i] = Make("Model" + i, skin.gameObject);
			Make("Body", skin.carModel[i], "Pcar").AddComponent<Renderer>();
			skin.carMaterial[i] = new Material { name = "Paint" + i };
		}

		for (int i = 0; i < 3; i++)
		{
			// Three AI cars, AICar1 to AICar3, tagged AICAR, start in a row beside the player at x
			// = 3, 6 and 9, at the same z of -5.
			GameObject ai = Make("AICar" + (i + 1), null, "AICAR");
			ai.transform.position = new Vector3(3 * (i + 1), 0, -5);
			ai.AddComponent<Rigidbody>();
			ai.AddComponent<Collider>();
			ai.AddComponent<AICarStats>();
			AICAR2 driver = ai.AddComponent<AICAR2>();
			driver.motorSpeed = 20;
			driver.maxSteeringAngle = 5;
			driver.audio1 = ai.AddComponent<AudioSource>();
			driver.audio2 = ai.AddComponent<AudioSource>();
			driver.nitroFire = Add<ParticleEmitter>("NitroFire", ai);
			driver.nitroSmoke = Add<ParticleEmitter>("NitroSmoke", ai);
			driver.pickUpSuccessSound = new AudioClip();
			driver.shield = shield.transform;
		}

		UICamera.currentCamera = Add<Camera>("UICamera");
		HUD_SteeringWheel wheel = Add<HUD_SteeringWheel>("SteeringWheel");
		// The wheel sits at screen point (400, 80); Program aims the pointer relative to this
		// position when it grabs and turns the wheel.
		wheel.transform.position = new Vector3(400, 80, 0);
		wheel.m_physics = physics;
		Make("PlayerPosition").AddComponent<PlayerPosition>();
		Label<CurrentLap>("UILabel(CurrentLap)");
		Label<BestTime>("UILabel(BestTime)");
		Label<CurrentPlace>("CurrentPlaceLabel");
		Add<UILabel>("Label(Drivers)");
		Label<TotalLaps>("Label(TotalLaps)");
		Label<LapTimer>("Label(LapTimer)");
		Label<BestCurrentTime>("Label(BestCurrentTime)");
		Label<TU_StatusUI>("Label(Status)");

		TU_pickupSpawner spawner = Add<TU_pickupSpawner>("PickupSpawner");
		// The spawner gets the same four waypoint objects as the ring, in ring order.
		spawner.Waypoints = new GameObject[ring.Length];
		for (int i = 0; i < ring.Length; i++) spawner.Waypoints[i] = ring[i].gameObject;
		spawner.MinMaxDelay = new Vector2(2, 4);
		spawner.delayBeforeStart = 5;
		spawner.giftPrefabList = new List<GameObject>();
		Transform effect = Make("Prefab(PickupEffect)").transform;
		// Three pickup prefabs with one flag each, all sharing one effect prefab; their
		// Prefab(...) names keep them inactive, and the spawner holds them in giftPrefabList.
		foreach (string kind in new[] { "Nitro", "Shield", "Wrench" })
		{
			Pickup pickup = Add<Pickup>("Prefab(" + kind + ")");
			pickup.gameObject.AddComponent<Collider>();
			pickup.isNitroPickup = kind == "Nitro";
			pickup.isShieldPickup = kind == "Shield";
			pickup.isWrenchPickup = kind == "Wrench";
			pickup.nitroEffect = effect;
			spawner.giftPrefabList.Add(pickup.gameObject);
		}

		TUSprintlikeCamera chase = Add<TUSprintlikeCamera>("ChaseCamera");
		// The Camera goes on before chase.camera is read below, so raceCam gets this component.
		chase.gameObject.AddComponent<Camera>();
		chase.m_target = car.transform;
		chase.m_distanceFromTarget = 8;
		chase.m_height = 3;
		starter.raceCam = chase.camera;
	}
}

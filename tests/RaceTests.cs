/*
 * Plays a race on the first track, set up by Race() and Save(cash, …, drivers), and checks the
 * start lights, touch and automatic steering, car thrust and skids, AI waypoint following, lap and
 * place counting, pickups, damage and driver loss, pause, finish payouts and stored records.
 * Race(false) leaves the start button pending, while Race() gives a race that is already driving.
 * Waypoint progress is simulated by Pass, which fires trigger entries with each waypoint's
 * collider and then runs a frame so labels refresh. Collisions come from HitBy, which builds a
 * contact from a named object. Many checks read the shared Game state or PlayerPrefs after a set
 * number of seconds.
 */
using System.Threading;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
	static SteeringWheelPhysics Car { get { return Find("RacerF1").GetComponent<SteeringWheelPhysics>(); } }

	static WayPoint Point(int i) { return Find("WayPoint" + i).GetComponent<WayPoint>(); }

	static void Pass(GameObject car, params int[] points)
	{
		// Triggers fire in the order given, so out-of-order lists test that only the expected next
		// waypoint counts.
		foreach (int i in points) car.SendMessage("OnTriggerEnter", Point(i).collider);
		Engine.Frame(0.1f);
	}

	static Collision HitBy(string name)
	{
		// A single contact with an upward normal is enough for the collision handlers to read
		// contacts[0].
		return new Collision { gameObject = Find(name), contacts = new[] { new ContactPoint { normal = Vector3.up } } };
	}

	[Fact]
	public void StartButtonLightsFourLightsASecondApartThenFreesTheCars()
	{
		Save(15000, 0, 3);
		StartGame starter = Race(false);
		Assert.True(starter.cineCam.enabled && !starter.raceCam.enabled);
		Assert.False(Car.enabled);
		Assert.False(Find("AICar1").GetComponent<AICAR2>().enabled);
		// Pressing start switches to the race camera and hides the button at once, but the cars
		// stay disabled until the last light.
		starter.SendMessage("StartButtonPressed");
		Assert.True(starter.raceCam.enabled && !starter.startButtonUI.active);
		// After 1.5 s the first light is on with its sound, after 3.5 s the third is on, and after
		// 4.5 s the fourth sound plays and the race, the player and the AI cars are running.
		Levels.Frames(1.5f);
		Assert.True(starter.spriteToModify01.gameObject.active && starter.spriteToModify01.GetComponent<AudioSource>().isPlaying);
		Assert.False(starter.spriteToModify02.gameObject.active);
		Levels.Frames(2);
		Assert.True(starter.spriteToModify03.gameObject.active && !starter.spriteToModify04.gameObject.active);
		Assert.False(starter.raceActive || Car.enabled);
		Levels.Frames(1);
		Assert.True(starter.spriteToModify04.GetComponent<AudioSource>().isPlaying);
		Assert.True(starter.raceActive && Car.enabled && Game.running);
		Assert.True(Find("AICar3").GetComponent<AICAR2>().enabled);
	}

	[Fact]
	public void WheelTurnsByTheTouchAngleUpTo162DegreesAndReturnsOnRelease()
	{
		Save(15000, 0, 3);
		Race();
		GameObject wheel = Find("SteeringWheel");
		Vector3 centre = wheel.transform.position;
		Transform frontWheel = Find("WheelFL").transform;
		// The touch starts straight above the wheel centre and is dragged to its right, a 90°
		// clockwise turn that reads as 270 and sets the front wheel to 36.
		Input.mousePosition = centre + new Vector3(0, 100, 0);
		Input.SetMouseButton(true);
		wheel.SendMessage("OnPress", true);
		Input.mousePosition = centre + new Vector3(100, 0, 0);
		wheel.SendMessage("OnDrag", new Vector2(100, -100));
		Engine.Frame(0.1f);
		Assert.Equal(270f, wheel.transform.eulerAngles.z, 1);
		Assert.Equal(36f, frontWheel.localEulerAngles.y, 1);
		// Steering with the wheel held adds speed on the next frame.
		float speed = Car.rigidbody.velocity.magnitude;
		Engine.Frame(0.1f);
		Assert.True(Car.rigidbody.velocity.magnitude > speed);
		// Dragging to straight below would be 180°, but the turn is capped at 162, so z reads
		// 360−162 = 198.
		Input.mousePosition = centre + new Vector3(0, -100, 0);
		wheel.SendMessage("OnDrag", new Vector2(-100, -100));
		Engine.Frame(0.1f);
		Assert.Equal(360f - 162f, wheel.transform.eulerAngles.z, 1);
		Input.SetMouseButton(false);
		// After release the wheel and the front wheel return to 0 within one second, and speed no
		// longer rises.
		Levels.Frames(1);
		Assert.Equal(0f, wheel.transform.eulerAngles.z, 1);
		Assert.Equal(0f, frontWheel.localEulerAngles.y, 1);
		speed = Car.rigidbody.velocity.magnitude;
		Engine.Frame(0.1f);
		Assert.Equal(speed, Car.rigidbody.velocity.magnitude, 3);
	}

	[Fact]
	public void AutoWheelSteersTowardsTheTouchAndShowsThePointerWhileNotDriving()
	{
		Save(15000, 0, 3);
		Race(false);
		Find("SteeringWheel").SetActive(false);
		GameObject pointer = Levels.Make("Sprite(Pointer)");
		pointer.AddComponent<UISprite>();
		HUD_SteerAuto wheel = Levels.Make("SteerAuto").AddComponent<HUD_SteerAuto>();
		wheel.tutorialPointerUI = pointer.GetComponent<UISprite>();
		wheel.m_physics = Car;
		// With the wheel at (400, 80), a touch 100 px to its right gives 315 after 0.2 s, and a
		// touch at 650 gives 45.
		wheel.transform.position = new Vector3(400, 80, 0);
		Levels.Activate();
		Levels.Frames(0.2f);
		Assert.False(pointer.active);
		Find("GameStarter").SendMessage("StartButtonPressed");
		// The pointer appears only once the race runs after the 4.5-second start, hides on touch
		// and shows again after release.
		Levels.Frames(4.5f);
		Assert.True(pointer.active);
		Input.mousePosition = new Vector3(500, 80, 0);
		Input.SetMouseButton(true);
		wheel.SendMessage("OnPress", true);
		Assert.False(pointer.active);
		Levels.Frames(0.2f);
		Assert.Equal(315f, wheel.transform.eulerAngles.z, 1);
		Assert.Equal(54f, Find("WheelFL").transform.localEulerAngles.y, 1);
		Input.mousePosition = new Vector3(650, 80, 0);
		Engine.Frame(0.1f);
		Assert.Equal(45f, wheel.transform.eulerAngles.z, 1);
		Input.SetMouseButton(false);
		Levels.Frames(0.2f);
		Assert.True(pointer.active);
	}

	[Fact]
	public void CarThrustsAlongItsWheelsHalfOffRoadMoreWithNitroAndSkidsWhenTurningHard()
	{
		Save(15000, 0, 3);
		Race();
		Find("SteeringWheel").SetActive(false);
		SteeringWheelPhysics car = Car;
		// Measures the gain in forward velocity over one 0.1-second frame.
		System.Func<float> gain = () => { float v = car.rigidbody.velocity.z; Engine.Frame(0.1f); return car.rigidbody.velocity.z - v; };
		car.UpdateFromGUI(0, true, 0);
		Engine.Frame(0.1f);
		// Full throttle off the road adds 25 a frame, contact with the road surface makes it 50,
		// and nitro makes it 75.
		Assert.Equal(25f, gain(), 2);
		car.SendMessage("OnCollisionStay", new Collision { gameObject = Levels.Make("Road", null, "RoadSurface"), contacts = new ContactPoint[1] });
		Engine.Frame(0.1f);
		Assert.Equal(50f, gain(), 2);
		car.nitroOn = true;
		// A nitro time of 0.25 s is used up within the next 0.3 s, which turns off both the boost
		// and its particles.
		car._nitroTime = 0.25f;
		Engine.Frame(0.1f);
		Assert.Equal(75f, gain(), 2);
		Assert.True(car.nitroFire.emit);
		Levels.Frames(0.3f);
		Assert.False(car.nitroOn || car.nitroFire.emit);
		car.audio1.isPlaying = false;
		Assert.False(car.isSkidding);
		float heading = car.transform.eulerAngles.y;
		// Steering −20 for 0.5 s starts a skid that shows the skid mark at (−1, 0, −1), emits
		// smoke, plays the squeal clip and turns the heading by more than a degree.
		car.UpdateFromGUI(-20, true, 0);
		Levels.Frames(0.5f);
		Assert.True(car.isSkidding && car.SkidLB.renderer.enabled && car.tireSmoke1.emit);
		Assert.Equal(new Vector3(-1, 0, -1), car.SkidLB.transform.localPosition);
		Assert.Equal("Squeal", car.audio1.clip.name);
		Assert.True(car.transform.eulerAngles.y > heading + 1);
		// Straightening for 1.2 s ends the skid and hides the mark.
		car.UpdateFromGUI(0, true, 0);
		Levels.Frames(1.2f);
		Assert.False(car.isSkidding || car.SkidLB.renderer.enabled);
	}

	[Fact]
	public void AiCarsSteerAtTheActiveWaypointPushForwardAndCountItsTrigger()
	{
		Save(15000, 0, 3);
		Race();
		GameObject ai = Find("AICar1");
		AICAR2 driver = ai.GetComponent<AICAR2>();
		float heading = ai.transform.eulerAngles.y;
		float speed = driver.rigidbody.velocity.magnitude;
		Engine.Frame(0.1f);
		// In one 0.1-second frame the AI turns 5° toward its waypoint and gains about 2 of speed,
		// or about 3 with nitro.
		Assert.Equal(5f, (heading - ai.transform.eulerAngles.y + 360) % 360, 1);
		Assert.InRange(driver.rigidbody.velocity.magnitude - speed, 1.9f, 2.01f);
		speed = driver.rigidbody.velocity.magnitude;
		driver.nitroOn = true;
		driver._nitroTime = 1;
		Engine.Frame(0.1f);
		Assert.InRange(driver.rigidbody.velocity.magnitude - speed, 2.9f, 3.01f);
		// Only the next waypoint advances aiWayPoint: passing 0 then 2 stops at 0, and passing 1
		// then 2 reaches 2 and targets waypoint 3.
		Pass(ai, 0, 2);
		Assert.Equal(0, ai.GetComponent<AICarStats>().aiWayPoint);
		Pass(ai, 1, 2);
		Assert.Equal(2, ai.GetComponent<AICarStats>().aiWayPoint);
		Assert.Same(Point(3), ai.GetComponent<AICarStats>().activeWayPoint);
	}

	[Fact]
	public void LapsCountWaypointsInOrderAndTheLabelsShowLapPlaceAndTimes()
	{
		Save(15000, 0, 3);
		Race();
		GameObject car = Car.gameObject;
		// Passing 3 then 2 counts nothing, and 1, 2, 3, 0 completes lap 1 with playerWayPoint at
		// 4.
		Pass(car, 3, 2);
		Assert.Equal(0, Game.playerWayPoint);
		Pass(car, 1, 2, 3, 0);
		Assert.Equal(1, Game.currentlap);
		Assert.Equal(4, Game.playerWayPoint);
		Pass(car, 1, 2, 3, 0);
		Assert.Equal("2", Text("UILabel(CurrentLap)"));
		Assert.Equal("/4", Text("Label(TotalLaps)"));
		Assert.Equal("1ST", Text("CurrentPlaceLabel"));
		// Times are shown with exactly three decimals, and the best lap cannot exceed the current
		// lap time.
		Assert.Matches(@"^\d+\.\d{3}$", Text("UILabel(BestTime)"));
		Assert.Matches(@"^\d+\.\d{3}$", Text("Label(LapTimer)"));
		Assert.Matches(@"^\d+\.\d{3}$", Text("Label(BestCurrentTime)"));
		Assert.True(Game.bestLap > 0 && Game.bestLap <= Game.lapTime);
	}

	[Fact]
	public void PlaceIsFourLessTheAiCarsNotAheadWithTiesToThePlayer()
	{
		Save(15000, 0, 3);
		Race();
		Pass(Car.gameObject, 0, 1, 2, 3, 0);
		Pass(Find("AICar1"), 0, 1, 2, 3, 0);
		Assert.Equal("1ST", Text("CurrentPlaceLabel"));
		// Raising one AI car's count to 5 puts it ahead, giving 2ND, and raising the other two as
		// well gives 4TH.
		Find("AICar2").GetComponent<AICarStats>().aiWayPoint = 5;
		Engine.Frame(0.1f);
		Assert.Equal("2ND", Text("CurrentPlaceLabel"));
		Find("AICar1").GetComponent<AICarStats>().aiWayPoint = 5;
		Find("AICar3").GetComponent<AICarStats>().aiWayPoint = 7;
		Engine.Frame(0.1f);
		Assert.Equal("4TH", Text("CurrentPlaceLabel"));
		Assert.Equal(4, Game.playerCurPostion);
	}

	[Fact]
	public void SpawnerPlacesPickupsFromThePoolAfterTheDelayAndTheyGoBack()
	{
		Save(15000, 0, 3);
		Race();
		TU_pickupSpawner spawner = Find("PickupSpawner").GetComponent<TU_pickupSpawner>();
		// Keeps only the first prefab, the nitro pickup, so every spawned clone has a known name.
		spawner.giftPrefabList.RemoveRange(1, 2);
		spawner.MaximumItems = 2;
		Assert.Null(Find("Prefab(Nitro)(Clone)"));
		Levels.Frames(1.2f);
		GameObject pickup = Find("Prefab(Nitro)(Clone)");
		Vector3 at = pickup.transform.position;
		// A pickup sits at a waypoint's z and within 3 units of its x.
		Assert.Contains(spawner.Waypoints, w => w.transform.position.z == at.z && Mathf.Abs(w.transform.position.x - at.x) <= 3);
		// Taking it hides it and gives 5 s of nitro, and the same pooled object is active again
		// within 4 s.
		pickup.SendMessage("OnTriggerEnter", Car.collider);
		Assert.False(pickup.active);
		Assert.True(Car.nitroOn);
		Assert.Equal(5, Car._nitroTime, 1);
		Levels.Frames(4);
		Assert.True(pickup.active);
		// After that it is hidden by the 6-second mark and stays hidden for the next 10 s.
		Levels.Frames(6);
		Assert.False(pickup.active);
		Levels.Frames(10);
		Assert.False(pickup.active);
	}

	[Theory]
	[InlineData("Nitro", "RacerF1")]
	[InlineData("Shield", "RacerF1")]
	[InlineData("Wrench", "RacerF1")]
	[InlineData("Nitro", "AICar1")]
	[InlineData("Shield", "AICar1")]
	[InlineData("Wrench", "AICar1")]
	public void EachPickupKindActsOnThePlayerAndOnAnAiCar(string kind, string taker)
	{
		Save(15000, 0, 3);
		Race();
		// Health 1 makes a wrench visible: only the player taking one raises it to 5.
		Car._pHealth = 1;
		GameObject prefab = Find("PickupSpawner").GetComponent<TU_pickupSpawner>().giftPrefabList.Find(p => p.name == "Prefab(" + kind + ")");
		// Spawns the pickup through the pool, as the spawner does, then runs a frame before the
		// trigger entry.
		Transform pickup = PoolManager.Pools["ExplosionPool"].Spawn(prefab.transform, Vector3.zero, Quaternion.identity);
		Engine.Frame(0.1f);
		pickup.SendMessage("OnTriggerEnter", Find(taker).collider);
		Assert.False(pickup.gameObject.active);
		Assert.NotNull(Find("Prefab(PickupEffect)(Clone)"));
		GameObject taken = Find(taker);
		bool nitro = taker == "RacerF1" ? Car.nitroOn : taken.GetComponent<AICAR2>().nitroOn;
		Assert.Equal(kind == "Nitro", nitro);
		Assert.Equal(kind == "Shield", taken.transform.FindChild("Prefab(Shield)(Clone)") != null);
		Assert.Equal(kind == "Wrench" && taker == "RacerF1" ? 5 : 1, Car._pHealth);
	}

	[Fact]
	public void HitsCostHealthThenADriverAndTheLastDriverEndsTheRaceInFourth()
	{
		Save(15000, 0, 2);
		Race();
		SteeringWheelPhysics car = Car;
		// The first hit shakes the camera, costs 1 of 5 health and attaches a hit effect, while a
		// hit by a non-car object costs nothing.
		car.SendMessage("OnCollisionEnter", HitBy("AICar1"));
		Assert.True(car.shakeCamera);
		Assert.Equal(4, car._pHealth);
		Assert.NotNull(car.transform.FindChild("Prefab(Hit)(Clone)"));
		car.SendMessage("OnCollisionEnter", HitBy("PickupSpawner"));
		Assert.Equal(4, car._pHealth);
		// Five more hits drive health to −1, and the next hit kills a driver, leaving 1.
		for (int i = 0; i < 5; i++) car.SendMessage("OnCollisionEnter", HitBy("AICar1"));
		Assert.Equal(-1, car._pHealth);
		car.SendMessage("OnCollisionEnter", HitBy("AICar1"));
		Engine.Frame(0.1f);
		Assert.Equal(1, Game._pDrivers);
		Assert.Equal("x1", Text("Label(Drivers)"));
		Assert.Equal("YOUR DRIVER \nWAS KILLED !!!", Text("Label(Status)"));
		Assert.False(Find("Body").GetComponent<Renderer>().enabled);
		// After 1.1 s the status text clears, the body shows again with a shield, and the shielded
		// hit leaves health at 5.
		Levels.Frames(1.1f);
		Assert.Equal(" ", Text("Label(Status)"));
		Assert.True(Find("Body").GetComponent<Renderer>().enabled);
		Assert.NotNull(car.transform.FindChild("Prefab(Shield)(Clone)"));
		car.SendMessage("OnCollisionEnter", HitBy("AICar1"));
		Assert.Equal(5, car._pHealth);

		// After 5.5 s hits cost health again: six take 5 to −1 and the seventh kills the last
		// driver.
		Levels.Frames(5.5f);
		for (int i = 0; i < 7; i++) car.SendMessage("OnCollisionEnter", HitBy("AICar1"));
		Engine.Frame(0.1f);
		Assert.Equal(0, Game._pDrivers);
		Assert.Equal("ALL YOUR CREW \nIS DEAD !!!", Text("Label(Status)"));
		// The failed race records fourth place after 5 s, and the label reads FAILED 2 s later.
		Levels.Frames(5);
		Assert.Equal(4, PlayerPrefs.GetInt("track01_place"));
		Levels.Frames(2);
		Assert.Equal("FAILED", Text("Label(Race)"));
	}

	[Fact]
	public void PauseStopsTimeAndTheRaceTimerAndTheMenuButtonLeavesForTheMainMenu()
	{
		Save(15000, 0, 3);
		StartGame starter = Race();
		starter.PauseGame();
		// While paused, 300 ms of real time and a second of frames leave both Time.time and the
		// race timer unchanged.
		double atPause = Game.GetElapsedTimeSecs();
		float time = Time.time;
		Assert.True(starter.pauseUI.active);
		Thread.Sleep(300);
		Levels.Frames(1);
		Assert.Equal(time, Time.time);
		Assert.Equal(atPause, Game.GetElapsedTimeSecs());
		starter.PauseGame();
		Assert.False(starter.pauseUI.active);
		// Unpausing resumes the timer near its paused value, so the paused stretch is not counted.
		Assert.InRange(Game.GetElapsedTimeSecs() - atPause, 0, 0.2);
		Engine.Frame(0.1f);
		Assert.True(Time.time > time);
		starter.PauseGame();
		// Leaving from the pause menu restores timeScale to 1 and goes through the loading screen
		// to the main menu.
		starter.ReturnMenu();
		Assert.Equal(1, Time.timeScale);
		Engine.Frame(0.1f);
		Assert.Equal("Loading_Scene", Engine.loadedLevel);
		Assert.Equal("MainMenu", PlayerPrefs.GetString("loadScene"));
		Engine.Frame(0.1f);
		Assert.Equal("MainMenu", Engine.loadedLevel);
	}

	[Fact]
	public void FinishSavesTheRecordAndPaysByPlaceThenGoesBackToTheGarage()
	{
		Save(15000, 0, 3);
		StartGame starter = Race();
		GameController.instance.accelmult = 2.5f;
		// One AI car ahead makes the player second.
		Find("AICar2").GetComponent<AICarStats>().aiWayPoint = 1;
		Engine.Frame(0.1f);
		Game.CompleteRace();
		Assert.Equal(2, PlayerPrefs.GetInt("track01_place"));
		Assert.Equal(2.5f, GameController.instance.accelmult);
		Assert.True(PlayerPrefs.GetFloat("track01_time") > 0);
		// 1.6 s later the finish camera and the end panel show a silver medal and $2,500.
		Levels.Frames(1.6f);
		Assert.True(starter.cineCam.enabled && starter.cineCam.GetComponent<Animator>().GetBool("racefinished"));
		Assert.True(starter.EndGame01UI.active && !starter.pauseButns.active);
		Assert.Equal("COMPLETED", Text("Label(Race)"));
		Assert.Equal("SILVER", Text("Label(Medal)"));
		Assert.Equal("$2,500 CASH", Text("Label(Winnings)"));
		Assert.Equal("trophy_silver", starter.trophySprite.spriteName);
		Assert.False(Car.enabled);
		// The winnings reach the save after 5 s, giving 15000 + 2500 = 17500, and the garage loads
		// 3 s later.
		Levels.Frames(5);
		Assert.Equal(17500, Game._pcash);
		Engine.levelBuilder = null;
		Levels.Frames(3);
		Assert.Equal("TrackSelectNew", Engine.loadedLevel);
		Application.LoadLevel("Settings");
		Engine.Frame(0.1f);
		Application.Quit();
		// Reloads the engine from the prefs file, which shows that the place and accelmult
		// persisted across a quit.
		Engine.Reset(prefsFile);
		Assert.Equal(2, PlayerPrefs.GetInt("track01_place"));
		Assert.Equal(2.5f, PlayerPrefs.GetFloat("accelmult"));
	}

	[Theory]
	[InlineData(0, 1, 3, "GOLD", 20000)]
	[InlineData(0, 3, 3, "BRONZE", 16500)]
	[InlineData(0, 4, 3, "NONE", 16000)]
	[InlineData(0, 1, 0, "NONE", 15000)]
	[InlineData(5, 1, 3, "GOLD", 23500)]
	public void WinningsFollowThePlaceAndNoneWithNoDriversLeft(int track, int place, int drivers, string medal, float cash)
	{
		// Place 1 pays 5000 on track 0 and 8500 on track 5, place 3 pays 1500, place 4 pays 1000
		// with no medal, and no drivers left pays nothing and fails.
		Save(15000, 0, drivers);
		PlayerPrefs.SetInt("tracknum", track);
		Race();
		Find("PlayerPosition").SetActive(false);
		Game.playerCurPostion = place;
		Game.CompleteRace();
		Levels.Frames(4);
		Assert.Equal(medal, Text("Label(Medal)"));
		Assert.Equal(drivers == 0 ? "FAILED" : "COMPLETED", Text("Label(Race)"));
		Levels.Frames(6);
		Assert.Equal("TrackSelectNew", Engine.loadedLevel);
		Assert.Equal(cash, Game._pcash);
	}

	[Fact]
	public void BestLapAndBestFinishAreKeptAcrossRaces()
	{
		Save(15000, 0, 3);
		// Stored records of 0.0001 and place 1 beat any real run, so a finished lap and race leave
		// them unchanged.
		PlayerPrefs.SetFloat("track01_time", 0.0001f);
		PlayerPrefs.SetFloat("track01_lap", 0.0001f);
		PlayerPrefs.SetInt("track01_place", 1);
		Race();
		Thread.Sleep(20);
		Pass(Car.gameObject, 1, 2, 3, 0);
		Assert.Equal(0.0001f, Game.bestLap);
		Game.CompleteRace();
		Assert.Equal(0.0001f, PlayerPrefs.GetFloat("track01_time"));
		Assert.Equal(0.0001f, PlayerPrefs.GetFloat("track01_lap"));
		Assert.Equal(1, PlayerPrefs.GetInt("track01_place"));
		// With a stored time of 1000, a race of a few milliseconds replaces it with its own time.
		PlayerPrefs.SetFloat("track01_time", 1000);
		Race();
		Thread.Sleep(5);
		Game.CompleteRace();
		Assert.InRange(PlayerPrefs.GetFloat("track01_time"), 0.001f, 10);
	}

	[Fact]
	public void ChaseCameraFollowsShakesAndZoomsWhileSkidding()
	{
		Save(15000, 0, 3);
		Race();
		Find("SteeringWheel").SetActive(false);
		Camera chase = Find("ChaseCamera").GetComponent<Camera>();
		Transform car = Car.transform;
		Engine.Frame(0.1f);
		// The chase camera sits at the car plus (−8, 3, 0), faces the car and has a field of view
		// of 65.
		Vector3 expected = car.position + new Vector3(-8, 3, 0);
		Assert.Equal(0f, (chase.transform.position - expected).magnitude, 3);
		Vector3 toCar = (car.position - chase.transform.position).normalized;
		Assert.Equal(0f, (chase.transform.forward - toCar).magnitude, 3);
		Assert.Equal(65, chase.fieldOfView);
		Car.shakeCamera = true;
		// A shake moves it off that offset, hard steering narrows the view to 50 within 2 s, and
		// straightening brings it to 55 after 0.5 s.
		Car.UpdateFromGUI(-30, false, 0);
		Engine.Frame(0.1f);
		Assert.NotEqual(0f, (chase.transform.position - (car.position + new Vector3(-8, 3, 0))).magnitude, 3);
		Levels.Frames(2);
		Assert.Equal(50, chase.fieldOfView);
		Car.UpdateFromGUI(0, false, 0);
		Levels.Frames(0.5f);
		Assert.Equal(55, chase.fieldOfView, 1);
	}

	[Fact]
	public void OnlyTheChosenCarShowsInTheRaceWithItsPaint()
	{
		Save(15000, 0, 3);
		// Car index 2 shows only Model2, painted with Paint2.
		PlayerPrefs.SetInt("_carIndex", 2);
		Race(false);
		Renderer[] bodies = Find("CarSelect").GetComponentsInChildren<Renderer>();
		Assert.Single(bodies, body => body.enabled);
		Assert.True(Find("Model2").GetComponentsInChildren<Renderer>()[0].enabled);
		Assert.Equal("Paint2", Find("Model2").GetComponentsInChildren<Renderer>()[0].material.name);
	}
}

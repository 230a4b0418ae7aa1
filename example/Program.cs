// The example host: plays the engine's part and the player's through one play of the game, and
// prints what the game shows. Saved data goes to the file named by the first argument
// (PlayerPrefs.txt by default), so a second run starts from what the first one saved.
using System;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Reads the UILabel text of the object with the given name; Show prints each such label on one
	/// line, with newlines turned into spaces.
	/// </summary>
	static string Text(string label) { return GameObject.Find(label).GetComponent<UILabel>().text; }

	static void Show(params string[] labels)
	{
		foreach (string label in labels) Console.WriteLine("  " + label + ": " + Text(label).Replace("\n", " "));
	}

	public static void Main(string[] args)
	{
		// Saved data comes from the first argument's file, or from PlayerPrefs.txt, and is written
		// back there by Application.Quit at the end.
		Engine.Reset(args.Length > 0 ? args[0] : "PlayerPrefs.txt");
		Engine.levelBuilder = level =>
		{
			Console.WriteLine("== level loaded: " + level);
			Levels.Build(level);
		};
		Console.WriteLine("== boot");
		Levels.Boot();
		Levels.Frames(2.1f);
		GameManager game = GameManager.Instance;
		Console.WriteLine("saved progress: cash " + game._pcash + ", drivers " + game._pDrivers + ", track 1 best time "
			+ game.track01_time.ToString("0.000") + " and place " + game.track01_place);

		Console.WriteLine("== main menu: Start");
		GameObject.Find("Navigation").SendMessage("OnStartClicked");
		// A level load takes effect at the end of a frame, so Label(Fact) exists only after this
		// frame, and its text is read after one more.
		Engine.Frame(0.1f);
		UILabel fact = GameObject.Find("Label(Fact)").GetComponent<UILabel>();
		Engine.Frame(0.1f);
		Console.WriteLine("  fact: " + fact.text.Replace("\n", " "));
		Engine.Frame(0.1f);

		Console.WriteLine("== garage");
		Show("Label(Cash)", "Label(Credits)", "Label(DriversLeft)", "Label(CarCost)");
		GameObject garage = GameObject.Find("MainCamera(3D)");
		Console.WriteLine("-- next car");
		garage.SendMessage("SwapForward");
		Engine.Frame(0.1f);
		Show("Label(CarCost)");
		Console.WriteLine("-- previous car");
		garage.SendMessage("SwapCarBack");
		Engine.Frame(0.1f);
		Show("Label(CarCost)");
		Console.WriteLine("-- tracks");
		garage.SendMessage("ActivateTracks");
		Levels.Frames(0.2f);
		Show("Label(TrackName)", "Label(TrackNumber)", "Label(TrackLength)", "Label(TrackPrize)", "Label(DriverCost)");
		Console.WriteLine("-- track 1");
		Levels.Press(GameObject.Find("Track1"));
		Levels.Frames(0.3f);

		Console.WriteLine("== race");
		Show("Label(TotalLaps)", "CurrentPlaceLabel");
		GameObject.Find("GameStarter").SendMessage("StartButtonPressed");
		// 17 frames of 0.25 seconds, 4.25 seconds in all, for the start sequence before raceActive
		// is printed.
		Levels.Frames(4.25f, 0.25f);
		Console.WriteLine("race active: " + GameObject.Find("GameStarter").GetComponent<StartGame>().raceActive);
		Show("Label(Drivers)");
		GameObject wheel = GameObject.Find("SteeringWheel");
		Vector3 centre = wheel.transform.position;
		// The pointer is held 100 pixels above the wheel's centre, then dragged to 20 right and 98
		// up, so the wheel stays turned with the button down for the whole race.
		Input.mousePosition = centre + new Vector3(0, 100, 0);
		Input.SetMouseButton(true);
		wheel.SendMessage("OnPress", true);
		Input.mousePosition = centre + new Vector3(20, 98, 0);
		wheel.SendMessage("OnDrag", new Vector2(20, -2));

		Transform car = GameObject.Find("RacerF1").transform;
		WayPoint next = WayPoint.start.next;
		Vector3 last = car.position;
		float travelled = 0;
		int lap = 0;
		while (GameManager.Instance.currentlap < GameManager.Instance.totalaps)
		{
			Engine.Frame(0.25f);
			// Distance is summed frame by frame; every full 100 units, one side of the square
			// ring, the car is sent OnTriggerEnter with the next waypoint's collider, so 230 units
			// gives two triggers and keeps 30.
			travelled += (car.position - last).magnitude;
			last = car.position;
			// The lap check inside this loop stops the triggers once the last lap is counted.
			for (; travelled >= 100 && GameManager.Instance.currentlap < GameManager.Instance.totalaps; next = next.next)
			{
				travelled -= 100;
				car.SendMessage("OnTriggerEnter", next.collider);
			}
			// Prints only when the lap number changes, and only after one more frame, so the HUD
			// labels have been updated.
			if (GameManager.Instance.currentlap == lap) continue;
			lap = GameManager.Instance.currentlap;
			Engine.Frame(0.25f);
			Console.WriteLine("-- lap " + lap + " done, car at " + car.position);
			Show("UILabel(CurrentLap)", "Label(TotalLaps)", "CurrentPlaceLabel", "UILabel(BestTime)", "Label(LapTimer)", "Label(BestCurrentTime)");
		}
		Input.SetMouseButton(false);
		game = GameManager.Instance;
		Console.WriteLine("race time " + game.finishTime.ToString("0.000") + ", best lap " + game.bestLap.ToString("0.000") + ", place " + game.playerCurPostion);
		Levels.Frames(4, 0.25f);
		Show("Label(Race)", "Label(Medal)", "Label(Winnings)");
		// Waits at most five seconds, one per pass, for the garage to load, printing the cash each
		// second.
		for (int i = 0; i < 5 && Engine.loadedLevel != "TrackSelectNew"; i++)
		{
			Console.WriteLine("  cash: " + game._pcash.ToString("F0"));
			Levels.Frames(1, 0.25f);
		}

		Console.WriteLine("== garage");
		Levels.Frames(0.2f);
		Show("Label(Cash)");
		garage = GameObject.Find("MainCamera(3D)");
		garage.SendMessage("ActivateTracks");
		Levels.Frames(0.2f);
		GameObject track2 = GameObject.Find("Track2");
		// A track counts as open when its button's collider is enabled, the same check
		// Levels.Press makes.
		Console.WriteLine("track 2 open: " + track2.collider.enabled + " (" + track2.transform.FindChild("Background").GetComponent<UISprite>().spriteName
			+ "), track 1 trophy " + GameObject.Find("Track1").transform.FindChild("Trophy").GetComponent<UISprite>().spriteName);
		Application.Quit();
		Console.WriteLine("== quit: progress saved");
	}
}

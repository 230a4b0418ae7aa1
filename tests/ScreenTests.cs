/*
 * Tests the GUI-drawn screens and the race rules held by GameController. Controller() boots the
 * game, turns off m_goToMainMenu before the first frame and then clears the level builder, so
 * later level loads are only recorded by name. Screen<T> builds a screen on a fresh object with
 * the AudioSource and GUIText it uses, and Click presses and releases the mouse across one frame.
 * Each test sets controller fields directly, lets one frame draw the screen, and checks textures,
 * text, sounds or the level loaded.
 */
using System.Threading;
using UnityEngine;
using Xunit;

public class ScreenTests : GameTest
{
	static GameController Controller()
	{
		Levels.Boot();
		GameController controller = GameController.instance;
		controller.m_goToMainMenu = false;
		Engine.Frame(0.1f);
		Engine.levelBuilder = null;
		return controller;
	}

	/// <summary>A click at a point of the GUI, whose y grows downward.</summary>
	static void Click(float x, float y)
	{
		// GUI y is measured from the top, so it is flipped against the screen height for Input.
		Input.mousePosition = new Vector3(x, UnityEngine.Screen.height - y, 0);
		Input.SetMouseButton(true);
		Engine.Frame(0.1f);
		Input.SetMouseButton(false);
	}

	static T Screen<T>(string name) where T : Component, new()
	{
		GameObject go = Levels.Make(name);
		go.AddComponent<AudioSource>();
		go.AddComponent<GUIText>();
		T screen = go.AddComponent<T>();
		Levels.Activate();
		return screen;
	}

	[Fact]
	public void OldTrackSelectShowsTrophiesAndOpensTrackTwoAfterGoldOnTrackOne()
	{
		GameController controller = Controller();
		// Second place shows silver for track 1, first place shows gold for track 2, and track 3
		// has no trophy.
		controller.track01_place = 2;
		controller.track02_place = 1;
		TrackSelect select = Screen<TrackSelect>("TrackSelect");
		select.trophyGold = new Texture();
		select.trophySilver = new Texture();
		Engine.Frame(0.1f);
		Assert.Same(select.trophySilver, select.trophytex01);
		Assert.Same(select.trophyGold, select.trophytex02);
		Assert.Null(select.trophytex03);
		// Track 2 stays locked while track 1 lacks gold, so the click at (150, 60) loads nothing.
		Click(150, 60);
		Assert.Null(Engine.loadedLevel);
		Click(50, 280);
		Assert.Equal("MainMenu", Engine.loadedLevel);
		// With gold on track 1, a rebuilt screen lets the same click load track_02, set tracknum 1
		// and two laps, and play the click sound.
		controller.track01_place = 1;
		Screen<TrackSelect>("TrackSelect");
		Click(150, 60);
		Assert.Equal("track_02", Engine.loadedLevel);
		Assert.Equal(1, controller.tracknum);
		Assert.Equal(2, controller.totalaps);
		Assert.True(controller.audio.isPlaying && controller.audio.clip == controller.click);
	}

	[Fact]
	public void OldRaceRulesCountLapsKeepTheBestAndFinishAtTheLapTotal()
	{
		Save(15000, 0, 3);
		GameController controller = Controller();
		Levels.Build("track_01");
		Find("GameStarter").name = "StartGame";
		Engine.Frame(0.1f);
		controller.tracknum = 0;
		// Resetting with no finish gives a final position of 4.
		controller.ResetRace();
		Assert.Equal(4, controller.playerFinalPosition);
		controller.playerCurPostion = 2;
		controller.StartTimer();
		// The first lap of at least 60 ms becomes the best, and a shorter second lap replaces it.
		Thread.Sleep(60);
		controller.AddLap();
		float firstLap = controller.lapTime;
		Assert.Equal(firstLap, controller.bestLap);
		Thread.Sleep(10);
		controller.AddLap();
		Assert.True(controller.bestLap < firstLap);
		// The second lap finishes the race, which stores the best lap and second place and shows
		// the end panel.
		Assert.True(controller.finishTime >= firstLap + controller.bestLap);
		Assert.Equal(2, controller.track01_place);
		Assert.Equal(controller.bestLap, PlayerPrefs.GetFloat("track01_lap"));
		Assert.Equal(2, PlayerPrefs.GetInt("track01_place"));
		Assert.True(Find("UI(EndGame)").active);
		// A further lap loads FinishScreen within 3.2 s.
		controller.AddLap();
		Levels.Frames(3.2f);
		Assert.Equal("FinishScreen", Engine.loadedLevel);
		controller.playerCurPostion = 3;
		controller.ResetRace();
		Assert.Equal(2, controller.playerFinalPosition);
	}

	[Fact]
	public void FinishScreenShowsTheTimesPlaysTheWinSoundAndGoesBack()
	{
		GameController controller = Controller();
		controller.finishTime = 12.5f;
		controller.bestLap = 6.25f;
		controller.playerFinalPosition = 1;
		FinishScreen finish = Screen<FinishScreen>("FinishScreen");
		finish.winSound = new AudioClip();
		Engine.Frame(0.1f);
		// The times are shown without padding, as "12.5" and "6.25".
		Assert.Equal("Race Time\n12.5\nBest Lap\n6.25", finish.guiText.text);
		Assert.True(finish.audio.isPlaying && finish.audio.clip == finish.winSound);
		Click(50, 290);
		Assert.Equal("TrackSelect", Engine.loadedLevel);
	}

	[Fact]
	public void HighScoresShowARowPerTrackAndTheResetClearsThem()
	{
		Save(15000, 0, 3);
		Race();
		GameController controller = GameController.instance;
		controller.accelmult = 2.5f;
		Find("PlayerPosition").SetActive(false);
		Game.playerCurPostion = 2;
		Thread.Sleep(20);
		Game.CompleteRace();
		Engine.levelBuilder = null;
		Application.LoadLevel("HighScore");
		Engine.Frame(0.1f);
		// Builds the high-score screen by hand, with a prefab for each of the three row kinds.
		ThunderRun3D.HighScoreScreen scores = Levels.Make("HighScore").AddComponent<ThunderRun3D.HighScoreScreen>();
		scores.m_bestTimesPrefab = Levels.Make("Row(Time)").AddComponent<UILabel>();
		scores.m_posPrefab = Levels.Make("Row(Place)").AddComponent<UILabel>();
		scores.m_lapPrefab = Levels.Make("Row(Lap)").AddComponent<UILabel>();
		foreach (UILabel prefab in new[] { scores.m_bestTimesPrefab, scores.m_posPrefab, scores.m_lapPrefab })
			prefab.gameObject.AddComponent<UIAnchor>().relativeOffset = new Vector2(0, 0.5f);
		scores.m_mainMenuButton = Levels.Make("Button(MainMenu)");
		scores.m_resetGameButton = Levels.Make("Button(Reset)");
		Levels.Activate();
		Engine.Frame(0.1f);
		UILabel[] rows = scores.GetComponentsInChildren<UILabel>();
		// Ten tracks with three labels each give 30 rows: time, place and lap.
		Assert.Equal(30, rows.Length);
		Assert.Equal(new[] { controller.track01_time.ToString("0.000"), "2" }, new[] { rows[0].text, rows[1].text });
		Assert.NotEqual("0.000", rows[0].text);
		// Each track row moves down by 0.035, so row 6, the third track's time, sits at 0.5 − 2 ×
		// 0.035.
		Assert.Equal(0.5f - 2 * 0.035f, rows[6].GetComponent<UIAnchor>().relativeOffset.y, 4);
		// Reset clears times to 0.000 and places to 4 and saves 50000 cash, but keeps accelmult.
		Levels.Press(scores.m_resetGameButton);
		Assert.Equal("0.000", rows[0].text);
		Assert.Equal("4", rows[4].text);
		Assert.Equal(50000, PlayerPrefs.GetFloat("_pcash"));
		Assert.Equal(2.5f, controller.accelmult);
		// A touch-down alone leaves the level unchanged, and a full press goes to the main menu.
		scores.m_mainMenuButton.SendMessage("OnPress", true);
		Engine.Frame(0.1f);
		Assert.Equal("HighScore", Engine.loadedLevel);
		Levels.Press(scores.m_mainMenuButton);
		Engine.Frame(0.1f);
		Assert.Equal("MainMenu", Engine.loadedLevel);
	}

	[Fact]
	public void HighscoreDisplayListsTimesPlacesOrLapsAndGoesToTheMainMenu()
	{
		GameController controller = Controller();
		controller.track01_time = 12.5f;
		controller.track02_place = 3;
		controller.track10_lap = 7;
		HighscoreDisplay times = Screen<HighscoreDisplay>("Times");
		times.trackTime = true;
		HighscoreDisplay places = Screen<HighscoreDisplay>("Places");
		places.finshPos = true;
		HighscoreDisplay laps = Screen<HighscoreDisplay>("Laps");
		laps.bestLap = true;
		Engine.Frame(0.1f);
		// An unset time shows 0.000 and an unset place shows 4, and the lap list ends with track
		// 10 at 7.000.
		Assert.StartsWith("12.500\n0.000\n", times.guiText.text);
		Assert.StartsWith("4\n3\n4\n", places.guiText.text);
		Assert.EndsWith("0.000\n7.000\n", laps.guiText.text);
		Click(150, 280);
		Assert.Equal("MainMenu", Engine.loadedLevel);
	}

	[Fact]
	public void SettingsSliderSetsTheTiltSensitivityAndCalibrateTakesThePose()
	{
		GameController controller = Controller();
		Screen<SettingsUI>("Settings");
		// A press at x 180 + 130 × 0.25 on the slider sets the tilt multiplier to 2.5, which stays
		// after release.
		Input.mousePosition = new Vector3(180 + 130 * 0.25f, UnityEngine.Screen.height - 140, 0);
		Input.SetMouseButton(true);
		Engine.Frame(0.1f);
		Input.SetMouseButton(false);
		Assert.Equal(2.5f, controller.accelmult, 3);
		Engine.Frame(0.1f);
		Assert.Equal(2.5f, controller.accelmult, 3);
		// Calibrating in the (0, −1, 0) pose makes that pose read −1 on z through FixAcceleration,
		// and then returns to the menu.
		Input.acceleration = new Vector3(0, -1, 0);
		Click(200, 200);
		Assert.Equal(-1f, controller.FixAcceleration(new Vector3(0, -1, 0)).z, 3);
		Assert.Equal("MainMenu", Engine.loadedLevel);
		Engine.loadedLevel = null;
		Screen<SettingsUI>("Settings");
		Click(50, 290);
		Assert.Equal("MainMenu", Engine.loadedLevel);
	}

	[Fact]
	public void TiltPushesTheCarWithASoundAtFullTiltAndMovesTheCubeWhichIsPulledBack()
	{
		GameController controller = Controller();
		controller.accelmult = 2;
		GameObject ball = Levels.Make("Ball");
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<AudioSource>();
		PlayerPhysics physics = ball.AddComponent<PlayerPhysics>();
		physics.speed = 10;
		physics.sound2 = new AudioClip();
		Transform cube = Levels.Make("Cube").AddComponent<MoveCube>().transform;
		Levels.Activate();
		// With multiplier 2 and speed 10, this tilt sets the velocity to (0, 0, 1) and plays the
		// second sound, while the cube moves to z 3 and then 4.5.
		Input.acceleration = new Vector3(0.6f, 0, -1);
		Engine.Frame(0.1f);
		Assert.Equal(new Vector3(0, 0, 1), ball.GetComponent<Rigidbody>().velocity);
		Assert.Equal(new Vector3(1, 1, 2), ball.GetComponent<Rigidbody>().inertiaTensor);
		Assert.True(physics.audio.isPlaying && physics.audio.clip == physics.sound2);
		Assert.Equal(3f, cube.localPosition.z, 3);
		Engine.Frame(0.1f);
		Assert.Equal(4.5f, cube.localPosition.z, 3);
	}

	[Fact]
	public void LapCounterShowsTwoDigitLapOfTotal()
	{
		GameController controller = Controller();
		controller.currentlap = 3;
		controller.totalaps = 10;
		LapGUI laps = Screen<LapGUI>("Laps");
		Engine.Frame(0.1f);
		// Both numbers are padded to two digits, so lap 3 of 10 reads "03/10".
		Assert.Equal("03/10", laps.guiText.text);
	}
}

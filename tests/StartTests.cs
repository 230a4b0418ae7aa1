/*
 * Drives the game through a simulated boot and timed frames, then checks the state left behind.
 * The first test checks the startup screen settings and that the same controller survives into the
 * main menu; the second saves progress, simulates a quit and restart, and checks that loading
 * restores it and resetting persists the starting profile.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void BootKeepsTheControllerAndLoadsTheMainMenuAfterTwoSeconds()
	{
		Levels.Boot();
		GameController controller = GameController.instance;
		// 1.9 then 0.2 seconds put the menu load between those totals.
		Levels.Frames(1.9f);
		Assert.Null(Engine.loadedLevel);
		Levels.Frames(0.2f);
		Assert.Equal("MainMenu", Engine.loadedLevel);
		Assert.True(controller == GameController.instance && controller.gameObject.active);
		Assert.Equal(4, controller.track01_place);
		Assert.Equal(4, controller.track10_place);
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
		Assert.False(iPhoneSettings.screenCanDarken);
		// Input y of 2 must come back as 2, to three decimals.
		Assert.Equal(2f, controller.FixAcceleration(new Vector3(1, 2, 3)).y, 3);
	}
}

public class SavedProgressTests : GameTest
{
	[Fact]
	public void ProgressSurvivesAQuitAndANewRunAndResetGivesTheStartingProfile()
	{
		GameManager game = Game;
		game._pcash = 1234;
		game._credits = 56;
		game._pDrivers = 2;
		game._carsUnlocked[4] = 1;
		game.speedBought[4] = 3;
		game.track05_time = 61.5f;
		game.track01_place = 1;
		game.track05_place = 2;
		game.loadScene = "track_05";
		game.SaveData();
		Application.Quit();
		Engine.Reset(prefsFile);
		Levels.Boot();
		Levels.Frames(2.1f);
		// The new controller shows the saved places 1 and 2.
		Assert.Equal(new[] { 1, 2 }, new[] { GameController.instance.track01_place, GameController.instance.track05_place });
		GameManager next = Game;
		// The manager is new after restart, so values below come only from LoadData.
		Assert.NotSame(game, next);
		next.LoadData();
		Assert.Equal(1234, next._pcash);
		Assert.Equal(56, next._credits);
		Assert.Equal(2, next._pDrivers);
		Assert.Equal(1, next._carsUnlocked[4]);
		Assert.Equal(3, next.speedBought[4]);
		Assert.Equal(61.5f, next.track05_time);
		Assert.Equal(2, next.track05_place);
		Assert.Equal("track_05", next.loadScene);
		next.ResetData();
		Assert.Equal(3, next._pDrivers);
		Assert.Equal(50000, next._pcash);
		Assert.Equal(420, next._credits);
		Assert.Equal(1, next.playerLevel);
		Assert.Equal(4, next.track05_place);
		Assert.Equal(0, next.track05_time);
		// ResetData saves at once; the test reads cash as a float.
		Assert.Equal(50000, PlayerPrefs.GetFloat("_pcash"));
		Application.Quit();
		Engine.Reset(prefsFile);
		Levels.Boot();
		Levels.Frames(2.1f);
		// A further restart still shows place 4 and time 0.
		Assert.Equal(new[] { 4f, 0f }, new[] { GameController.instance.track05_place, GameController.instance.track05_time });
	}
}

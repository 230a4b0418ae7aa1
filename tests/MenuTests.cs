/*
 * Drives the main menu, the button-based menu screen and the loading screen through the simulated
 * engine, then checks saved PlayerPrefs and the level that was loaded. Menu() builds the menu
 * scene. It boots the game controller on first use and reloads "MainMenu" after that, then runs
 * frames until the navigation object can be found. A test clears Engine.levelBuilder before
 * triggering a load that should only be recorded by name and not built. Loads are asserted only
 * after advancing at least one frame.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Sets the builder first so that both the boot path and the reload path construct real scene
	/// objects.
	/// </summary>
	static GameNavigation Menu()
	{
		Engine.levelBuilder = Levels.Build;
		// Booting a second time would create another controller, so once an instance exists only
		// the menu level is reloaded.
		if (GameController.instance == null) Levels.Boot();
		else Application.LoadLevel("MainMenu");
		// Runs 2.2 seconds of frames so that start-up code has run before the navigation object is
		// looked up.
		Levels.Frames(2.2f);
		return Find("Navigation").GetComponent<GameNavigation>();
	}

	[Fact]
	public void StartGivesANewSaveThreeDriversAndLoadsTheGarageThroughTheLoadingScreen()
	{
		GameNavigation menu = Menu();
		// With no builder, the load that Start triggers is only recorded in Engine.loadedLevel,
		// which keeps the test on the menu objects.
		Engine.levelBuilder = null;
		menu.SendMessage("OnStartClicked");
		// A fresh save means 3 drivers and 15000 cash, and the loading screen is told to go to
		// "TrackSelectNew".
		Assert.Equal(3, PlayerPrefs.GetFloat("_pDrivers"));
		Assert.Equal(15000, PlayerPrefs.GetFloat("_pcash"));
		Assert.Equal("TrackSelectNew", PlayerPrefs.GetString("loadScene"));
		Engine.Frame(0.1f);
		Assert.Equal("Loading_Scene", Engine.loadedLevel);
	}

	[Fact]
	public void StartKeepsAnExistingSaveAndBackSavesAndReloadsTheMenu()
	{
		// Saves 999 cash and 2 drivers beforehand, so Start must keep these values instead of
		// writing the new-game defaults.
		Save(999, 0, 2);
		GameNavigation menu = Menu();
		menu.SendMessage("OnStartClicked");
		Assert.Equal(2, PlayerPrefs.GetFloat("_pDrivers"));
		Assert.Equal(999, PlayerPrefs.GetFloat("_pcash"));
		Engine.levelBuilder = null;
		Engine.Frame(0.1f);
		menu = Menu();
		// Changes only the in-memory cash, so the later prefs value of 5 proves that Back writes
		// the save before reloading.
		Game._pcash = 5;
		menu.SendMessage("OnBackClicked");
		Assert.Equal(5, PlayerPrefs.GetFloat("_pcash"));
		Engine.Frame(0.1f);
		Assert.Equal("MainMenu", Engine.loadedLevel);
	}

	[Fact]
	public void MenuPanelsSwapFlagsFlipResetWorksAndLinksOpen()
	{
		GameNavigation menu = Menu();
		Assert.True(menu.startUI.active && !menu.settingsUI.active);
		menu.SendMessage("ViewSettings");
		Assert.True(menu.settingsUI.active && !menu.startUI.active);
		menu.SendMessage("CloseSettings");
		Assert.True(menu.startUI.active && !menu.settingsUI.active);
		menu.SendMessage("SwitchAudioMute");
		menu.SendMessage("SwitchAudioMusic");
		Assert.True(Game.soundOff && Game.musicOff);
		// Mute is a toggle: a second call turns sound back on, while music stays off.
		menu.SendMessage("SwitchAudioMute");
		Assert.False(Game.soundOff);
		menu.SendMessage("ResetAllData");
		Assert.Equal(50000, Game._pcash);
		// Output captures the log text, which is how the link actions are observed without a
		// device.
		string output = Output(() =>
		{
			menu.SendMessage("OpenWebpage");
			menu.SendMessage("SendEmail");
			menu.SendMessage("OpenGameCenter");
		});
		Assert.Contains("OpenURL: http://www.solreno.com", output);
		Assert.Contains("OpenURL: mailto:support%40solreno.com?subject=", output);
		Assert.Contains("This will only send when in iOS on device", output);
		Game._credits = 7;
		// Pausing with true must persist the in-memory credits, here 7.
		menu.SendMessage("OnApplicationPause", true);
		Assert.Equal(7, PlayerPrefs.GetFloat("_credits"));
	}

	[Fact]
	public void MenuButtonsActOnReleaseAndNotWhenDisabled()
	{
		Engine.levelBuilder = null;
		// Builds the menu screen by hand and keeps it across loads, so the same buttons still
		// exist after each level change.
		GameObject menu = Levels.Make("Menu");
		Object.DontDestroyOnLoad(menu);
		ThunderRun3D.MainMenuScreen screen = menu.AddComponent<ThunderRun3D.MainMenuScreen>();
		screen.m_playButton = Levels.Make("Play", menu);
		screen.m_bestTimesButton = Levels.Make("Best", menu);
		screen.m_settingsButton = Levels.Make("Settings", menu);
		screen.m_moreGamesButton = Levels.Make("More", menu);
		Levels.Activate();
		// A touch-down alone loads nothing, because the buttons act on release.
		screen.m_playButton.SendMessage("OnPress", true);
		Engine.Frame(0.1f);
		Assert.Null(Engine.loadedLevel);
		string[] levels = { "TrackSelectNew", "HighScore", "Settings" };
		GameObject[] buttons = { screen.m_playButton, screen.m_bestTimesButton, screen.m_settingsButton };
		for (int i = 0; i < 3; i++)
		{
			// Press sends a full press and release, which loads TrackSelectNew, HighScore and
			// Settings in turn.
			Levels.Press(buttons[i]);
			Engine.Frame(0.1f);
			Assert.Equal(levels[i], Engine.loadedLevel);
		}
		Assert.Contains("OpenURL: http://www.solreno.com", Output(() => Levels.Press(screen.m_moreGamesButton)));
		// With the screen disabled, Play leaves the last level at "Settings" and More prints
		// nothing.
		screen.enabled = false;
		Levels.Press(screen.m_playButton);
		Engine.Frame(0.1f);
		Assert.Equal("Settings", Engine.loadedLevel);
		Assert.Empty(Output(() => Levels.Press(screen.m_moreGamesButton)));
	}

	[Fact]
	public void LoadingScreenLoadsTheSavedTargetAndShowsARacingFact()
	{
		// The loading scene reads its target from the "loadScene" pref, so that pref is set before
		// the scene is built.
		PlayerPrefs.SetString("loadScene", "HighScore");
		Levels.Build("Loading_Scene");
		GameObject sprite = Find("Sprite(Loading)");
		UILabel fact = Find("Label(Fact)").GetComponent<UILabel>();
		// Deactivates the sprite and attaches Shown, so a later OnEnable proves the loading screen
		// turned the sprite on.
		sprite.SetActive(false);
		Shown shown = sprite.AddComponent<Shown>();
		Engine.Frame(0.1f);
		Assert.True(shown.shown);
		Assert.StartsWith("REAL RACING FACT: \n\n", fact.text);
		Assert.Equal("HighScore", Engine.loadedLevel);
	}
}

/// <summary>
/// Records that OnEnable ran, so a test can tell whether another component activated this object.
/// </summary>
public class Shown : MonoBehaviour
{
	public bool shown;

	void OnEnable() { shown = true; }
}

// Each test starts from a clean engine with its own saved-data file; tests run one at a time,
// since they share the engine's static state.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected readonly string prefsFile = Path.GetTempFileName();

	protected GameTest()
	{
		File.Delete(prefsFile);
		Engine.Reset(prefsFile);
		GameController.instance = null;
		Engine.levelBuilder = Levels.Build;
	}

	public void Dispose()
	{
		File.Delete(prefsFile);
		Assert.Empty(Engine.errors);
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static GameManager Game { get { return GameManager.Instance; } }

	protected static void Save(float cash, float credits, float drivers)
	{
		PlayerPrefs.SetFloat("_pcash", cash);
		PlayerPrefs.SetFloat("_credits", credits);
		PlayerPrefs.SetFloat("_pDrivers", drivers);
		PlayerPrefs.SetInt("playerLevel", 1);
	}

	protected static MainCameraAnimControls Garage()
	{
		Levels.Build("TrackSelectNew");
		Engine.Frame(0.1f);
		return Find("MainCamera(3D)").GetComponent<MainCameraAnimControls>();
	}

	/// <summary>Track 1, loaded as the game loads it: after the boot level, whose controller stays.</summary>
	protected static StartGame Race(bool started = true)
	{
		if (GameController.instance == null)
		{
			Levels.Boot();
			Levels.Frames(2.1f);
		}
		Application.LoadLevel("track_01");
		Levels.Frames(0.2f);
		StartGame starter = Find("GameStarter").GetComponent<StartGame>();
		if (started) starter.SendMessage("StartButtonPressed");
		if (started) Levels.Frames(4.5f);
		return starter;
	}

	/// <summary>What the game prints while act runs.</summary>
	protected static string Output(Action act)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { act(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	protected static string Text(string label) { return Find(label).GetComponent<UILabel>().text; }
}

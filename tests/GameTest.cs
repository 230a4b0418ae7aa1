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
		Engine.levelBuilder = Levels.Build;
	}

	public void Dispose()
	{
		File.Delete(prefsFile);
		Assert.Empty(Engine.errors);
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static string Text(string label) { return Find(label).GetComponent<UILabel>().text; }
}

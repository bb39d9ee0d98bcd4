using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one global world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Boots the game from scene 0, as examples/Play does, with a save folder of the test's own, on an English device.
/// </summary>
public abstract class GameTest
{
	static bool registered;

	protected GameTest()
	{
		if (!registered)
		{
			Scenes.Register();
			registered = true;
		}
		EngineHost.SystemLanguage = SystemLanguage.English;
		Environment.SetEnvironmentVariable("GAME_SAVE_DIR", Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N")));
		EngineHost.Boot(0);
	}

	/// <summary>Runs typed commands as a player would and returns what they printed.</summary>
	protected static string Play(params string[] lines)
	{
		var output = new StringWriter();
		foreach (var line in lines)
			Commands.Run(line, output);
		return output.ToString();
	}

	protected static string Screen()
	{
		return Play("screen");
	}

	/// <summary>Loads a scene through the game's own loader and lets it start.</summary>
	protected static void Load(EScenes scene)
	{
		GameManager.Instance.LoadLevel((int)scene);
		EngineHost.Wait(0.5f);
	}

	protected static PlayerPrefsPlus Prefs
	{
		get { return PlayerPrefsPlus.Instance; }
	}

	protected static int Saved(EKeys key)
	{
		return Prefs.GetInt(key.ToString());
	}
}

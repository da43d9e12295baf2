using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts clean (no saved prefs, a new MainGame, time scale 1) and drives the game through
/// the start's own commands; what the game prints is kept, and an exception in it fails the test.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		Host.Do("load Stats"); // tears down the last test's scene while its MainGame still stands
		Console.SetOut(log);
		PlayerPrefs.DeleteAll();
		typeof(MainGame).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Time.timeScale = 1;
		Engine.HasQuit = false;
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Assert.False(Log.Contains("Exception:"), Log);
	}

	protected string Log { get { return log.ToString(); } }

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines) Host.Do(line);
	}

	/// <summary>Boots the game, so that the first-run values are saved, then opens the scene.</summary>
	protected static void Open(string scene, float seconds = 0.1f)
	{
		Run("load GameLoad", "wait 0.1", "load " + scene, "wait " + seconds);
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static bool Active(string name) { return GameObject.Find(name) != null; }

	protected static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }

	protected static int Count(string name)
	{
		return UnityEngine.Object.FindObjectsOfType<GameObject>().Count(go => go.name == name);
	}
}

// Each test starts a fresh engine with its own PlayerPrefs folder and drives the start's scenes
// with the start's commands; what Debug.Log prints is kept in Log.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	readonly string data = Path.Combine(Path.GetTempPath(), "hover-test-" + Guid.NewGuid().ToString("N"));
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter Log = new StringWriter();

	protected GameTest()
	{
		Engine.dataFolder = data;
		Engine.Reset();
		Console.SetOut(Log);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		if (Directory.Exists(data)) Directory.Delete(data, true);
	}

	protected static string Run(params string[] commands) => string.Concat(commands.Select(Commands.Run));

	protected static GameObject Find(string name) => Engine.Objects.First(o => o.name == name);

	protected static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();

	protected static string Text(string label) => Get<UILabel>(label).text;

	/// <summary>A new start, as the start itself begins: the menu loaded and its first frame run.</summary>
	protected void Start()
	{
		Engine.Reset();
		Program.Boot();
	}

	/// <summary>A new start with the given track chosen in the given mode and loaded.</summary>
	protected void Race(int track, string mode = "RaceModeOn")
	{
		Start();
		Load(track, mode);
	}

	/// <summary>From the menu, the given track chosen in the given mode and loaded.</summary>
	protected static void Load(int track, string mode = "RaceModeOn")
	{
		Run("send GameState Track" + track, "send GameState " + mode, "press Go", "wait 0.2");
	}
}

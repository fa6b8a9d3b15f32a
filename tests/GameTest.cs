using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new run of the game: an empty world, a new DataManager and a data folder of its own.
/// </summary>
public abstract class GameTest
{
	protected readonly DataManager dm;

	protected GameTest()
	{
		Engine.Reset();
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
		typeof(DataManager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		dm = DataManager.Instance;
	}

	protected OptionsController Options => Scene.Find<OptionsController>("Options");

	/// <summary>The main scene, a new user, Ann, and the map.</summary>
	protected void Start(bool map = true)
	{
		Scene.BuildMain();
		dm.CreateNewUser("Ann");
		if (map) Scene.BuildMap();
		Engine.RunFrames();
	}

	protected static string Label(string name) => Scene.Find<Text>(name).text;

	protected static bool Shown(string name) => GameObject.Find(name).activeSelf;

	protected static string Log(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { action(); }
		finally { Console.SetOut(console); }
		return log.ToString();
	}
}

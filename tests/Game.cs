// Test helpers: each test starts the game as a new process would, with its own data folder, and
// drives it through the player's commands.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
	public static string NewFolder()
	{
		return Path.Combine(Path.GetTempPath(), "splash-tests", Guid.NewGuid().ToString("N"));
	}

	/// Drops the statics that a new process would not have.
	public static void Fresh()
	{
		typeof(GD).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		typeof(GDEnc).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Ads.Instance = new Ads();
		GamesServices.Instance = new GamesServices();
		Analytics.Instance = new Analytics();
		ShareSheet.Instance = new ShareSheet();
		Sdkbox.IAP.paid = false;
		UnityEngine.Random.InitState(1);
	}

	public static string Start(string folder = null)
	{
		folder = folder ?? NewFolder();
		Fresh();
		Player.Boot(folder);
		return folder;
	}

	/// Starts the game that many times with one folder, each start counted.
	public static string Starts(int count)
	{
		string folder = NewFolder();
		for (int i = 0; i < count; i++)
		{
			Start(folder);
			Run("wait 0.1");
		}
		return folder;
	}

	public static void Run(params string[] commands)
	{
		foreach (string c in commands) Assert.True(Player.Command(c), c);
	}

	/// What the commands print.
	public static string Output(params string[] commands)
	{
		return Output(() => Run(commands));
	}

	/// What the action prints, with the exceptions that the engine logs.
	public static string Output(Action action)
	{
		TextWriter old = Console.Out, oldError = Console.Error;
		StringWriter w = new StringWriter();
		Console.SetOut(w);
		Console.SetError(w);
		try { action(); }
		finally
		{
			Console.SetOut(old);
			Console.SetError(oldError);
		}
		return w.ToString();
	}

	/// Starts the game and plays the level given, with the Lessons window closed.
	public static void PlayLevel(string level = "level_2")
	{
		Start();
		Run("wait 2.1");
		MainDirector.Instance().LevelCont().id_currentLevel = level;
		Run("click play");
		if (level == "level_1") Run("click close");
	}

	public static T Find<T>(string name = null) where T : Component
	{
		foreach (T c in UnityEngine.Object.FindObjectsOfType<T>())
			if (name == null || c.name == name) return c;
		return null;
	}

	public static Bubl Ball()
	{
		return Find<Bubl>();
	}
}

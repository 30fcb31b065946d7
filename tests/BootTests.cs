/*
 * Checks the boot: a run of Program.Main driven through standard input, and the two-second delay
 * before the start menu.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class BootTests
{
	[Fact]
	public void StartCountsTheRunMakesTheDirectorsAndOpensTheStartMenu()
	{
		string folder = Game.NewFolder();
		Game.Fresh();
		TextReader oldIn = Console.In;
		Console.SetIn(new StringReader("wait 3\nshow\n"));
		string printed;
		// The finally restores the real input even if Main throws, so later tests do not read this
		// reader.
		try { printed = Game.Output(() => Program.Main(new[] { folder })); }
		finally { Console.SetIn(oldIn); }

		Assert.Contains("scene: ui_start", printed);
		// Fresh cleared GD's instance and the folder is new, so this start is the first one
		// counted.
		Assert.Equal(1, GD.Instance().num_running_of_game);
		Assert.True(File.Exists(Path.Combine(folder, "GDB")));
		Assert.NotNull(MainDirector.Instance().Sounds());
		Assert.True(MainDirector.Instance().LevelCont().IsLevelOpened("level_1"));
		Assert.Contains("open_level_1", Analytics.Instance.events);
	}

	[Fact]
	public void StartMenuComesOnlyAfterTwoSeconds()
	{
		Game.Start();
		// Waiting 1.9 s and then 0.2 s brackets the switch: the boot scene is still shown at 1.9 s
		// and ui_start at 2.1 s.
		Game.Run("wait 1.9");
		Assert.Equal("boot", Engine.sceneName);
		Game.Run("wait 0.2");
		Assert.Equal("ui_start", Engine.sceneName);
	}
}

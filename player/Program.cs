// The start: the player with its saved data in the folder given (save/ by default), reading
// typed commands until the end of input or until the game quits.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Player.Boot(args.Length > 0 ? args[0] : "save");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			if (!Player.Command(line))
				Console.WriteLine("unknown command: " + line + " (wait S, hold left|right S, key escape, click NAME, show)");
		}
	}
}

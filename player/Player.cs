// Does the Unity player's part: makes the prefabs, loads the boot scene, runs frames and carries
// out the typed commands.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
	/// Starts the game with its saved data in that folder.
	public static void Boot(string dataFolder)
	{
		Engine.Reset();
		Application.persistentDataPath = dataFolder;
		Prefabs.Make();
		Engine.sceneBuilder = Scenes.Make;
		Engine.LoadScene("boot");
	}

	/// Runs frames for that many seconds, or until the game quits.
	public static void Wait(float seconds)
	{
		int frames = (int)Math.Round(seconds / Time.fixedDeltaTime);
		for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame();
	}

	/// Carries out one typed command; false when it is not known.
	public static bool Command(string line)
	{
		string[] w = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string arg = w.Length > 1 ? w[1] : "";
		string[] args = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return true;
		switch (w[0])
		{
			case "wait":
				Wait(Number(arg));
				return true;
			case "hold":
				if (args.Length != 2 || (args[0] != "left" && args[0] != "right")) return false;
				Engine.SetTouch(new Vector2(Screen.width * (args[0] == "right" ? 0.75f : 0.25f), Screen.height / 2f));
				Wait(Number(args[1]));
				Engine.SetTouch(null);
				return true;
			case "key":
				if (arg != "escape") return false;
				Engine.PressKey(KeyCode.Escape);
				Engine.Frame();
				return true;
			case "click":
				Button button = FindButton(arg);
				if (button == null)
				{
					Console.WriteLine("no active button " + arg);
					return true;
				}
				button.onClick.Invoke();
				Engine.Frame();
				return true;
			case "show":
				Show();
				return true;
		}
		return false;
	}

	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	/// The active button whose object is that name or whose label reads it.
	public static Button FindButton(string name)
	{
		foreach (Button b in UnityEngine.Object.FindObjectsOfType<Button>())
		{
			Text label = b.GetComponentInChildren<Text>();
			if (b.enabled && (b.name == name || (label != null && label.text == name))) return b;
		}
		return null;
	}

	static void Show()
	{
		Console.WriteLine("scene: " + Engine.sceneName);
		foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>())
			Console.WriteLine(t.name + ": " + t.text);
		foreach (Bubl b in UnityEngine.Object.FindObjectsOfType<Bubl>())
		{
			// A dying ball has lost its body and stands still.
			Rigidbody2D rb = b.GetComponent<Rigidbody2D>();
			Console.WriteLine("ball: position " + (Vector2)b.transform.position + " velocity " + (rb != null ? rb.velocity : Vector2.zero));
		}
	}
}

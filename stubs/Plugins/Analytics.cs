// Stand-in for the analytics plugin: it prints each event and keeps it.
using System.Collections.Generic;
using UnityEngine;

public class Analytics
{
	public static Analytics Instance { get; internal set; } = new Analytics();

	public readonly List<string> events = new List<string>();

	public void Log(string name, string json)
	{
		events.Add(name);
		Debug.Log("analytics: " + name + " " + json);
	}
}

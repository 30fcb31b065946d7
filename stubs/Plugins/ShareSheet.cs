// Stand-in for the share sheet plugin: it prints the text and keeps it.
using System.Collections.Generic;
using UnityEngine;

public class ShareSheet
{
	public static ShareSheet Instance { get; internal set; } = new ShareSheet();

	public readonly List<string> shared = new List<string>();

	public void Share(string text)
	{
		shared.Add(text);
		Debug.Log("share: " + text);
	}
}

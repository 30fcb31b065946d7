// Stand-in for the games services plugin (achievements, leaderboard): it prints what it was asked
// and keeps it.
using System.Collections.Generic;
using UnityEngine;

public class GamesServices
{
	public static GamesServices Instance { get; internal set; } = new GamesServices();

	public readonly List<string> achievements = new List<string>();
	public readonly List<int> scores = new List<int>();

	public void AchOpen(string id)
	{
		if (!achievements.Contains(id))
			achievements.Add(id);
		Debug.Log("achievement: " + id);
	}

	public void LBSubmit(int score)
	{
		scores.Add(score);
		Debug.Log("leaderboard: " + score);
	}
}

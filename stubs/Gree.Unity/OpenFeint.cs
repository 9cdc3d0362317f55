// Stand-in for the OpenFeint/GREE social SDK's leaderboard and achievement calls (a game server, not rebuilt):
// it keeps the best score per leaderboard for the run and answers through CallbackFetcherOpenFeint.
using System;
using System.Collections.Generic;
using Gree.Unity;

public static class OpenFeint
{
	internal static readonly Dictionary<string, long> scores = new Dictionary<string, long>();

	public static void SubmitHighScore(long score, string leaderboardId)
	{
		Console.WriteLine("leaderboard " + leaderboardId + ": submit " + score);
		long best;
		if (!scores.TryGetValue(leaderboardId, out best) || score > best) scores[leaderboardId] = score;
		CallbackFetcherOpenFeint.Raise(CallbackFetcherOpenFeint.OnHighScoreSubmitted, true);
	}

	public static void GetLeaderboardHighScore(string leaderboardId)
	{
		long best;
		bool found = scores.TryGetValue(leaderboardId, out best);
		Action<bool, double, string> e = CallbackFetcherOpenFeint.OnLeaderboardHighScoreFetched;
		if (e != null) e(found, best, found ? best.ToString() : string.Empty);
	}

	public static void UnlockAchievement(string achievementId)
	{
		Console.WriteLine("achievement unlocked: " + achievementId);
		CallbackFetcherOpenFeint.Raise(CallbackFetcherOpenFeint.OnAchievementUnlocked, true);
	}

	public static void LaunchDashboard() { Console.WriteLine("OpenFeint dashboard"); }
}

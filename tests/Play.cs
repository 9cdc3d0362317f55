using System;
using System.IO;
using Gree.Unity;
using UnityEngine;

/// <summary>Starts the game afresh in the host, as a new run of the program, and types commands.</summary>
public static class Play
{
	static StringWriter log;

	public static void Start()
	{
		ModeManager._instance = null;
		RewardsTracker._instance = null;
		PowerUpManager.activePower = -1;
		GameManager.lifeCount = 3;
		GameBootHelpScreen.isActive = false;
		ScoreLevelBallMovement.count = 0;
		BallGenerator.level = 0;
		BallGenerator.score = 0;
		CallbackFetcherOpenFeint.OnLeaderboardHighScoreFetched = null;
		CallbackFetcherProperties.OnPropertiesLoaded = null;
		log = new StringWriter();
		Console.SetOut(log);
		Host.Start();
	}

	/// <summary>Runs the commands and answers what they printed.</summary>
	public static string Run(params string[] commands)
	{
		int from = log.GetStringBuilder().Length;
		foreach (string c in commands) Host.Run(c);
		return log.ToString().Substring(from);
	}

	/// <summary>Starts and goes to a scene, with its first-play help already dismissed when asked.</summary>
	public static string To(string scene, bool helpSeen = true)
	{
		Start();
		if (helpSeen) PlayerPrefs.SetInt("first" + scene, 1);
		return Run("load " + scene, "wait 0.1");
	}

	public static string Texture(string name)
	{
		Texture t = GameObject.Find(name).renderer.material.mainTexture;
		return t ? t.name : null;
	}
}

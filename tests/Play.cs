using System;
using System.IO;
using Gree.Unity;
using UnityEngine;
using Xunit;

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

	/// <summary>How many times the text holds what.</summary>
	public static int Count(string text, string what) { return text.Split(what).Length - 1; }

	public static AchievementController Achievements()
	{
		return GameObject.FindGameObjectWithTag("AchievementsController").GetComponent<AchievementController>();
	}

	public static GameObject[] Balls() { return GameObject.FindGameObjectsWithTag("PlayerBall"); }

	/// <summary>An idle ball in view, right of left (off the pause button), waiting for one.</summary>
	public static GameObject Ball(float left = 0f)
	{
		for (int i = 0; i < 100; i++, Run("wait 0.1"))
			foreach (GameObject g in Balls())
			{
				BallManager b = g.GetComponent<BallManager>();
				if (b.GetState() == 0 && b.activeTime > 0.2f && b.activeTime < 2f && Camera.main.WorldToViewportPoint(g.transform.position).x > left) return g;
			}
		return null;
	}

	/// <summary>A swipe across the object's screen point.</summary>
	public static string Swipe(GameObject g, int dy = 150)
	{
		Vector3 v = Camera.main.WorldToViewportPoint(g.transform.position);
		return Run("drag " + (int)(v.x * Screen.width) + " " + (int)(v.y * Screen.height - dy * 0.4f) + " 0 " + dy);
	}

	/// <summary>Swipes up and right across a ball, a step a frame, while the split power is on, until a ball splits;
	/// that ball and its copy (made where it stands) leave with their forces turned as far either way.</summary>
	public static string Mirrored(GameObject g)
	{
		int from = log.GetStringBuilder().Length;
		GameObject[] before = Balls();
		Vector3 v = Camera.main.WorldToViewportPoint(g.transform.position);
		Engine.pointer = new Vector3(v.x * Screen.width - 30, v.y * Screen.height - 60, 0);
		Engine.down = true;
		GameObject copy = null;
		for (int i = 0; i < 6 && !copy; i++, Engine.pointer = Engine.pointer + new Vector3(12, 24, 0))
		{
			Host.Frames(1);
			copy = Array.Find(Balls(), b => Array.IndexOf(before, b) < 0 && b.GetComponent<BallManager>().GetState() == 1);
		}
		Vector3 a = Array.Find(before, b => b.transform.position == copy.transform.position).rigidbody.velocity, c = copy.rigidbody.velocity;
		Assert.Equal(a.magnitude, c.magnitude, 3);
		Assert.Equal(a.z, c.z, 3);
		Assert.NotEqual(a, c);
		Engine.down = false;
		Host.Frames(1);
		return log.ToString().Substring(from);
	}

	public static string Texture(string name)
	{
		Texture t = GameObject.Find(name).renderer.material.mainTexture;
		return t ? t.name : null;
	}
}

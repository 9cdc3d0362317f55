/*
 * Covers power-ups, pausing, game-over choices and first-play help across modes, driving the game
 * through Play commands and the static fields Play.Start resets. Next and Take wait for a power-up
 * and force its type before a ball hits it, so each power can be tested without chance. Leaves and
 * LoseKnock wrap the scene-leaving and game-ending steps that several tests repeat. Pause is
 * opened by a click at (40, 30) and read through Time.timeScale and the PauseMenu tag.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayFlowTests
{
	/// <summary>Waits for the next power-up to cross the field.</summary>
	static GameObject Next()
	{
		// If no power-up is out, polls up to 80 times 0.25 s apart, about 20 s, then waits 0.1 s
		// more; it returns null if none came.
		if (!GameObject.Find("PowerUp(Clone)"))
		{
			for (int i = 0; i < 80 && !GameObject.Find("PowerUp(Clone)"); i++) Play.Run("wait 0.25");
			Play.Run("wait 0.1");
		}
		return GameObject.Find("PowerUp(Clone)");
	}

	/// <summary>Fixes the next power-up's power and puts a ball on it.</summary>
	static string Take(int type)
	{
		GameObject power = Next();
		// Overrides the type while keeping the current texture, so the power taken is the one
		// asked for.
		power.GetComponent<PowerUpManager>().SetType(type, power.renderer.material.mainTexture);
		return Play.Run("hit PowerUp(Clone)");
	}

	[Fact]
	public void APowerUpCrossesEveryFifteenSecondsAndABallTakesItsPower()
	{
		Play.To("SmashMode");
		// None has appeared by 14.8 s, one is out by 15.3 s, and it is gone 10 s later.
		Play.Run("wait 14.8");
		Assert.Null(GameObject.Find("PowerUp(Clone)"));
		Play.Run("wait 0.5");
		Assert.NotNull(GameObject.Find("PowerUp(Clone)"));
		Play.Run("wait 10");
		Assert.Null(GameObject.Find("PowerUp(Clone)"));

		Next();
		float time = BallGenerator.gameTime;
		// Type 1 adds more than 9 s to gameTime and counts once toward Powered.
		Take(1);
		Assert.Null(GameObject.Find("PowerUp(Clone)"));
		Assert.True(BallGenerator.gameTime > time + 9);
		Assert.Equal(1, Play.Achievements().GetCurrentAchievementStatus("Powered"));
	}

	[Fact]
	public void LifeFreezeAndSplitPowersTakeTheirEffect()
	{
		Play.To("SmashMode");
		Next();
		int lives = GameManager.lifeCount;
		// Type 0 adds a life, less any misses printed during the same hit.
		int missed = Take(0).Split("miss life").Length - 1;
		Assert.Equal(lives + 1 - missed, GameManager.lifeCount);

		// Type 2 holds three balls in place, and no ball spawns during 3.5 s; afterwards
		// activePower returns to −1 and spawning resumes.
		Take(2);
		Play.Run("wait 0.2");
		GameObject[] held = Play.Balls().Where(b => b.rigidbody.constraints == RigidbodyConstraints.FreezePosition).ToArray();
		Assert.Equal(3, held.Length);
		HashSet<GameObject> before = new HashSet<GameObject>(Play.Balls());
		Play.Run("wait 3.5");
		Assert.All(Play.Balls(), b => Assert.Contains(b, before));
		// Released when the freeze ends, the held balls take their launch.
		Play.Run("wait 0.5");
		Assert.All(held, b => Assert.True(b.rigidbody.velocity.y > 0));
		Play.Run("wait 2");
		Assert.Equal(-1, PowerUpManager.activePower);
		Assert.Contains(Play.Balls(), b => !before.Contains(b));

		// Type 3 turns split mode on; the loop picks a fresh idle ball with z under 10 and y above
		// −2. After Mirrored, exactly one new moving ball exists, split mode and activePower are
		// cleared and Powered reads 3.
		Take(3);
		Assert.True(BallGenerator.inSplitMode);
		GameObject ball = null;
		for (int i = 0; i < 30 && !ball; i++)
		{
			Play.Run("wait 0.1");
			ball = Play.Balls().LastOrDefault(b => b.GetComponent<BallManager>().GetState() == 0 && b.transform.position.z < 10 && b.transform.position.y > -2);
		}
		before = new HashSet<GameObject>(Play.Balls());
		Assert.Contains("Ball_hit", Play.Mirrored(ball));
		Assert.Single(Play.Balls(), b => !before.Contains(b) && b.GetComponent<BallManager>().GetState() == 1);
		Assert.False(BallGenerator.inSplitMode);
		Assert.Equal(-1, PowerUpManager.activePower);
		Assert.Equal(3, Play.Achievements().GetCurrentAchievementStatus("Powered"));
	}

	[Fact]
	public void PauseButtonPausesAndTheMenuOpensSettingsAndResumes()
	{
		Play.To("SmashMode");
		Play.Run("click 40 30");
		Assert.Equal(0f, Time.timeScale);
		GameObject menu = GameObject.FindGameObjectWithTag("PauseMenu");
		Assert.NotNull(menu);

		// Settings opened from pause hides the menu, and cancel restores it and removes settings.
		Play.Run("click PauseSettingsButton");
		Assert.NotNull(GameObject.Find("Settings(Clone)"));
		Assert.False(menu.active);
		Play.Run("click CancelButton");
		Assert.True(menu.active);
		Assert.Null(GameObject.Find("Settings(Clone)"));

		// Resume restores time scale 1 and removes the pause menu.
		Play.Run("click PauseResumeButton");
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(GameObject.FindGameObjectWithTag("PauseMenu"));
		Assert.True(GameObject.Find("MainCam").active);
	}

	[Fact]
	public void ASwipeAcrossABallReleasedOverThePauseButtonLeavesTheGameRunning()
	{
		Play.To("SmashMode");
		GameObject ball = null;
		// Up to 20 tries, until a ball is hit: each drag runs from a ball to the pause point (40,
		// 30), and time must never stop.
		for (int i = 0; i < 20 && (!ball || ball.GetComponent<BallManager>().GetState() != 1); i++)
		{
			ball = Play.Ball(0.1f);
			Vector3 v = Camera.main.WorldToViewportPoint(ball.transform.position);
			int x = (int)(v.x * Screen.width), y = (int)(v.y * Screen.height);
			Play.Run("drag " + x + " " + y + " " + (40 - x) + " " + (30 - y));
			Assert.Equal(1f, Time.timeScale);
		}
		Assert.Equal(1, ball.GetComponent<BallManager>().GetState());
		Assert.Null(GameObject.FindGameObjectWithTag("PauseMenu"));
	}

	[Fact]
	public void BackKeyResumesRestartReloadsAndQuitLeavesAllResettingProgress()
	{
		Play.To("KnockMode");
		// Escape straight after the pause click resumes play.
		Play.Run("click 40 30", "key escape");
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(GameObject.FindGameObjectWithTag("PauseMenu"));

		Play.Run("wait 1", "click 40 30");
		Leaves("PauseRestartButton", "KnockMode");
		Assert.Equal(1f, Time.timeScale);

		Play.Run("wait 1", "click 40 30");
		Leaves("PauseQuitButton", "MainMenu");
		Assert.Equal(1f, Time.timeScale);
	}

	/// <summary>Presses the button with session progress made: the scene loads and the progress is reset.</summary>
	static void Leaves(string button, string scene)
	{
		// Powered is set to 2 first, so reading 0 afterwards shows that leaving reset the session
		// progress.
		Play.Achievements().SetCurrentAchievementStatus("Powered", 2);
		Assert.Contains("scene " + scene, Play.Run("click " + button));
		Assert.Equal(0, Play.Achievements().GetCurrentAchievementStatus("Powered"));
	}

	/// <summary>Plays KnockMode from the start until the missed balls have cost every life.</summary>
	static void LoseKnock()
	{
		// Polls once a second for up to 30 s.
		for (int i = 0; i < 30 && !GameObject.Find("GameOver(Clone)"); i++) Play.Run("wait 1");
		Play.Run("wait 0.1");
		Assert.NotNull(GameObject.Find("GameOver(Clone)"));
	}

	[Fact]
	public void GameOverRetryReloadsTheModeAndAResultAtTheBestSetsTheFlag()
	{
		Play.To("KnockMode");
		LoseKnock();
		// The Knock result shows GGMoney and no GGScore; with nothing better on the board, the
		// flag is 1.
		Assert.True(GameObject.Find("GGMoney").active);
		Assert.Null(GameObject.Find("GGScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("winnerWinnerChickenDinner"));

		Leaves("GGRetryButton", "KnockMode");
	}

	[Fact]
	public void AResultBelowTheBestLeavesTheFlagUnsetAndQuitGoesToTheMenu()
	{
		Play.To("KnockMode");
		// A prior 1000 on the Knock board beats a game played with no swipes, so the flag stays 0.
		OpenFeint.SubmitHighScore(1000, "1181617");
		LoseKnock();
		Assert.Equal(0, PlayerPrefs.GetInt("winnerWinnerChickenDinner"));

		Leaves("GGQuitButton", "MainMenu");
	}

	[Fact]
	public void FirstPlayHelpPausesUntilSkippedAndIsRemembered()
	{
		// With help not marked seen, the tutor shows, time stops, the HUD moves to (−10, 10, 0)
		// and the pause click does nothing.
		Play.To("SmashMode", false);
		GameObject tutor = GameObject.Find("Tutor");
		Assert.True(tutor.active);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(new Vector3(-10, 10, 0), GameObject.Find("HUD").transform.position);
		Play.Run("click 40 30");
		Assert.Null(GameObject.FindGameObjectWithTag("PauseMenu"));

		// A click at (480, 60) dismisses the help and restores time and the HUD; after a reload
		// the tutor no longer appears.
		Play.Run("click 480 60");
		Assert.False(tutor.active);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(Vector3.zero, GameObject.Find("HUD").transform.position);

		Play.Run("load SmashMode", "wait 0.5");
		Assert.Null(GameObject.Find("Tutor"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void EachModeRemembersItsOwnHelp()
	{
		// Each mode keeps its own first-play key: dismissing Knock's help_2 still leaves Century's
		// help_1 to show, and Knock's help stays dismissed.
		Play.To("KnockMode", false);
		Assert.Equal("help_2", GameObject.Find("Tutor").guiTexture.texture.name);
		Play.Run("click 480 60", "load Century", "wait 0.5");
		Assert.Equal("help_1", GameObject.Find("Tutor").guiTexture.texture.name);
		Assert.Equal(0f, Time.timeScale);
		Play.Run("load KnockMode", "wait 0.5");
		Assert.Null(GameObject.Find("Tutor"));
	}
}

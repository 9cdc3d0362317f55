/*
 * Plays each game mode through Play and checks scores, rewards, lives, timers, banners and
 * leaderboard submissions against printed output, TextMesh texts, textures and static game fields.
 * Tests advance play with Play.Run waits and the hit command, and find targets by numbered object
 * names. Some set statics such as BallGenerator.score directly to reach thresholds without long
 * play. Prop and Play.Ball poll in 0.1 s steps until a suitable object appears and return null if
 * none does within their limits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ModeTests
{
	/// <summary>
	/// Pay per picture number: index k − 1 holds the pay for piggy_k, so picture 2 pays 1000 and
	/// picture 6 pays nothing.
	/// </summary>
	static readonly int[] pay = { 500, 1000, 2000, 3000, 5000, 0 };

	// A prop mid-screen, in the swipe's reach, with no splat over it.
	static GameObject Prop()
	{
		// Polls up to 200 times, 0.1 s apart, since the for increment runs the wait; it returns
		// the first layer 10 object within a quarter of the viewport of the centre on both axes,
		// and skips every check while any splat exists.
		for (int i = 0; i < 200; i++, Play.Run("wait 0.1"))
			foreach (GameObject p in Engine.Objects)
			{
				Vector3 v = Camera.main.WorldToViewportPoint(p.transform.position);
				if (p.layer == 10 && !GameObject.Find("Splat(Clone)") && Math.Abs(v.x - 0.5f) < 0.25f && Math.Abs(v.y - 0.5f) < 0.25f) return p;
			}
		return null;
	}

	static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }

	static int[] Numbers(string prefix)
	{
		// Reads the numbers from TargetBoardScript for Piggy and from ScoreLevelBallMovement
		// otherwise, and asserts that they are a permutation of 1 to 6; index i holds object i +
		// 1's number.
		int[] n = Enumerable.Range(1, 6).Select(i => GameObject.Find(prefix + i)).Select(g => prefix == "Piggy"
			? g.GetComponent<TargetBoardScript>().boardNumber : g.GetComponent<ScoreLevelBallMovement>().ballNumber).ToArray();
		Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, n.OrderBy(x => x));
		return n;
	}

	static int Lines(string o, string start) { return o.Split('\n').Count(l => l.StartsWith(start)); }

	/// <summary>
	/// Null once the ball-icon entry is no longer among the drawn items.
	/// </summary>
	static string Lives() { return Engine.drawn.Find(d => d.Contains("_ball_64 (")); }

	[Fact]
	public void SmashModeThrowsHitsScoresSplatsAndEndsAtZero()
	{
		Play.To("SmashMode");
		// A throw every 1 to 2 s; no fault printed.
		HashSet<GameObject> seen = new HashSet<GameObject>(Play.Balls());
		List<int> thrown = new List<int>();
		string o = string.Empty;
		// 240 waits of 0.034 s span about 8.2 s; the frame at which each new PlayerBall appears is
		// recorded, and successive throws must be 30 to 61 frames apart, about 1.02 to 2.07 s.
		for (int frame = 0; frame < 240; frame++)
		{
			o += Play.Run("wait 0.034");
			foreach (GameObject g in Play.Balls()) if (seen.Add(g)) thrown.Add(frame);
		}
		Assert.True(thrown.Count >= 3);
		Assert.DoesNotContain("Exception", o);
		for (int i = 1; i < thrown.Count; i++) Assert.InRange(thrown[i] - thrown[i - 1], 30, 61);
		Assert.Equal("50", Text("Timer"));

		Assert.Contains("Ball_hit", Play.Swipe(Play.Ball()));
		// A hit on Board3 scores 3 and counts one toward Bat; the board animation runs past frame
		// 1 and is back at frame 1 by 1.5 s.
		Play.Run("hit Board3");
		Assert.Equal("3", Text("ScoreNumber"));
		Assert.Equal(1, RewardsTracker.GetInstance().GetCurrentStatus("Bat"));
		AnimationComponent board = GameObject.Find("Board3").GetComponent<AnimationComponent>();
		Play.Run("wait 0.2");
		Assert.True(board.frameNumber > 1);
		Play.Run("wait 1.3");
		Assert.Equal(1, board.frameNumber);

		// Each prop the swipe breaks splats once, though OnGUI runs for the pointer's event and the repaint.
		GameObject prop = Prop();
		// Props under 4.5 s old are listed before the swipe; afterwards a destroyed one compares
		// equal to null through Unity's destroyed-object check, and that count must match the
		// hitting entries.
		List<GameObject> props = Engine.Objects.Where(p => p.layer == 10 && p.GetComponent<BallManager>().activeTime < 4.5f).ToList();
		string splat = Play.Swipe(prop);
		Assert.Contains(props, p => !p);
		Assert.Equal(props.Count(p => !p), Play.Count(splat, "hitting "));
		Assert.NotNull(GameObject.Find("Splat(Clone)"));
		// While the splat is up a swiped ball prints no hit; 3.5 s later the splat is gone and
		// hits print again.
		Assert.DoesNotContain("Ball_hit", Play.Swipe(Play.Ball()));
		Play.Run("wait 3.5");
		Assert.Null(GameObject.Find("Splat(Clone)"));
		Assert.Contains("Ball_hit", Play.Swipe(Play.Ball()));

		// Long enough for a time power a swiped ball may hit on its way.
		string end = Play.Run("wait 70");
		// By now the game has ended: the score text equals the static score, that value goes to
		// leaderboard 1181607, and no congratulations alert appears.
		Assert.Equal("" + BallGenerator.score, Text("Score"));
		Assert.Contains("leaderboard 1181607: submit " + BallGenerator.score, end);
		Assert.DoesNotContain("alert: Congratulations", end);

		// A second game, its score raised past 350 by hand.
		Play.Run("load SmashMode", "wait 0.1");
		// Set after the load, so the new game ends at 351 and must print exactly one
		// congratulations alert.
		BallGenerator.score = 351;
		end = Play.Run("wait 62");
		Assert.Contains("leaderboard 1181607: submit 351", end);
		Assert.Equal(1, Lines(end, "alert: Congratulations"));
	}

	[Fact]
	public void KnockModeBoardsPayMoneyAndTheGameEndsWithTheLives()
	{
		Play.To("KnockMode");
		int[] before = Numbers("Piggy");
		for (int i = 1; i <= 6; i++) Assert.Equal("piggy_" + before[i - 1], Play.Texture("Piggy" + i));

		// Picks the piggy that holds 5, which must pay 5000 and credit 5000 each to Helmet, Shoe
		// and Ticket.
		string piggy = "Piggy" + (Array.IndexOf(before, 5) + 1);
		Play.Swipe(Play.Ball());
		string o = Play.Run("hit " + piggy);
		Assert.Equal("5000", Text("ScoreNumber"));
		foreach (string reward in new[] { "Helmet", "Shoe", "Ticket" }) Assert.Equal(5000, RewardsTracker.GetInstance().GetCurrentStatus(reward));
		Assert.Contains("Dialog shows nodinner", o);
		Assert.NotNull(GameObject.Find("Coin(Clone)"));
		Assert.Equal("gratification_5", Play.Texture("Picture(Clone)"));
		int[] after = Numbers("Piggy");
		Play.Run("wait 1.9");
		Assert.False(GameObject.Find(piggy).renderer.enabled);

		// Two reshuffles keeping the order is too rare to matter.
		string other = "Piggy" + (piggy == "Piggy1" ? 2 : 1);
		// Character 6 of piggy_N is the picture digit, and subtracting '1' gives the pay index;
		// for piggy_3 that is 2, so 2000 is added to the 5000 already scored.
		int paid = 5000 + pay[Play.Texture(other)[6] - '1'];
		Play.Ball();
		Play.Run("hit " + other);
		Assert.Equal("" + paid, Text("ScoreNumber"));
		// The numbers must have reshuffled after at least one of the two hits.
		Assert.True(!before.SequenceEqual(after) || !after.SequenceEqual(Numbers("Piggy")));
		Play.Run("wait 0.2");
		Assert.True(GameObject.Find(piggy).renderer.enabled);

		// Until no life is left, each 0.1 s checks the icon's draw line: with lifeCount 3 it must
		// end (957, 0, 3, 56) from (0, 0, 3, 1), with the widths following the count.
		for (o = string.Empty; GameManager.lifeCount > 0; o += Play.Run("wait 0.1")) Assert.EndsWith("(" + (960 - GameManager.lifeCount) + ", 0, " + GameManager.lifeCount + ", 56) from (0, 0, " + GameManager.lifeCount + ", 1) borders 0 0 0 0", Lives());
		Assert.Contains("miss life", o);
		o += Play.Run("wait 0.1");
		// Once the lives are gone the icon is no longer drawn, the score equals the money paid,
		// the money result exists and the amount goes to leaderboard 1181617.
		Assert.Null(Lives());
		Assert.Equal("" + paid, Text("Score"));
		Assert.NotNull(GameObject.Find("GGMoney"));
		Assert.Contains("leaderboard 1181617: submit " + paid, o);
	}

	[Fact]
	public void CenturyBallsAddTheirNumbersTheTimerCountsUpAndTheCenturyEndsIt()
	{
		Play.To("Century");
		Assert.Equal("00:00", Text("Timer"));
		int[] before = Numbers("LevelBall");
		// Each LevelBall's child texture is ball_ followed by that ball's number.
		for (int i = 1; i <= 6; i++) Assert.Equal("ball_" + before[i - 1], GameObject.Find("LevelBall" + i).transform.GetChild(0).renderer.material.mainTexture.name);
		Play.Swipe(Play.Ball());
		Play.Run("hit LevelBall2");
		Assert.Equal("" + before[1], Text("ScoreNumber"));
		int[] after = Numbers("LevelBall");
		Play.Ball();
		Play.Run("hit LevelBall5");
		// The score adds the numbers of the balls hit, read before each hit because the numbers
		// reshuffle: before[1] for LevelBall2, then after[4] for LevelBall5.
		Assert.Equal("" + (before[1] + after[4]), Text("ScoreNumber"));
		Assert.True(!before.SequenceEqual(after) || !after.SequenceEqual(Numbers("LevelBall")));

		Play.Run("wait 102");
		Assert.StartsWith("01:4", Text("Timer"));
		// The score is raised to 50 and 100 by hand, not by twenty hits.
		BallGenerator.score = 50;
		// With the score at 50, the half-century banner shows within 3.9 s and is hidden 0.2 s
		// later.
		Play.Run("wait 3.9");
		Renderer half = GameObject.Find("HalfCenturyBanner").renderer;
		Assert.True(half.enabled);
		Play.Run("wait 0.2");
		Assert.False(half.enabled);

		BallGenerator.score = 100;
		Play.Run("wait 0.1");
		Assert.True(GameObject.Find("CenturyBanner").renderer.enabled);
		// At 100 the century banner shows within 0.1 s; 4.1 s later the score text equals the
		// timer and the whole seconds of gameTime are submitted.
		string o = Play.Run("wait 4.1");
		Assert.Equal(Text("Timer"), Text("Score"));
		Assert.Contains("leaderboard 1181627: submit " + (int)BallGenerator.gameTime, o);
		// The game-over screen weighs the time it submitted (past 100 s here), not the score, against the board's best.
		Assert.Equal(1, PlayerPrefs.GetInt("winnerWinnerChickenDinner"));
	}

	[Fact]
	public void ShuffleGivesEachOfOneToSixOnce()
	{
		foreach (string prefix in new[] { "Piggy", "LevelBall" })
		{
			Play.To(prefix == "Piggy" ? "KnockMode" : "Century");
			HashSet<string> orders = new HashSet<string>();
			// Each of the 200 reshuffles must give a permutation of 1 to 6, and more than 20
			// distinct orders must appear.
			for (int n = 0; n < 200; n++)
			{
				if (prefix == "Piggy") ModeManager.GetInstance().SwapBoards();
				else ModeManager.GetInstance().SwapBalls();
				orders.Add(string.Join(",", Numbers(prefix)));
			}
			Assert.True(orders.Count > 20);
		}
	}

	[Fact]
	public void EachPiggyPaysTheMoneyOfItsPicture()
	{
		Play.To("KnockMode");
		for (int k = 1; k <= 6; k++)
		{
			TargetBoardScript board = GameObject.Find("Piggy" + k).GetComponent<TargetBoardScript>();
			// Forces piggy k onto picture k and refreshes its textures; the hit must add pay[k −
			// 1] and one coin, except picture 6, which pays 0 and makes no coin.
			board.SetBoardNumber(k);
			board.SwapTextures();
			int score = BallGenerator.score, coins = Engine.Objects.Count(g => g.name == "Coin(Clone)");
			Play.Ball();
			Play.Run("hit Piggy" + k);
			Assert.Equal(pay[k - 1], BallGenerator.score - score);
			Assert.Equal(coins + (k < 6 ? 1 : 0), Engine.Objects.Count(g => g.name == "Coin(Clone)"));
		}
	}

	[Fact]
	public void SixesAndFoursBuildOneStreakThatAnyOtherNumberOrAMissEnds()
	{
		Play.To("Century");
		// Hits of 6, 6, 6 and 4 raise the streak to 4, a 5 resets it to 0, and the next 4 starts
		// it again at 1; the static count and ModeManager's copy must agree.
		int[] hits = { 6, 6, 6, 4, 5, 4 };
		int[] streak = { 1, 2, 3, 4, 0, 1 };
		for (int i = 0; i < 6; i++)
		{
			GameObject.Find("LevelBall" + (i + 1)).GetComponent<ScoreLevelBallMovement>().SetBallNumber(hits[i]);
			Play.Ball();
			Play.Run("hit LevelBall" + (i + 1));
			Assert.Equal(streak[i], ScoreLevelBallMovement.count);
			Assert.Equal(streak[i], ModeManager.GetInstance().count);
		}
		// A ball swiped down hits no number; its time-out ends the streak.
		Play.Swipe(Play.Ball(0.15f), -150);
		Play.Run("wait 5");
		Assert.Equal(0, ScoreLevelBallMovement.count);
	}

	[Fact]
	public void HalfCenturyAndCenturyEachShowOnce()
	{
		Play.To("Century");
		// Scores set by hand.
		BallGenerator.score = 50;
		// Score 50 shows the half banner, which is off again by 4.2 s; 99 shows nothing.
		string o = Play.Run("wait 4.2");
		BallGenerator.score = 99;
		o += Play.Run("wait 1");
		Assert.False(GameObject.Find("HalfCenturyBanner").renderer.enabled);
		Assert.False(GameObject.Find("CenturyBanner").renderer.enabled);
		BallGenerator.score = 100;
		// 100 shows and then hides the century banner and ends the game once: two clapping-sound
		// lines in all, one submission and one GameOver object.
		o += Play.Run("wait 6");
		Assert.False(GameObject.Find("CenturyBanner").renderer.enabled);
		Assert.Equal(2, Lines(o, "sound: crowd clapping 2"));
		Assert.Equal(1, Lines(o, "leaderboard 1181627: submit"));
		Assert.Single(Engine.Objects, g => g.name == "GameOver(Clone)");
	}

	[Fact]
	public void OnlyAMissedBallCostsALifeAndOnlyKnockModeEndsAtNone()
	{
		foreach (string scene in new[] { "SmashMode", "Century" })
		{
			Play.To(scene);
			// In these two modes, 12 s of idle play leaves lifeCount below 1, yet the game is not
			// over.
			Play.Run("wait 12");
			Assert.True(GameManager.lifeCount < 1);
			Assert.False(BallGenerator.gameOver);
		}
		// A prop, a hit ball and an idle ball checked at one instant.
		BallManager prop = Prop().GetComponent<BallManager>();
		Play.Swipe(Play.Ball());
		BallManager hit = Play.Balls().Select(g => g.GetComponent<BallManager>()).First(b => b.GetState() == 1);
		BallManager idle = Play.Ball().GetComponent<BallManager>();
		int lives = GameManager.lifeCount;
		prop.CheckIdleStatus();
		hit.CheckIdleStatus();
		Assert.Equal(lives, GameManager.lifeCount);
		idle.CheckIdleStatus();
		Assert.Equal(lives - 1, GameManager.lifeCount);
	}
}

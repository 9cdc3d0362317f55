/*
 * Plays scenes through the Play and Host helpers and checks achievements, rewards and the remark
 * panel by what they log, save in PlayerPrefs and show. Swipe, HitUntil and Target wrap the
 * retries a flick needs, because a ball may not be idle or a target may not yet show. The unlock
 * checks read "achievement unlocked: " lines from the captured console and the "Achieved" keys in
 * PlayerPrefs.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class AchievementTests
{
	/// <summary>
	/// Four Board6 hits reaching 24 make six a hit, so three give 18, under Smasher's rule of 20,
	/// and the fourth unlocks it.
	/// </summary>
	[Fact]
	public void ScoreInPlayUnlocksOnceBannerSlidesDownAndUpAndGameOverAsksToBrag()
	{
		Play.To("SmashMode");
		AchievementController a = Play.Achievements();
		string said = Swipe("Board6") + Swipe("Board6") + Swipe("Board6");
		Assert.Equal(0, PlayerPrefs.GetInt("SmasherAchieved"));
		said += Swipe("Board6");
		Assert.Equal("24", GameObject.Find("ScoreNumber").GetComponent<TextMesh>().text);
		// Exactly one unlock line is expected across all four swipes, so passing 20 again must not
		// announce it twice.
		Assert.Equal(1, Play.Count(said, "achievement unlocked: 1681502"));
		Assert.Equal(1, PlayerPrefs.GetInt("SmasherAchieved"));
		// The banner is at 160 after 1.1 s, still there at 3.9 s, and back at 216 by 5.2 s.
		Play.Run("wait 1.1");
		Assert.Equal(160f, a.Achievement.transform.localPosition.y);
		string shown = Play.Run("show");
		Assert.Contains("Achievement: AchievementBanner", shown);
		Assert.Contains("AchText: text \"\"Smasher\"\"", shown);
		Assert.Contains("AchDescription: text \"Get a score of 20+ in smash mode.\"", shown);
		Play.Run("wait 2.8");
		Assert.Equal(160f, a.Achievement.transform.localPosition.y);
		Play.Run("wait 1.3");
		Assert.Equal(216f, a.Achievement.transform.localPosition.y);
		// Sixty seconds is long enough for the game to end; its screen must offer to brag about
		// the unlock.
		said = Play.Run("wait 60");
		Assert.Contains("alert: Congrats! | You have unlocked an achievement.", said);
		Assert.Contains("? | Brag it! | Not Now", said);
	}

	/// <summary>
	/// The first piggy_5 hit leaves ShoeAchieved at 0 and the second sets it, so the shoe needs
	/// two.
	/// </summary>
	[Fact]
	public void KnockMoneyUnlocksTheShoeSavedAndShownOnTheRewardsScreen()
	{
		Play.To("KnockMode");
		Swipe(Target("piggy_5"));
		Assert.Equal(0, PlayerPrefs.GetInt("ShoeAchieved"));
		Swipe(Target("piggy_5"));
		Assert.Equal(1, PlayerPrefs.GetInt("ShoeAchieved"));
		// The corner click and then the settings, reward and plain buttons open the rewards
		// screen, with a second between clicks.
		Play.Run("click 40 30", "wait 1", "click PauseSettingsButton", "wait 1", "click RewardButton", "wait 1", "click Button");
		// An unlocked reward shows white with its lock hidden, while a locked one (the bat) is
		// gray with its lock shown.
		Assert.True(GameObject.Find("ShoeGO").active);
		Assert.Equal(Color.white, GameObject.Find("ShoeGO").renderer.material.color);
		Assert.False(GameObject.Find("ShoeLock").renderer.enabled);
		Assert.Equal(Color.gray, GameObject.Find("BatGO").renderer.material.color);
		Assert.True(GameObject.Find("BatLock").renderer.enabled);
	}

	/// <summary>
	/// The panel rests at 9.954412 and rises to 10.80257; each remark picks the face, Happy for
	/// praise and Angry for nodinner.
	/// </summary>
	[Fact]
	public void RemarksRiseWithTheirFaceHoldTwoSecondsAndGoDown()
	{
		Play.To("Century");
		Transform panel = GameObject.FindGameObjectWithTag("DialogManager").transform;
		HitUntil("ball_4", "excellent");
		Assert.Equal("Happy", Play.Texture("Character"));
		HitUntil("ball_6", "greatShot");
		Play.Run("wait 1.1");
		// After 1.1 s the panel is up, after 2.9 s it has held, and after 4.2 s it is back down.
		Assert.Equal(10.80257f, panel.position.y);
		Play.Run("wait 1.8");
		Assert.Equal(10.80257f, panel.position.y);
		Play.Run("wait 1.3");
		Assert.Equal(9.954412f, panel.position.y);
		Play.To("KnockMode");
		Swipe(Target("piggy_1"));
		Assert.Equal("nodinner", Play.Texture("Dialog"));
		Assert.Equal("Angry", Play.Texture("Character"));
	}

	/// <summary>
	/// Every prop but bucket1 has a trigger collider, and each window gets its own material copy
	/// with its own texture.
	/// </summary>
	[Fact]
	public void PropsGetCollidersAndBreakOnceFeedingBirdAndCatAchievements()
	{
		Play.To("SmashMode");
		foreach (string p in new[] { "win1", "winL2", "plant1", "bucket1", "cat1", "bird1", "scooter1" })
		{
			Assert.NotNull(GameObject.Find(p).GetComponent<InteractiveProps>());
			Assert.Equal(p != "bucket1", GameObject.Find(p).GetComponent<BoxCollider>().isTrigger);
		}
		ChangeWinMaterial back = GameObject.Find("Backdrop").GetComponent<ChangeWinMaterial>();
		// Swapping the cat's effect for the Coin prefab makes a cat break tell itself apart from a
		// bird's Particle.
		back.catParticle = Prefabs.Coin;
		Material w1 = GameObject.Find("win1").renderer.material, w2 = GameObject.Find("winL2").renderer.material;
		Assert.NotSame(back.windowsMaterial, w1);
		Assert.NotSame(w1, w2);
		Assert.Null(back.windowsMaterial.mainTexture);
		Assert.Equal("win1", w1.mainTexture.name);
		Assert.Equal("winL2", w2.mainTexture.name);
		AchievementController a = Play.Achievements();
		string said = Swipe("bird1");
		GameObject bird = GameObject.Find("bird1");
		Assert.False(bird.renderer.enabled);
		Assert.Equal(bird.transform.position, GameObject.Find("Particle(Clone)").transform.position);
		Assert.Contains("achievement unlocked: 1681432", said);
		// A second hit on the broken bird adds nothing: both bird achievements stay at 1 and no
		// second particle is made.
		Swipe("bird1");
		Assert.Equal(1, a.GetCurrentAchievementStatus("Birdie"));
		Assert.Equal(1, a.GetCurrentAchievementStatus("WingsOnFire"));
		Assert.Equal(1, Count("Particle(Clone)"));
		said = Swipe("cat1");
		Assert.False(GameObject.Find("cat1").renderer.enabled);
		Assert.Equal(GameObject.Find("cat1").transform.position, GameObject.Find("Coin(Clone)").transform.position);
		Assert.Contains("achievement unlocked: 1681452", said);
		// Bucket and scooter stay visible and spawn nothing, so the two effects are the bird's
		// particle and the cat's coin.
		Swipe("bucket1");
		Swipe("scooter1");
		Assert.True(GameObject.Find("bucket1").renderer.enabled);
		Assert.True(GameObject.Find("scooter1").renderer.enabled);
		Assert.Equal(2, Count("Particle(Clone)") + Count("Coin(Clone)"));
		Assert.Equal(1, a.GetCurrentAchievementStatus("CatLover"));
	}

	/// <summary>
	/// Console output is captured from here, so the log holds only this test's lines.
	/// </summary>
	[Fact]
	public void EachAchievementUnlocksAtItsRuleOnceAndStaysAfterReset()
	{
		Play.Start();
		Play.Run("wait 0.1");
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		AchievementController a = Play.Achievements();
		// Setting 99 and then 2 must leave TheTon (index 0) locked; after the reset, 100 unlocks
		// it.
		a.SetCurrentAchievementStatus("TheTon", 99);
		a.SetCurrentAchievementStatus("TheTon", 2);
		Assert.False(a.GetAchievement(0));
		a.ResetAchievements();
		a.SetCurrentAchievementStatus("TheTon", 100);
		a.GetCurrentSession();
		a.SetCurrentAchievementStatus("TheTon", 0);
		a.GetCurrentSession();
		// Both session reports announce the one unlock, so setting TheTon to 0 does not clear it
		// from the session.
		Assert.Equal(2, Play.Count(log.ToString(), "You have unlocked an achievement."));
		string[] names = { "Striker", "Slash", "Birdie", "BatACat", "Powered", "HotSpot", "WingsOnFire", "CatLover", "Smasher" };
		int[] rules = { 3, 3, 1, 1, 5, 1, 3, 3, 20 };
		string[] ids = { "1681412", "1681422", "1681432", "1681452", "1681462", "1681472", "1681482", "1681492", "1681502" };
		// Each achievement stays locked at its rule minus one and unlocks when one more is set;
		// index i + 1 skips TheTon. For Smasher, 19 and then 1 make 20.
		for (int i = 0; i < names.Length; i++)
		{
			a.SetCurrentAchievementStatus(names[i], rules[i] - 1);
			Assert.False(a.GetAchievement(i + 1), names[i]);
			a.SetCurrentAchievementStatus(names[i], 1);
			Assert.True(a.GetAchievement(i + 1), names[i]);
			Assert.Equal(1, PlayerPrefs.GetInt(names[i] + "Achieved"));
			Assert.Contains("achievement unlocked: " + ids[i], log.ToString());
		}
		// The list holds all ten in the order they were unlocked, with TheTon's spacing kept as
		// the code writes it.
		Assert.Equal("TheTon , Striker, Slash, Birdie, BatACat, Powered, HotSpot, WingsOnFire, CatLover, Smasher", a.achievementString);
		// Adding to the already unlocked Striker must not re-announce it, so the banner text stays
		// on the last unlock, Smasher.
		a.SetCurrentAchievementStatus("Striker", 1);
		Assert.Equal("\"Smasher\"", a.AchText.text);
		a.GetCurrentSession();
		Assert.Contains("You have unlocked some achievements.", log.ToString());
		// After a reset the next session must not repeat the "some achievements" message, so the
		// count stays 1.
		a.ResetAchievements();
		a.GetCurrentSession();
		Assert.Equal(1, Play.Count(log.ToString(), "some achievements"));
		// The reset zeroes each session's progress but leaves all ten unlocked.
		for (int i = 0; i < 10; i++)
		{
			Assert.Equal(0, a.achievementList[i].CurrentSessionProgress);
			Assert.True(a.GetAchievement(i));
		}
	}

	/// <summary>
	/// Rewards follow the same rule-minus-one pattern as achievements: Bat at 50, Gloves and Pad at
	/// 6, Helmet at 20000, Ticket at 100000.
	/// </summary>
	[Fact]
	public void EachRewardUnlocksAtItsThresholdAndStaysWhenProgressResets()
	{
		Play.Start();
		RewardsTracker r = RewardsTracker.GetInstance();
		string[] names = { "Bat", "Gloves", "Pad", "Helmet", "Ticket" };
		int[] ids = { 1, 2, 3, 4, 5 };
		int[] rules = { 50, 6, 6, 20000, 100000 };
		for (int i = 0; i < names.Length; i++)
		{
			r.SetCurrentStatus(names[i], rules[i] - 1);
			Assert.False(r.GetReward(ids[i]), names[i]);
			r.SetCurrentStatus(names[i], 1);
			Assert.True(r.GetReward(ids[i]), names[i]);
			Assert.Equal(1, PlayerPrefs.GetInt(names[i] + "Achieved"));
		}
		// The reset zeroes every count, yet the Ticket (id 5) stays unlocked.
		r.ResetRewards();
		foreach (string n in names)
			Assert.Equal(0, r.GetCurrentStatus(n));
		Assert.True(r.GetReward(5));
	}

	[Fact]
	public void RemarksShowAtTheirExactCountsInPriorityOrder()
	{
		Play.To("KnockMode");
		DialogueController d = GameObject.FindGameObjectWithTag("DialogManager").GetComponent<DialogueController>();
		// With nodinner at 2 and greatShot at 4 both set, only greatShot's picture and the happy
		// face are expected.
		d.SetCurrentDialogStatus("nodinner", 2);
		d.SetCurrentDialogStatus("greatShot", 4);
		Assert.Equal("greatShot", Play.Texture("Dialog"));
		Assert.Equal("Happy", Play.Texture("Character"));
		Play.Run("wait 1.1");
		Assert.Equal(9.954412f, d.transform.position.y);
		// A new count replaces the shown remark at once, face included.
		d.SetCurrentDialogStatus("kid", 1);
		Assert.Equal("kid", Play.Texture("Dialog"));
		Assert.Equal("Angry", Play.Texture("Character"));
		// Once the panel has risen, held and gone down, a remark after the achieved one slides up again.
		Play.Run("wait 4.2");
		Assert.Equal(9.954412f, d.transform.position.y);
		d.SetCurrentDialogStatus("greatfuture", 104);
		Assert.Equal("greatfuture", Play.Texture("Dialog"));
		Assert.Equal("Happy", Play.Texture("Character"));
		Host.Frames(1);
		// One frame after greatfuture the panel is just above its rest height of 9.954412, so it
		// has started to rise again.
		Assert.InRange(d.transform.position.y, 9.96f, 10.1f);
		d.SetCurrentDialogStatus("excellent", 3);
		Assert.Equal("excellent", Play.Texture("Dialog"));
	}

	/// <summary>Swipes idle balls right of the pause button until one is hit, and puts it on the target.</summary>
	static string Swipe(string target)
	{
		// At most 40 tries, 0.2 s apart, or 8 s of play, before the test fails.
		for (int i = 0; i < 40; i++, Play.Run("wait 0.2"))
		{
			GameObject ball = Play.Ball(0.1f);
			string said = Play.Swipe(ball);
			// State 1 means the flick took, and only then is the ball sent to the target; the
			// returned text is the swipe's log plus the hit's.
			if (ball.GetComponent<BallManager>().GetState() == 1) return said + Play.Run("hit " + target);
		}
		// The return is never reached; it only satisfies the compiler.
		Assert.Fail("no ball to swipe");
		return null;
	}

	/// <summary>Hits the numbered ball, a second apart, until the remark shows (three times at most).</summary>
	static void HitUntil(string number, string remark)
	{
		// The loop stops as soon as the remark shows, waiting 1.1 s before each swipe so the panel
		// can move.
		for (int i = 0; i < 3 && Play.Texture("Dialog") != remark; i++)
		{
			Play.Run("wait 1.1");
			Swipe(Target(number));
		}
		Assert.Equal(remark, Play.Texture("Dialog"));
	}

	/// <summary>The shown piggy or numbered ball with the picture named, waiting for one.</summary>
	static string Target(string texture)
	{
		for (int i = 0; i < 40; i++)
		{
			GameObject t = Array.Find(GameObject.FindGameObjectsWithTag("TargetBall"), g =>
			{
				// A target whose picture sits on its first child is checked there, otherwise on
				// its own renderer; a hidden one is skipped.
				Renderer r = g.transform.childCount > 0 ? g.transform.GetChild(0).renderer : g.renderer;
				return r.enabled && r.material.mainTexture.name == texture;
			});
			if (t) return t.name;
			Play.Run("wait 0.1");
		}
		// After 4 s without a match the name "none" is returned, so the hit that follows names
		// nothing.
		return "none";
	}

	static int Count(string name)
	{
		// Counts by exact name, so every "(Clone)" copy left in the scene is counted.
		return Engine.Objects.FindAll(g => g.name == name).Count;
	}
}

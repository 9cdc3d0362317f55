/*
 * Checks that the Shoe reward stays locked after a status of 9999, then unlocks, is saved and is
 * logged once.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RewardsTests
{
	[Fact]
	public void ThresholdReachedUnlocksOnceAndIsSaved()
	{
		Engine.Reset();
		// Clearing the cached singleton makes GetInstance build a fresh tracker, so earlier tests
		// cannot leak state.
		RewardsTracker._instance = null;
		RewardsTracker rewards = RewardsTracker.GetInstance();
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		rewards.SetCurrentStatus("Shoe", 9999);
		Assert.False(rewards.GetReward(0));
		Assert.Equal(0, PlayerPrefs.GetInt("ShoeAchieved"));
		rewards.SetCurrentStatus("Shoe", 1);
		// The repeated update checks that an unlocked reward is not logged twice.
		rewards.SetCurrentStatus("Shoe", 1);
		Assert.True(rewards.GetReward(0));
		Assert.Equal(1, PlayerPrefs.GetInt("ShoeAchieved"));
		Assert.Single(log.ToString().Split('\n'), l => l.Contains("rewardName") && l.Contains("Shoe"));
	}
}

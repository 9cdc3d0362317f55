// Stand-in for the GREE SDK's callback events and its abstract dialog callback (BasicCallback).
using System;
using System.Collections;

namespace Gree.Unity
{
	public static class CallbackFetcherOpenFeint
	{
		public static Action<string> OnUserLoggedInToOF, OnUserLoggedOutOfOF;
		public static Action<bool> OnAchievementUnlocked, OnHighScoreSubmitted;
		public static Action<string, string> OnAchievementIconLoad;
		public static Action<bool, string> OnAchievementElementLoaded;
		public static Action<Hashtable> OnAchievementPropertiesFetched;
		public static Action<bool, double, string> OnLeaderboardHighScoreFetched;

		internal static void Raise(Action<bool> e, bool result) { if (e != null) e(result); }
	}

	public static class CallbackFetcherProperties
	{
		public static Action<bool> OnPropertiesLoaded;
	}

	public abstract class BasicCallback
	{
		public abstract void OnSucceed();
		public abstract void OnError();
		public abstract void OnCancel();
	}
}

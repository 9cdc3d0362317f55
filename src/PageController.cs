/*
 * Routes named UI button presses through one switch that loads scenes, opens external share pages,
 * starts a purchase, shows alerts and swaps overlay screens. PageElement reaches ButtonClicked
 * through the static pController, which Start assigns, so clicks only work after this component's
 * Start has run. Overlays form a stack: settings (newGO) hides the main menu or pause screen, and
 * help, credits and rewards hide settings. Each back case destroys the top screen and reactivates
 * the one beneath it. lastClickTime debounces presses, and currentState records which back or
 * resume action the visible screen expects.
 */
using System;
using UnityEngine;

public class PageController : MonoBehaviour
{
	/// <summary>
	/// Set true only when a click reaches the end of ButtonClicked, and cleared again in Update.
	/// </summary>
	public bool clickedThisFrame;

	/// <summary>
	/// Assigned in Start; stays null until then, and PageElement calls ButtonClicked through it.
	/// </summary>
	public static PageController pController;

	public GameObject settingsPrefab;

	public GameObject RewardsPrefab;

	public GameObject mainGame;

	public GameObject loadPref;

	public GameObject helpPref;

	public GameObject creditPref;

	/// <summary>
	/// The open settings screen. Help, Credit and Reward cases hide it and their back cases
	/// reactivate it, so those cases need a settings screen to exist first.
	/// </summary>
	private GameObject newGO;

	private GameObject rewardScreen;

	private GameObject helpScreen;

	private GameObject credit;

	private Vector3 lastPosition;

	public static float delX;

	public static float delY;

	public static bool isMouseMovedAfterTouch;

	/// <summary>
	/// Starts at 10 so the first click is not treated as a repeat. OnGUI raises it toward 10, and
	/// each accepted click resets it to 0.
	/// </summary>
	public float lastClickTime = 10f;

	private bool _clickedThisFrame;

	private float _timeTaken;

	private float _distance;

	private float avereageSpeed;

	private int frameCounter;

	/// <summary>
	/// Holds the expected back or resume action, e.g. "CancelButton" while settings is open or
	/// "PauseResumeButton" over the pause screen. It is empty after quit, restart or resume.
	/// </summary>
	public string currentState = string.Empty;

	private string keyField = string.Empty;

	/// <summary>
	/// Help page index, kept within 0..7 by the forward and backward cases; closing help does not
	/// reset it.
	/// </summary>
	private int ind = 0;

	/// <summary>
	/// The share fields below are query fragments, most ending in '&amp;'. The "Facebook" case
	/// joins them in declaration order into one URL.
	/// </summary>
	private string appid = "http://www.facebook.com/dialog/feed? app_id=YOUR_FACEBOOK_APP_ID&";

	private string appUrl = "link=http://www.zennoza.com/fkscricketdrive/FKSCricketDrive.php?platform=android&";

	private string picLocation = "picture=http://www.zennoza.com/fkscricketdrive/Fks_IOS_512.pngg&";

	private string name = "name=FKS Cricket Drive &";

	private string textAndroid = "description= I am smashing %20Sixes and more in %20FKS on Android.%20 Be a part of the joyride%20 now.&";

	private string redirectUrl = "redirect_uri=http://www.facebook.com/";

	private string tweetAndroidAppurl = "http://twitter.com/?status=I am smashing %20Sixes and more in %20FKS on Android.%20 Be a part of the joyride%20 now. @Zennoza_ %20 @melretro http://www.zennoza.com/fkscricketdrive/FKSCricketDrive.php?platform=android";

	private string textAndroidTweet = "description= I am smashing %20Sixes and more in %20FKS on Android.%20 Be a part of the joyride%20 now.@Zennoza_ %20 @melretro&";

	/// <summary>
	/// Null until SetPauseScreenControl runs; PauseSettingsButton, and CancelButton outside
	/// MainMenu, depend on it.
	/// </summary>
	private GameObject pauseScreen;

	public static bool isKeyboardOpened;

	private void Start()
	{
		pController = this;
		if (pController == null)
		{
			print("Obj null");
		}
		print("Page controller start");
	}

	private void Update()
	{
		clickedThisFrame = false;
	}

	public void OnGUI()
	{
		// Only Repaint events advance the timer because OnGUI runs several times per frame. Adding
		// deltaTime on every event would count a frame more than once. It stops growing once it
		// reaches 10.
		if (Event.current.type == EventType.Repaint && lastClickTime < 10f)
		{
			lastClickTime += Time.deltaTime;
		}
	}

	public void ButtonClicked(string _name)
	{
		print(_name);
		// A click within 0.5 s of the last accepted one is ignored, e.g. clicks at 0 s and 0.3 s
		// give one action. The check is skipped while timeScale is 0, because deltaTime is then 0
		// and the timer could never pass 0.5, which would lock the pause menu.
		if (lastClickTime < 0.5f && Time.timeScale != 0f)
		{
			print("2 clicks " + lastClickTime);
			return;
		}
		// Reset before the switch, so even cases that return early start a new 0.5 s window. Those
		// early returns skip the sound and the clickedThisFrame flag.
		lastClickTime = 0f;
		switch (_name)
		{
		case "KnockButton":
			// Knock and Century modes need PlayerPrefs "paid" equal to 1; otherwise the click is
			// dropped silently.
			if (PlayerPrefs.GetInt("paid") != 1)
			{
				return;
			}
			// Removes the menu and spawns the loading prefab before the scene load starts.
			DeactivateMenu();
			Application.LoadLevel("KnockMode");
			break;
		case "OpenfeintButton":
			OpenFeint.LaunchDashboard();
			break;
		case "CentuaryButton":
			if (PlayerPrefs.GetInt("paid") != 1)
			{
				return;
			}
			DeactivateMenu();
			Application.LoadLevel("Century");
			break;
		case "SmashButton":
			DeactivateMenu();
			print("smash");
			Application.LoadLevel("SmashMode");
			break;
		case "Facebook":
			Application.OpenURL(appid + appUrl + picLocation + name + textAndroid + redirectUrl);
			break;
		case "Twitter":
			Application.OpenURL(tweetAndroidAppurl);
			break;
		case "MoreGames":
			Application.OpenURL("http://www.zennoza.com/Video-Game-Development-Gamesreleased.html");
			break;
		case "Don2":
			Application.OpenURL("http://www.zennoza.com/Video-Game-Development-Gamesreleased.html");
			break;
		case "Route66":
			Application.OpenURL("http://www.zennoza.com/Video-Game-Development-Gamesreleased.html");
			break;
		case "SettingsButton":
			// The main menu is hidden, not destroyed, so CancelButton can reactivate it.
			mainGame.SetActiveRecursively(false);
			newGO = Instantiate(settingsPrefab) as GameObject;
			currentState = "CancelButton";
			break;
		case "PauseSettingsButton":
			pauseScreen.SetActiveRecursively(false);
			newGO = Instantiate(settingsPrefab) as GameObject;
			// From the pause screen, settings is put at fixed world coordinates and 0.75 scale
			// instead of the prefab's own placement.
			newGO.transform.position = new Vector3(497.0718f, -1.219762f, 4.772686f);
			newGO.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
			currentState = "CancelButton";
			break;
		case "CancelButton":
			// Cancel button
			if (Application.loadedLevelName == "MainMenu")
			{
				mainGame.SetActiveRecursively(true);
				currentState = "MainMenu";
			}
			else
			{
				currentState = "PauseResumeButton";
				pauseScreen.SetActiveRecursively(true);
			}
			// Settings is destroyed, not hidden, so the next settings press creates a fresh
			// instance.
			Destroy(newGO);
			break;
		case "PauseQuitButton":
			// Pause Quit button 
			Time.timeScale = 1f;
			currentState = string.Empty;
			GameObject.FindGameObjectWithTag("AchievementsController").GetComponent<AchievementController>().ResetAchievements();
			Application.LoadLevel("MainMenu");
			break;
		case "BuyButton":
			// Starts the purchase only when the full version is not yet recorded.
			if (PlayerPrefs.GetInt("paid") == 1)
			{
				return;
			}
			IABAndroid.purchaseProduct("fullversiongsfks");
			break;
		case "PauseRestartButton":
			// Pause restart button 
			Time.timeScale = 1f;
			currentState = string.Empty;
			GameObject.FindGameObjectWithTag("AchievementsController").GetComponent<AchievementController>().ResetAchievements();
			Application.LoadLevel(Application.loadedLevelName);
			break;
		case "RewardButton":
			// Rewards, help and credits hide settings in the same way. Outside MainMenu each is
			// moved to fixed coordinates and scale.
			newGO.SetActiveRecursively(false);
			rewardScreen = Instantiate(RewardsPrefab) as GameObject;
			currentState = "RewardBackButton";
			if (Application.loadedLevelName != "MainMenu")
			{
				rewardScreen.transform.position = new Vector3(488.0765f, 6.45015f, -4.946839f);
				rewardScreen.transform.localScale = new Vector3(0.8268198f, 0.8268198f, 0.8268198f);
			}
			break;
		case "CarWin":
			// No alert once the reward flag is 1; otherwise the text depends on paid status.
			if (PlayerPrefs.GetInt("winnerWinnerChickenDinner") == 1)
			{
				return;
			}
			if (PlayerPrefs.GetInt("paid") == 1)
			{
				EtceteraAndroid.showAlert("Special Reward!", "Top the leaderboard to earn this special reward!", "Ok");
			}
			else
			{
				EtceteraAndroid.showAlert("Special Reward!", "Buy the full version to unlock this special reward!", "Ok");
			}
			break;
		case "RewardBackButton":
			Destroy(rewardScreen);
			newGO.SetActiveRecursively(true);
			currentState = "CancelButton";
			break;
		case "PauseResumeButton":
			// Pause resume button 
			Time.timeScale = 1f;
			// BallGenerator.level picks the manager component on the "GameManager" object: 1
			// GameManager, 2 GameManager_Knock, 3 GameManager_CenturyLatest. Any other value only
			// restores timeScale and clears the state.
			if (BallGenerator.level == 1)
			{
				GameObject.Find("GameManager").GetComponent<GameManager>().Decactivate();
				ModeManager.GetInstance().DestroyPauseMenu();
			}
			else if (BallGenerator.level == 2)
			{
				GameObject.Find("GameManager").GetComponent<GameManager_Knock>().Decactivate();
				ModeManager.GetInstance().DestroyPauseMenu();
			}
			else if (BallGenerator.level == 3)
			{
				GameObject.Find("GameManager").GetComponent<GameManager_CenturyLatest>().Decactivate();
				ModeManager.GetInstance().DestroyPauseMenu();
			}
			currentState = string.Empty;
			break;
		case "Button":
			// Swaps the reward textures while staying on the rewards screen.
			GameObject.FindGameObjectWithTag("Rewards").GetComponent<RewardsLinker>().SwapTextures();
			currentState = "RewardBackButton";
			break;
		case "GGQuitButton":
			// GG Quit button 
			GameObject.FindGameObjectWithTag("AchievementsController").GetComponent<AchievementController>().ResetAchievements();
			Application.LoadLevel("MainMenu");
			currentState = string.Empty;
			break;
		case "GGRetryButton":
			// GG Retry button 
			GameObject.FindGameObjectWithTag("AchievementsController").GetComponent<AchievementController>().ResetAchievements();
			Application.LoadLevel(Application.loadedLevelName);
			currentState = string.Empty;
			break;
		case "HelpButton":
			newGO.SetActiveRecursively(false);
			helpScreen = Instantiate(helpPref) as GameObject;
			currentState = "HelpBackButton";
			if (Application.loadedLevelName != "MainMenu")
			{
				helpScreen.transform.position = new Vector3(494.5476f, 96.38484f, -4.946839f);
				helpScreen.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
			}
			break;
		case "CreditButton":
			newGO.SetActiveRecursively(false);
			credit = Instantiate(creditPref) as GameObject;
			currentState = "CreditBackButton";
			if (Application.loadedLevelName != "MainMenu")
			{
				credit.transform.position = new Vector3(498.1708f, 9.442459f, -189.7173f);
				credit.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
			}
			break;
		case "CreditBackButton":
			Destroy(credit);
			newGO.SetActiveRecursively(true);
			currentState = "CancelButton";
			break;
		case "HelpBackButton":
			Destroy(helpScreen);
			newGO.SetActiveRecursively(true);
			currentState = "CancelButton";
			break;
		case "HelpBackwardButton":
			// Clamped at 0 and 7. Pressing forward at 7 keeps 7 but still re-sends the index.
			if (ind > 0)
			{
				ind--;
			}
			GameObject.FindGameObjectWithTag("Help").GetComponent<HelpScreen>().SetIndex(ind);
			currentState = "HelpBackButton";
			break;
		case "HelpForwardButton":
			if (ind < 7)
			{
				ind++;
			}
			GameObject.FindGameObjectWithTag("Help").GetComponent<HelpScreen>().SetIndex(ind);
			currentState = "HelpBackButton";
			break;
		}
		// Reached only when the switch completes; debounced and locked-out clicks return before
		// this.
		GameObject.FindGameObjectWithTag("SoundHandler").GetComponent<SoundHandler>().Play("Selectingoptions", false);
		clickedThisFrame = true;
	}

	private void DeactivateMenu()
	{
		Destroy(GameObject.Find("MainMenu"));
		ActivateLoading();
	}

	public void SetPauseScreenControl()
	{
		// Must be called once a "PauseMenu"-tagged object exists; otherwise pauseScreen stays
		// null.
		pauseScreen = GameObject.FindGameObjectWithTag("PauseMenu");
	}

	private void ActivateLoading()
	{
		Instantiate(loadPref);
	}
}

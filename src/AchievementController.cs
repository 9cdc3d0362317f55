/*
 * Tracks ten achievements, saving each unlock as a PlayerPrefs flag and sliding a notification
 * panel down and back up when one is earned. Gameplay code reports progress through
 * SetCurrentAchievementStatus, which adds to a per-session counter and reruns UnlockAchievements.
 * When a threshold is met, UnlockAchievements calls SetAchievement and the OpenFeint unlock.
 * SetAchievement stores the flag, fills the panel text and raises triggerAchievementFall.
 * StateHandler turns that request into the states that Update animates each frame.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Gree.Unity;


public class Achievement {
	public string AchievementName;
	public string AchievementDisplayName;
	public string AchievementText;
	public int AchievementValue;
	public int CurrentSessionProgress; 
	public bool isAchieved;
	public bool triggerAchievementFall;
	public AchieveState State;
}

public class AchievementController : MonoBehaviour {
	
	public List<Achievement> achievementList; 
	
	
	private int NumberOfAchievements = 10;
	/// <summary>
	/// Notification panel whose local y position drives the state machine: 216 is the hidden top
	/// and 160 the shown bottom.
	/// </summary>
	public GameObject Achievement;
	public TextMesh AchText;
	public TextMesh AchDescription;
	public float stayTimer = 10.0f;
	private float stayTimerCount = 0.0f;
	private float sendTimerCount = 0.0f;
	private float transTime = 0.0f;
	/// <summary>
	/// Set by SetAchievement to request a fall, and cleared when the panel reaches the bottom.
	/// </summary>
	private bool triggerAchievementFall = false;
	private AchieveState currentAchievementState;
	public List<Achievement> currentList;	
	public string achievementString;
	
	/// <summary>
	/// Counts achievements newly unlocked since the last reset; it picks the separator in
	/// achievementString and the alert wording in GetCurrentSession.
	/// </summary>
	int currentSessionAchievements = 0;
	
	
	void Start () {
		
		// Keeps the controller alive across scene loads, so later screens can find it by tag and
		// read this session's counts.
		DontDestroyOnLoad(gameObject);
		
		achievementList = new List<Achievement>();
		currentList = new List<Achievement>(); 
			
		
		// Initialize all achievements with their default values	
		for(int i = 0; i < NumberOfAchievements; i++)
		{
			
			Achievement ach = new Achievement();
			switch(i)
			{
				case 0:
					ach.AchievementName = "TheTon";
					ach.AchievementText = "Score exactly 100 runs.";
					ach.AchievementValue = 20; //points in openFeint
					ach.AchievementDisplayName = "\"The Ton\"";
					// PlayerPrefs.GetInt returns 0 for a missing key, so an achievement never
					// unlocked on this device starts as not achieved; SetAchievement writes the
					// same name-plus-Achieved key.
					ach.isAchieved = PlayerPrefs.GetInt("TheTonAchieved") == 0 ? false : true;
					ach.CurrentSessionProgress = 0;
					ach.triggerAchievementFall = false;
					ach.State = AchieveState.None;
					break;
				
				case 1:
					ach.AchievementName = "Striker";
					ach.AchievementText = "Hit 3 continuous sixes.";
					ach.AchievementValue = 20;
					ach.AchievementDisplayName = "\"Striker\"";
					ach.isAchieved = PlayerPrefs.GetInt("StrikerAchieved") == 0 ? false : true;
					ach.CurrentSessionProgress = 0;
					ach.triggerAchievementFall = false;
					ach.State = AchieveState.None;
					break;
				
				case 2:
					ach.AchievementName = "Slash";
					ach.AchievementText = "Hit 3 continuous boundaries.";
					ach.AchievementValue = 20;
					ach.AchievementDisplayName = "\"Slash\"";
					ach.isAchieved = PlayerPrefs.GetInt("SlashAchieved") == 0 ? false : true;
					ach.CurrentSessionProgress = 0;
					ach.triggerAchievementFall = false;
					ach.State = AchieveState.None;
					break;
				
				case 3:
					ach.AchievementName = "Birdie";
					ach.AchievementText = "Hit a bird.";
					ach.AchievementValue = 10;
					ach.AchievementDisplayName = "\"Birdie\"";
					ach.isAchieved = PlayerPrefs.GetInt("BirdieAchieved") == 0 ? false : true;
					ach.CurrentSessionProgress = 0;
					ach.triggerAchievementFall = false;
					ach.State = AchieveState.None;
					break;
				
				case 4:
					ach.AchievementName = "BatACat";
					ach.AchievementText = "Hit a cat.";
					ach.AchievementValue = 10;
					ach.AchievementDisplayName = "\"Bat A Cat\"";
					ach.isAchieved = PlayerPrefs.GetInt("BatACatAchieved") == 0 ? false : true;
					ach.CurrentSessionProgress = 0;
					ach.triggerAchievementFall = false;
					ach.State = AchieveState.None;
					break;
				
				case 5:
					ach.AchievementName = "Powered";
					ach.AchievementText = "Collect 5 power ups in any mode";
					ach.AchievementValue = 30;
					ach.AchievementDisplayName = "\"Powered\"";
					ach.isAchieved = PlayerPrefs.GetInt("PoweredAchieved") == 0 ? false : true;
					ach.CurrentSessionProgress = 0;
					ach.triggerAchievementFall = false;
					ach.State = AchieveState.None;
					break;
				
				case 6:
					ach.AchievementName = "HotSpot";
					ach.AchievementText = "Make a split ball hit two balls";
					ach.AchievementValue = 30;
					ach.AchievementDisplayName = "\"Hot Spot\"";
					ach.isAchieved = PlayerPrefs.GetInt("HotSpotAchieved") == 0 ? false : true;
					ach.CurrentSessionProgress = 0;
					ach.triggerAchievementFall = false;
					ach.State = AchieveState.None;
					break;
				
				case 7:
					ach.AchievementName = "WingsOnFire";
					ach.AchievementText = "Hit 3 birds.";
					ach.AchievementValue = 20;
					ach.AchievementDisplayName = "\"Wings On Fire\"";
					ach.isAchieved = PlayerPrefs.GetInt("WingsOnFireAchieved") == 0 ? false : true;
					ach.CurrentSessionProgress = 0;
					ach.triggerAchievementFall = false;
					ach.State = AchieveState.None;
					break;
				
				case 8:
					ach.AchievementName = "CatLover";
					ach.AchievementText = "Hit 3 Cats.";
					ach.AchievementValue = 30;
					ach.AchievementDisplayName = "\"Cat Lover\"";
					ach.isAchieved = PlayerPrefs.GetInt("CatLoverAchieved") == 0 ? false : true;
					ach.CurrentSessionProgress = 0;
					ach.triggerAchievementFall = false;
					ach.State = AchieveState.None;
					break;
				
				case 9:
					ach.AchievementName = "Smasher";
					ach.AchievementText = "Get a score of 20+ in smash mode.";
					ach.AchievementValue = 20;
					ach.AchievementDisplayName = "\"Smasher\"";
					ach.isAchieved = PlayerPrefs.GetInt("SmasherAchieved") == 0 ? false : true;
					ach.CurrentSessionProgress = 0;
					ach.triggerAchievementFall = false;
					ach.State = AchieveState.None;
					break;
					
			}
				
			achievementList.Add(ach);
			
		}
		
	}
	
	
	/// <summary>
	/// Exact y comparisons work because Vector3.Lerp clamps its factor to 1, which leaves the panel
	/// exactly on 160 or 216 once a move ends. At the bottom the state becomes MoveUp after
	/// stayTimer seconds. Otherwise a pending fall request starts MoveDown unless the panel is
	/// rising, so an unlock during a rise waits until the top is reached.
	/// </summary>
	public void StateHandler()
	{
		if(Achievement.transform.localPosition.y == 216.0f)
		{
			currentAchievementState = AchieveState.ReachedTop;
			stayTimerCount = 0.0f;
		}
		else if(Achievement.transform.localPosition.y == 160.0f)
		{
			currentAchievementState = AchieveState.ReachedBot;
			// Clearing the request here stops MoveDown from being chosen again once the panel has
			// landed.
			triggerAchievementFall = false;
		}
		if(stayTimerCount >= stayTimer && currentAchievementState == AchieveState.ReachedBot)
		{
			currentAchievementState = AchieveState.MoveUp;
		}
		else if(triggerAchievementFall == true && currentAchievementState != AchieveState.MoveUp)
		{
			currentAchievementState = AchieveState.MoveDown;
		}
		
	}
	
	/// <summary>
	/// StateHandler runs first, so each frame moves the panel by the state it just derived. Because
	/// transTime and sendTimerCount grow by frame time, each move lasts about one second.
	/// </summary>
	void Update () {		
		
		StateHandler();

		if(currentAchievementState == AchieveState.MoveDown)
		{
			transTime += Time.deltaTime;
			Achievement.transform.localPosition = Vector3.Lerp( new Vector3(Achievement.transform.localPosition.x, 215.0f, Achievement.transform.localPosition.z), new Vector3(Achievement.transform.localPosition.x, 160.0f, Achievement.transform.localPosition.z), transTime);
		}
		
		if(currentAchievementState == AchieveState.ReachedBot)
		{
			// Resetting both move timers here makes the next fall or rise start its Lerp from the
			// beginning.
			stayTimerCount += Time.deltaTime;
			transTime = 0.0f;
			sendTimerCount = 0.0f;		
		}
		
		if(currentAchievementState == AchieveState.MoveUp)
		{
			sendTimerCount += Time.deltaTime;
			Achievement.transform.localPosition = Vector3.Lerp( new Vector3(Achievement.transform.localPosition.x, 160.0f, Achievement.transform.localPosition.z), new Vector3(Achievement.transform.localPosition.x, 216.0f, Achievement.transform.localPosition.z), sendTimerCount);
		}
		
	}
	
	/// <summary>
	/// Checks every achievement's session progress against its threshold on each call, and
	/// SetAchievement ignores any that are already stored as unlocked. For example, three calls of
	/// SetCurrentAchievementStatus("Striker", 1) bring the count to 3 and unlock Striker.
	/// </summary>
	public void UnlockAchievements()
	{
		// TheTon needs exactly 100, while the others use a minimum.
		if(GetCurrentAchievementStatus("TheTon") == 100)
		{
			SetAchievement("TheTon");
			OpenFeint.UnlockAchievement("1681402");
		}
		if(GetCurrentAchievementStatus("Striker") >= 3)
		{
			SetAchievement("Striker");
			OpenFeint.UnlockAchievement("1681412");	
		}
		if(GetCurrentAchievementStatus("Slash") >= 3)
		{
			SetAchievement("Slash");
			OpenFeint.UnlockAchievement("1681422");
		}	
		if(GetCurrentAchievementStatus("Birdie") >= 1)
		{
			SetAchievement("Birdie");
			OpenFeint.UnlockAchievement("1681432");
		}
		if(GetCurrentAchievementStatus("BatACat") >= 1)
		{
			SetAchievement("BatACat");	
			OpenFeint.UnlockAchievement("1681452");
		}
		if(GetCurrentAchievementStatus("Powered") >= 5)
		{
			SetAchievement("Powered");
			OpenFeint.UnlockAchievement("1681462");
		}	
		if(GetCurrentAchievementStatus("HotSpot") >= 1)
		{
			SetAchievement("HotSpot");
			OpenFeint.UnlockAchievement("1681472");
		}
		if(GetCurrentAchievementStatus("WingsOnFire") >= 3)
		{
			SetAchievement("WingsOnFire");	
			OpenFeint.UnlockAchievement("1681482");
		}
		if(GetCurrentAchievementStatus("CatLover") >= 3)
		{
			SetAchievement("CatLover");
			OpenFeint.UnlockAchievement("1681492");
		}	
		if(GetCurrentAchievementStatus("Smasher") >= 20)
		{
			SetAchievement("Smasher");
			OpenFeint.UnlockAchievement("1681502");	
		}
	
	}
	

	
	/// <summary>
	/// Clears session progress, the session count and the unlock list, but leaves isAchieved and
	/// the stored flags, so earned achievements stay earned.
	/// </summary>
	public void ResetAchievements() {
		for(int i = 0; i < NumberOfAchievements; i++)
		{
			achievementList[i].CurrentSessionProgress = 0;	
		}
		currentSessionAchievements = 0;
		achievementString = string.Empty;
	}
	
	// Number of achievements in one session.....and string to store all acheivemnts credited
	
	public void SetAchievement(string Name)
	{
		// An unlock that is already stored returns here, so it adds nothing to the session count,
		// the string or the panel.
		if(PlayerPrefs.GetInt(Name + "Achieved") == 1)
		return;
	
		
		currentSessionAchievements++;
		// The first name gets a trailing space and later names a leading comma, so Slash then
		// Birdie give "Slash , Birdie".
		if(currentSessionAchievements > 1)
		achievementString += ", " + Name;
		else
		achievementString += Name + " ";

		
		PlayerPrefs.SetInt(Name + "Achieved", 1);
		PlayerPrefs.Save();
		// Activates the panel so the fall is visible; the loop then fills its text from the
		// matching entry and raises the fall request.
		Achievement.SetActiveRecursively(true);
		for(int i = 0; i < achievementList.Count; i++)
		{
			if(string.Equals(Name, achievementList[i].AchievementName))
			{
				achievementList[i].isAchieved = true;
				achievementList[i].triggerAchievementFall = true;
				triggerAchievementFall = true;
				AchText.text = achievementList[i].AchievementDisplayName;
				AchDescription.text = achievementList[i].AchievementText;
			}
		}
	}
	
	/// <summary>
	/// Shows no alert when nothing was unlocked since the last reset, and uses singular or plural
	/// wording for one unlock or more.
	/// </summary>
	public void GetCurrentSession()
	{
		if(currentSessionAchievements == 0)
		return;
		
		if(currentSessionAchievements == 1)
		EtceteraAndroid.showAlert("Congrats!", "You have unlocked an achievement. Do you want to post on Facebook?", "Brag it!", "Not Now");
		else	
		EtceteraAndroid.showAlert("Congrats!", "You have unlocked some achievements. Do you want to post on Facebook?", "Brag it!", "Not Now");
	}
	
	/// <summary>
	/// Walks the first three entries of currentList, and each one overwrites the panel text, so the
	/// last of them is shown. The fall request follows the first entry's flag; for each later entry
	/// it is set to the negation of the previous entry's flag.
	/// </summary>
	public void ShowAchievement()
	{
		for(int i = 0; i < currentList.Count; i++)
		{
			switch(i)
			{
			case 0:
				triggerAchievementFall = currentList[i].triggerAchievementFall;
				AchText.text = currentList[i].AchievementDisplayName;
				AchDescription.text = currentList[i].AchievementText;
				break;
			
			case 1:
				triggerAchievementFall = !currentList[0].triggerAchievementFall;
				AchText.text = currentList[i].AchievementDisplayName;
				AchDescription.text = currentList[i].AchievementText;
				break;
			
			case 2:
				triggerAchievementFall = !currentList[1].triggerAchievementFall;
				AchText.text = currentList[i].AchievementDisplayName;
				AchDescription.text = currentList[i].AchievementText;
				break;
			}
		}
	}
	
	/// <summary>
	/// Looks up by position, so rewardid runs from 0 to 9 in Start's order; any other value throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public bool GetAchievement(int rewardid)
	{
		return achievementList[rewardid].isAchieved;
	}
	
	/// <summary>
	/// Adds val to the progress of every entry with that name, then reruns all threshold checks. An
	/// unknown name changes nothing but still triggers the check pass.
	/// </summary>
	public void SetCurrentAchievementStatus(string achName, int val)
	{
		for(int i = 0; i < achievementList.Count; i++)
		{
			if(string.Equals(achName, achievementList[i].AchievementName))
			{
				achievementList[i].CurrentSessionProgress += val;
			}
		}	
		UnlockAchievements();		
	}
	
	/// <summary>
	/// Returns the first matching entry's session progress, or 0 for a name that is not in the
	/// list.
	/// </summary>
	public int GetCurrentAchievementStatus(string achName)
	{
		for(int i = 0; i < achievementList.Count; i++)
		{
			if(string.Equals(achName, achievementList[i].AchievementName))
			{
			  return achievementList[i].CurrentSessionProgress;
			}
		}	
		return 0;
	}
	
}

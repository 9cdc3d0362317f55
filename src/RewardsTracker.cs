/*
 * Lazily creates one shared instance through GetInstance, holding six rewards, each with an earned
 * flag loaded from PlayerPrefs and a progress count. Callers add progress with SetCurrentStatus,
 * which rechecks every reward against its threshold and, through SetReward, persists and marks the
 * ones reached. Rewards are found by exact, case-sensitive name, so the names set in the
 * constructor must match the strings callers use and the PlayerPrefs key prefixes.
 */
using UnityEngine;
using System.Collections.Generic;
public class RewardsTracker {
	
	public static RewardsTracker _instance = null;
	public List<Reward> rewardList;
	int NumberOfRewards = 6;
	
	
	RewardsTracker(){
		rewardList = new List<Reward>();
		
		for (int i = 0; i < NumberOfRewards; i++){
		
			Reward tempReward = new Reward();
			
			switch(i){
				
				case 0:	
				tempReward.rewardName = "Shoe";
				tempReward.rewardString ="Earn 10,000 money in Knock Mode";
				tempReward.rewardID = i;
				// PlayerPrefs.GetInt returns 0 for a missing key, so a reward never saved starts
				// unearned, and any nonzero value counts as earned.
				tempReward.isAchieved = (PlayerPrefs.GetInt("ShoeAchieved") == 0)?false:true;
				tempReward.CurrentSessionProgress = 0;
				break;
				
				case 1:
				tempReward.rewardName = "Bat";
				tempReward.rewardString ="Smash 50 Objects in smash mode";
				tempReward.rewardID = i;
				tempReward.isAchieved = (PlayerPrefs.GetInt("BatAchieved") == 0)?false:true;
				tempReward.CurrentSessionProgress =  0;
				break;
				
				case 2:
				tempReward.rewardName = "Gloves";
				tempReward.rewardString ="Hit 6 continuous sixes";
				tempReward.rewardID = i;
				tempReward.isAchieved = (PlayerPrefs.GetInt("GlovesAchieved") == 0)?false:true;
				tempReward.CurrentSessionProgress = 0;
				break;
				
				case 3:
				tempReward.rewardName = "Pad";
				tempReward.rewardString ="Hit 6 continuous boundaries";
				tempReward.rewardID = i;
				tempReward.isAchieved = (PlayerPrefs.GetInt("PadAchieved") == 0)?false:true;
				tempReward.CurrentSessionProgress = 0 ;
				break;
				
				case 4:
				tempReward.rewardName = "Helmet";
				tempReward.rewardString ="Earn 20,000 money in Knock Mode";
				tempReward.rewardID = i;
				tempReward.isAchieved = (PlayerPrefs.GetInt("HelmetAchieved") == 0)?false:true;
				tempReward.CurrentSessionProgress =  0;
				break;
				
				case 5:
				tempReward.rewardName = "Ticket";
				tempReward.rewardString ="Earn 100,000 Money in Knock Mode.";
				tempReward.rewardID = i;
				tempReward.CurrentSessionProgress = 0;
				tempReward.isAchieved =(PlayerPrefs.GetInt("TicketAchieved") == 0)?false:true;
				
				// Only Ticket restores progress, from the TicketLord key, clamped to 100000, the
				// same threshold UnlockRewards checks for it.
				tempReward.CurrentSessionProgress = PlayerPrefs.GetInt("TicketLord");
				
				if (tempReward.CurrentSessionProgress >= 100000){
					tempReward.CurrentSessionProgress = 100000;
				}
				
				break;
			}
			
			
			rewardList.Add(tempReward);
		}
	}
	
	public static RewardsTracker  GetInstance(){
		if (_instance == null){
			Debug.Log("_instance         "+_instance);
			_instance = new RewardsTracker();
		}
	
		return _instance;
	}
	
	public void SetReward(string Name){
		
		// A saved value of 1 ends the call early, so repeated unlocks from UnlockRewards write and
		// save nothing further.
		if (PlayerPrefs.GetInt(Name + "Achieved") == 1){
			return;
		}
		
		PlayerPrefs.SetInt(Name + "Achieved",1);
		PlayerPrefs.Save();
		
		
		for (int i = 0; i < rewardList.Count; i++){
			
			
			
			if (string.Equals(Name,rewardList[i].rewardName)){
					rewardList[i].isAchieved = true;
				Debug.Log("rewardList[i].rewardName      "+rewardList[i].rewardName);
			}
		}
	}
	public bool GetReward(int rewardid){
		
		// rewardid indexes the list directly, so it must be 0 to 5, or List throws
		// ArgumentOutOfRangeException.
		return rewardList[rewardid].isAchieved;
		
	}
	
	public void SetCurrentStatus(string rewardName,int val){
		
		for (int i = 0; i < rewardList.Count; i++){
			
			if (string.Equals(rewardName,rewardList[i].rewardName)){
				
				// Progress accumulates. For example, Bat at 48 plus 2 reaches 50, and the
				// following UnlockRewards call earns it.
				rewardList[i].CurrentSessionProgress += val;
				
				UnlockRewards();
			}
		}
		
		
	}
	
	public void UnlockRewards(){
		
		//Shoe
		if (GetCurrentStatus("Shoe") >= 10000){
			SetReward("Shoe");
		}
		
		//Bat
		if (GetCurrentStatus("Bat") >= 50){ 
			SetReward("Bat");
		}
		
		//Gloves
		
		if (GetCurrentStatus("Gloves") >= 6){
			SetReward("Gloves");
		}
		
		//Pad
		
		if (GetCurrentStatus("Pad") >= 6){
			SetReward("Pad");
		}
		
		//Helmet
		if (GetCurrentStatus("Helmet") >= 20000){
			SetReward("Helmet");
		}
		
		//Ticket
		if (GetCurrentStatus("Ticket") >= 100000){
			SetReward("Ticket");
		}
		
	}
	
	/// <summary>
	/// Clears progress only; earned flags and their saved keys stay set.
	/// </summary>
	public void ResetRewards(){
		for (int i = 0; i < rewardList.Count; i++){
			
			rewardList[i].CurrentSessionProgress = 0;
		}
	}
	
	public int GetCurrentStatus (string rewardName){
		for (int i = 0; i < rewardList.Count; i++){
			if (string.Equals(rewardName,rewardList[i].rewardName)){
				return rewardList[i].CurrentSessionProgress;
			}
		}
		// An unknown name reads as 0 progress, which never meets any threshold.
		return 0;
	}
	
}

/*
 * Holds one reward's text, name, ID, achieved flag and session progress.
 */
using UnityEngine;

public class Reward {
	public string rewardString;
	public string rewardName;
	public int rewardID;
	public bool isAchieved;
	public int CurrentSessionProgress;
}

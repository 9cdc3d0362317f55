/*
 * Fills the game-over screen for the finished mode: it shows the score, or the run time as mm:ss
 * in mode 3, and hides the labels of the other modes. It submits the result to that mode's
 * OpenFeint leaderboard and requests the board's high score, which arrives in leaderboardHighScore
 * and is compared with localScore. Start also asks the persistent AchievementController to offer a
 * post for this session's unlocks.
 */
using UnityEngine;
using Gree.Unity;

public class AddScoreGOScreen : MonoBehaviour {
	
	private TextMesh textMesh;
	float timerCount = 0;
	double localScore;
	double globalScore;
	private string smashModeOFID = "1181607";
	private string knockModeOFID = "1181617";
	private string centuryModeOFID = "1181627";
	void Start () {
	RewardsTracker.GetInstance().ResetRewards();

		textMesh = gameObject.transform.FindChild("Score").GetComponent("TextMesh") as TextMesh;
		textMesh.text = "" + BallGenerator.score;
		CallbackFetcherOpenFeint.OnLeaderboardHighScoreFetched += leaderboardHighScore;
		if(BallGenerator.level == 3)
		{
			// Truncates to whole seconds and splits them, padding each part to two digits: 125.7
			// seconds gives 2 minutes and 5 seconds, shown as 02:05.
			int tempTime = (int)BallGenerator.gameTime;
			int seconds = tempTime % 60;
			int min = (tempTime - seconds) / 60;
			
			string second = string.Empty;
			
			if(seconds < 10)
				second = "0" + seconds;
			else
				second = "" + seconds;
				
			if(min < 10)
				textMesh.text = "0" + min + ":" + second;
			else
				textMesh.text = "" + min + ":" + second;
	
		}
		if(BallGenerator.level == 1)
		{
			gameObject.transform.FindChild("GameOver").gameObject.active = false;
			gameObject.transform.FindChild("Century").gameObject.active = false;
			gameObject.transform.FindChild("GGMoney").gameObject.active = false;
			gameObject.transform.FindChild("GGTime").gameObject.active = false;
			
			OpenFeint.SubmitHighScore(BallGenerator.score, smashModeOFID);
			localScore = BallGenerator.score;
			OpenFeint.GetLeaderboardHighScore(smashModeOFID);
		}
		if(BallGenerator.level == 2)
		{
			gameObject.transform.FindChild("Century").gameObject.active = false;
			gameObject.transform.FindChild("Smash").gameObject.active = false;
			gameObject.transform.FindChild("GGScore").gameObject.active = false;
			gameObject.transform.FindChild("GGTime").gameObject.active = false;
			

			OpenFeint.SubmitHighScore(BallGenerator.score, knockModeOFID);		
			localScore = BallGenerator.score;
			OpenFeint.GetLeaderboardHighScore(knockModeOFID);	
		}
		if(BallGenerator.level == 3)
		{
			gameObject.transform.FindChild("GameOver").gameObject.active = false;
			gameObject.transform.FindChild("Smash").gameObject.active = false;
			gameObject.transform.FindChild("GGScore").gameObject.active = false;
			gameObject.transform.FindChild("GGMoney").gameObject.active = false;
			

			// The century-mode leaderboard gets the game time, and localScore holds the same time
			// for the comparison in leaderboardHighScore.
			OpenFeint.SubmitHighScore((long)BallGenerator.gameTime, centuryModeOFID);
			localScore = (long) BallGenerator.gameTime;
			OpenFeint.GetLeaderboardHighScore(centuryModeOFID);	
		}
		
		// Needs an object tagged AchievementsController in the scene, such as the controller kept
		// across scene loads.
		GameObject achievementsController = GameObject.FindGameObjectWithTag("AchievementsController");
		achievementsController.GetComponent<AchievementController>().GetCurrentSession();
	}
	
	void leaderboardHighScore(bool result, double highScore, string formattedHighScore)
    {
        if(result)
        {
            Debug.Log("High score: " + highScore + ", with formatted: " + formattedHighScore);
			globalScore = highScore;
			// A tie counts as a win; a failed fetch leaves the flag untouched.
			if(localScore >= globalScore)
				PlayerPrefs.SetInt("winnerWinnerChickenDinner", 1);
			else
			{
			}
        }
        else
        {
            Debug.Log("Failed to pull leaderboard high score");
        }
        
    }
	
	// The fetch event is static, so a screen that goes lets go of it.
	void OnDestroy () {
		CallbackFetcherOpenFeint.OnLeaderboardHighScoreFetched -= leaderboardHighScore;
	}
	// Update is called once per frame
	void Update () {
		timerCount += Time.deltaTime;
		// For a smash-mode score above 350, waits at least half a second into the screen; the
		// stored freeTickets flag then keeps the alert from appearing again.
		if(BallGenerator.level == 1 && localScore > 350 && PlayerPrefs.GetInt("freeTickets") != 1 && timerCount > 0.5)
		{
		EtceteraAndroid.showAlert("Congratulations!", "You are now eligible to win the SELVODOR goodies!!", "Yes!", "No");
		timerCount = 0.0f;
		PlayerPrefs.SetInt("freeTickets", 1);
		PlayerPrefs.Save();
		}
	}
}

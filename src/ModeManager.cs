/*
 * Keeps one shared instance that tracks the running score and the scene's target balls. ReportHit
 * adds each hit's number to the score and the on-screen text, passes progress to the rewards,
 * achievement and dialogue controllers, and plays sounds chosen by BallGenerator.level. Pause and
 * game-over screens are built from prefabs loaded in the constructor. SwapBalls and SwapBoards
 * deal the numbers 1 to 6 over the first six balls. The class is not a component, so its Update
 * runs only when other code calls it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ModeManager {
	public GameObject PauseMenuPrefab;
	public GameObject gameOverPrefab;

	private GameObject PauseMenu;
	private GameObject gameOverScreen;

	private GameObject SoundManagerPrefab;
	private GameObject SoundManager;
	private int prevScore; // variable to store previous score
	/// <summary>
	/// Length of the current level-3 run of hits on 6 or 4; any other number resets it to zero.
	/// </summary>
	public int count;

	public GameObject[] targetBallList;

	private int Score;

	public bool gameOver;

	/// <summary>
	/// Private, so instances come only through GetInstance; it captures the tagged balls present at
	/// that moment and spawns one SoundManager copy.
	/// </summary>
	private ModeManager () {
		Score = 0;
		targetBallList = GameObject.FindGameObjectsWithTag ("TargetBall");

		SoundManager = Object.Instantiate (Resources.Load ("SoundManager") as GameObject) as GameObject;
		PauseMenuPrefab = Resources.Load("PauseMenu") as GameObject;
		gameOverPrefab = Resources.Load ("GameOver") as GameObject;
	}

	public static ModeManager _instance = null;

	/// <summary>
	/// Builds the instance lazily; since _instance is public, setting it back to null makes the
	/// next call build another and spawn another SoundManager.
	/// </summary>
	public static ModeManager GetInstance () {
		if (_instance == null) {
			_instance = new ModeManager ();
		}

		return _instance;
	}

	public void InitPauseMenu () {
		PauseMenu = Object.Instantiate (PauseMenuPrefab) as GameObject;
		// The page controller is put into the pause state before its controls are switched, then
		// game time stops; an object tagged PageController must exist.
		GameObject.FindGameObjectWithTag ("PageController").GetComponent<PageController> ().currentState = "PauseMenu";
		GameObject.FindGameObjectWithTag ("PageController").GetComponent<PageController> ().SetPauseScreenControl ();
		Time.timeScale = 0f;
	}

	public void InitGameOverScreen () {
		gameOverScreen = Object.Instantiate (gameOverPrefab) as GameObject;
		// Opening the game-over screen also clears the rewards tracked for the run.
		RewardsTracker.GetInstance ().ResetRewards ();
	}

	public void DestroyPauseMenu () {
		Object.Destroy (PauseMenu);
	}

	public void DestroyGameOver () {
		Object.Destroy (gameOverScreen);
	}

	/// <summary>
	/// Call after the scene's balls change so targetBallList and Score match them.
	/// </summary>
	public void Init () {
		Score = 0;
		targetBallList = GameObject.FindGameObjectsWithTag ("TargetBall");
	}

	public void ReportHit (int ballNumber) {

		// Store current ball number in a variable previous ball
		prevScore = ballNumber;

		Score += ballNumber;
		(GameObject.Find ("ScoreNumber").GetComponent ("TextMesh") as TextMesh).text = Score + string.Empty;

		// Level 2 passes the hit's number to three reward items, while level 1 adds one Bat step
		// per hit whatever the number.
		if (BallGenerator.level == 2) {
			RewardsTracker.GetInstance ().SetCurrentStatus ("Helmet", ballNumber);
			RewardsTracker.GetInstance ().SetCurrentStatus ("Shoe", ballNumber);
			RewardsTracker.GetInstance ().SetCurrentStatus ("Ticket", ballNumber);
			
			GameObject.FindGameObjectWithTag ("DialogManager").GetComponent<DialogueController> ().SetCurrentDialogStatus ("nodinner", 1);
		}
		
		if (BallGenerator.level == 1) {
			RewardsTracker.GetInstance ().SetCurrentStatus ("Bat", 1);
			GameObject.FindGameObjectWithTag ("AchievementsController").GetComponent<AchievementController> ().SetCurrentAchievementStatus ("Smasher", ballNumber);
		}

		// checking if level 3 is reached
		if (BallGenerator.level == 3) {

			GameObject.FindGameObjectWithTag ("AchievementsController").GetComponent<AchievementController> ().SetCurrentAchievementStatus ("TheTon", ballNumber);

			// Hits on 6 or 4 extend the one shared count and other numbers reset it: three 6s in a
			// row give count 3 and Striker, a sixth gives Gloves, and 6, 6, 4 also reaches 3 and
			// unlocks Slash.
			prevScore = ballNumber; // storing prev score
 			if (ballNumber == 6) { //if target is hit
				if (count == 0) {
					prevScore = 6;
				}

				if (prevScore == 6) {
					count++;
					if (count >= 6) { 
					// collecting glove token
					RewardsTracker.GetInstance ().SetCurrentStatus ("Gloves", 6);
					}

					if (count >= 3) {
					// unlocking achievement
					GameObject.FindGameObjectWithTag ("AchievementsController").GetComponent<AchievementController> ().SetCurrentAchievementStatus ("Striker", 1);
					}
				}
 				if (ballNumber == 6) {
 					GameObject.FindGameObjectWithTag ("DialogManager").GetComponent<DialogueController> ().SetCurrentDialogStatus ("greatShot", 1);
 				}
 				GameObject.FindGameObjectWithTag ("DialogManager").GetComponent<DialogueController> ().SetCurrentDialogStatus ("greatfuture", ballNumber);
 				
 				GameObject.FindGameObjectWithTag ("SoundHandler").GetComponent<SoundHandler> ().Play ("crowd cheering", false);
 			
			}

			else if (ballNumber == 4) { // if target is hit
				if (count == 0) {
					prevScore = 4;
				}

				if (prevScore == 4) {
					count++;
				if (count >= 6) { 
					// collecting pad token
					RewardsTracker.GetInstance ().SetCurrentStatus ("Pad", 6);
					}

				if (count >= 3) {
					//unlocking achievement
					GameObject.FindGameObjectWithTag ("AchievementsController").GetComponent<AchievementController> ().SetCurrentAchievementStatus ("Slash", 1);
				}	}
				if (ballNumber == 4) {
					GameObject.FindGameObjectWithTag ("DialogManager").GetComponent<DialogueController> ().SetCurrentDialogStatus ("excellent", 1);
				}

				GameObject.FindGameObjectWithTag ("SoundHandler").GetComponent<SoundHandler> ().Play ("crowd cheering", false);
			}
			else {
				count = 0; // reset hit count
				GameObject.FindGameObjectWithTag ("SoundHandler").GetComponent<SoundHandler> ().Play ("crowd clapping", false);
			}
		}

		// The static BallGenerator.score grows with the local Score on every level.
		BallGenerator.score += ballNumber;

		if (BallGenerator.level == 3) {
			GameObject.FindGameObjectWithTag ("SoundHandler").GetComponent<SoundHandler> ().Play ("hittingonnumberedballs", false);
		}
		else if (BallGenerator.level == 2) {
			GameObject.FindGameObjectWithTag ("SoundHandler").GetComponent<SoundHandler> ().Play ("breaking piggy banks", false);
		}
	}

	public void PlayAnimation (int animIndex) {
		for (int i = 0; i < targetBallList.Length; i++) {
			// The hit flag is cleared before the animation starts, so each hit plays it once.
			if ((targetBallList[i].GetComponent ("SmashBoard") as SmashBoard).GetHit ()) {
				(targetBallList[i].GetComponent ("SmashBoard") as SmashBoard).SetHit (false);
				targetBallList[i].GetComponent <AnimationComponent> ().PlayOnce (animIndex);
			}
		}
	}

	public void SwapBalls () {
		List<int> ballNumberList = new List<int> ();
		// Values go into targetBallList[0..5], so at least six balls are required.
		for (int i = 1; i <= 6; i++) {
			ballNumberList.Add (i);
		}

		ShuffleList (ballNumberList);

		for (int i = 0; i < ballNumberList.Count; i++) {
			(targetBallList[i].GetComponent ("ScoreLevelBallMovement") as ScoreLevelBallMovement).SetBallNumber (ballNumberList[i]);
			(targetBallList[i].GetComponent ("ScoreLevelBallMovement") as ScoreLevelBallMovement).SwapTextures ();
		}

	}

	public void SwapBoards () {
		List<int> boardNumberList = new List<int> ();
		for (int i = 1; i <= 6; i++) {
			boardNumberList.Add (i);
		}

		ShuffleList (boardNumberList);

		for (int i = 0; i < boardNumberList.Count; i++) {
			(targetBallList[i].GetComponent ("TargetBoardScript") as TargetBoardScript).SetBoardNumber (boardNumberList[i]);
			(targetBallList[i].GetComponent ("TargetBoardScript") as TargetBoardScript).SwapTextures ();
		}
	}

	public void Update () {
		for (int i = 0; i < targetBallList.Length; i++) {
			if ((targetBallList[i].GetComponent ("ScoreLevelBallMovement") as ScoreLevelBallMovement).GetHit ()) {
				(targetBallList[i].GetComponent ("ScoreLevelBallMovement") as ScoreLevelBallMovement).SetHit (false);
				// Turning kinematic off hands a hit ball to physics; clearing the flag first makes
				// this happen once per hit.
				targetBallList[i].rigidbody.isKinematic = false;
			}
		}

	}

	private void ShuffleList (List<int> numberList) {
		// Makes Count passes, each drawing two indices from Random.Range(1, 100), which yields 1
		// to 99, taken modulo Count, e.g. 13 % 6 = 1; the swap runs only when neither slot's value
		// equals the other slot's index.
		for (int i=0; i < numberList.Count; i++) {
			int rnd1 = Random.Range (1, 100);
			int rnd2 = Random.Range (1, 100);

			int rndindex1 = rnd1%numberList.Count;
			int rndindex2 = rnd2 % numberList.Count;

			if ((numberList[rndindex1] != rndindex2) && (numberList[rndindex2] != rndindex1)) {
				int temp = numberList[rndindex1];
				numberList[rndindex1] = numberList[rndindex2];
				numberList[rndindex2] = temp;
			}
		}
	}

	public void SetScore () {
	}
}

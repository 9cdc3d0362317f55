/*
 * Drives a target ball in the scoring level: it gets a random push at start, is pushed along its
 * own direction whenever it slows below 2 units per second, and scores once when a ball tagged
 * PlayerBall strikes it. A hit reports the number to ModeManager, updates a streak counter shared
 * by all instances, sets dialogue, sound, achievement and reward statuses, freezes this ball and
 * removes the player ball. Set ballNumber before Start runs, because Start picks the texture from
 * it.
 */
using UnityEngine;

public class ScoreLevelBallMovement : MonoBehaviour {

	public GameObject blastPref;
	
	public float speed = 1.0f;
	
	public int ballNumber;
	private bool hit;
	
	private float timer;
	
	/// <summary>
	/// Length of the current run of consecutive 4 and 6 hits across all balls; any other number
	/// resets it to 0.
	/// </summary>
	static public int   count = 0;
	
	static public int split = 0;
	
	private int prevScore;
		
	
	void  Start ()
	{
		split = 0;
		timer = 0.0f;
		SwapTextures();
	
	    // Each axis gets a value between -1.4 and 1.6 as the opening push, with no push along z.
	    rigidbody.AddForce (Random.Range (-1.5f, 1.5f) + .1f, Random.Range (-1.5f, 1.5f) + .1f, 0.0f);
	}
	
	public  int  GetBallNumber ()
	{
		return ballNumber;
	}
	
	public  void  SetBallNumber ( int  ballNum  )
	{
		ballNumber = ballNum;
	}
	
	public  bool  GetHit ()
	{
		return hit;
	}
	
	public  void  SetHit (  bool  isHit  )
	{
		hit = isHit;
	}
	
	
	
	void  Update ()
	{
	 	timer += Time.deltaTime;
	 	if(timer > 3.0f)
	 	{
	 		timer = 0.0f;
	 	}
	}
	
	public  void  SwapTextures ()
	{
		// Expects a texture named ball_ followed by the number in a Resources folder, applied to
		// the first child's material.
		transform.GetChild(0).renderer.material.mainTexture = Resources.Load("ball_" + ballNumber) as Texture;
	}
	
	void  FixedUpdate ()
	{
		Force();
	}
	
	void  OnCollisionExit ()
	{
	}
	
	void  OnCollisionEnter ( Collision col   )
	{
		// The hit flag, set below, keeps one ball from scoring twice.
		if(col.gameObject.CompareTag("PlayerBall") && (!GetHit()))
		{
			ModeManager.GetInstance().ReportHit(ballNumber);
			prevScore = ballNumber;
			if(ballNumber == 6)
			{
				if(count == 0)
				{
					prevScore = 6;
				}
				// Hits of 4 and 6 both add to count, so the run 6, 4, 6 reaches 3 and sets Striker
				// on the third hit; six in a row also sets the Gloves reward.
				if(prevScore == 6)
				{
					count += 1;
					if(count >= 6)
					{
						RewardsTracker.GetInstance().SetCurrentStatus("Gloves" , 6);
					}
					if(count >= 3)
					{
						GameObject.FindGameObjectWithTag("AchievementsController").GetComponent<AchievementController>().SetCurrentAchievementStatus("Striker", 1);
					}
				}
				if(ballNumber == 6)
				{
					GameObject.FindGameObjectWithTag("DialogManager").GetComponent<DialogueController>().SetCurrentDialogStatus("greatShot", 1);
				}
				GameObject.FindGameObjectWithTag("DialogManager").GetComponent<DialogueController>().SetCurrentDialogStatus("greatfuture", ballNumber);
				GameObject.FindGameObjectWithTag("SoundHandler").GetComponent<SoundHandler>().Play("crowd cheering",false);
			}
			else if(ballNumber == 4)
			{
				if(count == 0)
				{
					prevScore = 4;
				}
				if(prevScore == 4)
				{
					count += 1;
					if(count >= 6)
					{
						RewardsTracker.GetInstance().SetCurrentStatus("Pad" ,6);
					}
					if(count >= 3)
					{
						GameObject.FindGameObjectWithTag("AchievementsController").GetComponent<AchievementController>().SetCurrentAchievementStatus("Slash", 1);
					}
				}
				if(ballNumber == 4)
				{
					GameObject.FindGameObjectWithTag("DialogManager").GetComponent<DialogueController>().SetCurrentDialogStatus("excellent", 1);
				}
				GameObject.FindGameObjectWithTag("SoundHandler").GetComponent<SoundHandler>().Play("crowd cheering", false);
			}
			else
			{
				// Any number other than 4 or 6 breaks the run.
				count = 0;
				GameObject.FindGameObjectWithTag("SoundHandler").GetComponent<SoundHandler>().Play("crowd clapping", false);
			}
			
			switch(ballNumber)
			{
				case 1:
					GameObject.FindGameObjectWithTag("DialogManager").GetComponent<DialogueController>().SetCurrentDialogStatus("greatfuture", 1);
					break;
				case 2:
					GameObject.FindGameObjectWithTag("DialogManager").GetComponent<DialogueController>().SetCurrentDialogStatus("greatfuture", 2);
					break;
				case 3:
					GameObject.FindGameObjectWithTag("DialogManager").GetComponent<DialogueController>().SetCurrentDialogStatus("greatfuture", 3);
					break;
				case 4:
					GameObject.FindGameObjectWithTag("DialogManager").GetComponent<DialogueController>().SetCurrentDialogStatus("greatfuture", 4);
					GameObject.FindGameObjectWithTag("DialogManager").GetComponent<DialogueController>().SetCurrentDialogStatus("excellent", 1);
					break;
				case 5:
					GameObject.FindGameObjectWithTag("DialogManager").GetComponent<DialogueController>().SetCurrentDialogStatus("greatfuture", 5);
					break;
				case 6:
					GameObject.FindGameObjectWithTag("DialogManager").GetComponent<DialogueController>().SetCurrentDialogStatus("greatfuture", 6);
					GameObject.FindGameObjectWithTag("DialogManager").GetComponent<DialogueController>().SetCurrentDialogStatus("greatShot", 1);
					break;
			}
			SetHit(true);
			rigidbody.isKinematic = true;
			(transform.parent.gameObject.GetComponent("Gratification") as Gratification).Activate(ballNumber, transform.position);
			// The blast spawns 10 units behind the ball along its forward axis.
			Instantiate(blastPref, transform.position - transform.forward*10, Quaternion.identity);

			BallManager ballManager = col.gameObject.GetComponent("BallManager") as BallManager;
			
			// check is read from the striking player ball; when it is set, the HotSpot achievement
			// is reported.
			if(ballManager.check)
			{
			    split++;
			    Debug.Log("split entered  " + split);
				GameObject.FindGameObjectWithTag("AchievementsController").GetComponent<AchievementController>().SetCurrentAchievementStatus("HotSpot", 1);
				split = 0;
			}

			// Destroy takes effect after this frame, so the player ball still exists while
			// SwapBalls runs.
			ModeManager.GetInstance().SwapBalls();
			Destroy(col.gameObject);
		}
	}

	void  ChangeForce ()
	{
		// Integer Random.Range excludes the maximum, so each component is -1 or 0, which becomes
		// -0.01 or 0 after division; this needs a ConstantForce component.
		float randomX = Random.Range(-1,1);
		randomX/=100.0f;
		float randomY= Random.Range(-1,1);
		randomY/=100.0f;
		rigidbody.constantForce.force = 
		        	new Vector3 (randomX,randomY, 0);
	}
	
	public  void  Force ()
	{
		// Only slow balls are pushed: with speed 1 and velocity (1, 0), the added force has x
		// between 0.5 and 1.5 and y between -0.5 and 0.5.
		if(rigidbody.velocity.magnitude < 2.0f)
		{
			rigidbody.AddForce (rigidbody.velocity.x * speed + Random.Range(-0.5f, 0.5f), rigidbody.velocity.y * speed + Random.Range(-0.5f, 0.5f), 0.0f);
		}
	}
	
}

/*
 * Piggy-bank target that pays out money chosen by its current texture. When a PlayerBall enters
 * the trigger, it reports that money to the ModeManager singleton and spawns a blast. For nonzero
 * money it also spawns a coin and triggers the parent's Gratification burst. It then asks
 * ModeManager to swap boards, hides itself, destroys the ball and ignores hits until Update shows
 * it again two seconds later.
 */
using UnityEngine;

public class TargetBoardScript : MonoBehaviour
{
	private float 	timer;
	
	public GameObject		piggyBlastPref;
	
	public GameObject		coinPref;
	
	public	int				boardNumber;
	
	private	int				money;
	
	private	bool			hit;
	
	private	float			vobbleY;
	
	private	Transform		myTransform;
	Vector3					startPos;
	float					elapsedTime;
	
	private	float			activeTime;
	private	bool			active;

	// Use this for initialization
	void Start ()
	{
		// Every board's Start calls Init and SwapBoards on the shared singleton.
		ModeManager.GetInstance().Init();
		ModeManager.GetInstance().SwapBoards();
		myTransform = transform;
		startPos = myTransform.position;
		elapsedTime = Random.Range(0.5f, 3.1f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		elapsedTime += Time.deltaTime;
		
		if (active)
		{
			activeTime += Time.deltaTime;
			
			if (activeTime > 2.0f)
			{
				active = false;
				renderer.enabled = true;
				activeTime = 0.0f;
			}
		}
	}
	
	//Get the ball board's number
	public	int GetBoardNumber()
	{
		return (boardNumber);
	}
	
	//Set the ball board's number
	public	void SetBoardNumber(int ballNum)
	{
		boardNumber = ballNum;
	}
	
	//Check whether is it hit by user
	public	bool GetHit()
	{
		return (hit);
	}
	
	//Set whether the ball is hit by user
	public	void SetHit(bool isHit)
	{
		hit = isHit;
	}
	
	//Swap the texture of the ball board
	public void SwapTextures()
	{
		// Hidden boards keep their texture and money until they are shown again.
		if (! renderer.enabled)
		{
			return;
		}
		renderer.material.mainTexture = Resources.Load("piggy_" + boardNumber) as Texture;
		// Money follows the loaded texture's name: piggy_1 gives 500, piggy_2 1000, piggy_3 2000,
		// piggy_4 3000, piggy_5 5000 and piggy_6 0, and any other name leaves money unchanged.
		if (gameObject.renderer.material.mainTexture.name == "piggy_1")
		{
			money = 500;
		}
		else if (gameObject.renderer.material.mainTexture.name == "piggy_2")
		{
			money = 1000;
		}
		else if (gameObject.renderer.material.mainTexture.name == "piggy_3")
		{
			money = 2000;
		}
		else if (gameObject.renderer.material.mainTexture.name == "piggy_4")
		{
			money = 3000;
		}
		else if (gameObject.renderer.material.mainTexture.name == "piggy_5")
		{
			money = 5000;
		}
		else if (gameObject.renderer.material.mainTexture.name == "piggy_6")
		{
			money = 0;
		}
	}
		
	void FixedUpdate()
	{
		 
	}
	
	void OnCollisionExit()
	{
		
	}
	
	void OnTriggerEnter(Collider col)
	{
		// active also acts as a cooldown, so a ball entering during the two-second hidden period
		// scores nothing and is not destroyed.
		if (col.gameObject.CompareTag ("PlayerBall") && !active)
		{
			ModeManager.GetInstance().ReportHit(money);
			SetHit(true);
			Instantiate(piggyBlastPref, transform.position, Quaternion.identity);
			if (money != 0)
			{
				Instantiate(coinPref, transform.position, Quaternion.identity);
				
				//Show the burst effect.
				(transform.parent.gameObject.GetComponent("Gratification") as Gratification).Activate(boardNumber, transform.position);
			
			}
			ModeManager.GetInstance().SwapBoards();
			renderer.enabled = false;
			active = true;
			elapsedTime = 0.0f;
			Destroy(col.gameObject);
		}
	}
}

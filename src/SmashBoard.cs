/*
 * Board struck by an object tagged PlayerBall: it reports its board number to the ModeManager
 * singleton, marks itself hit and plays animation 0, while SwapTextures loads the Resources
 * texture named Cball_ plus that number.
 */
using UnityEngine;

public class SmashBoard : MonoBehaviour
{
	private float	timer;
	public	int		boardNumber;
	private	bool	hit;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public	int GetBoardNumber()
	{
		return (boardNumber);
	}
	
	public	void SetBoardNumber(int ballNum)
	{
		boardNumber = ballNum;
	}
	
	public	bool GetHit()
	{
		return (hit);
	}
	
	public	void SetHit(bool isHit)
	{
		hit = isHit;
	}
	
	public void SwapTextures()
	{
		renderer.material.mainTexture = Resources.Load("Cball_" + boardNumber) as Texture;
	}
		
	void FixedUpdate()
	{
		 
	}
	
	void OnCollisionExit()
	{
		
	}
	
	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.CompareTag ("PlayerBall"))
		{
				ModeManager.GetInstance().ReportHit(boardNumber);
				SetHit(true);
				ModeManager.GetInstance().PlayAnimation(0);
		}
	}
}

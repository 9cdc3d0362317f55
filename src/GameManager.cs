/*
 * Starts ModeManager and the BG_Smash music, then watches BallGenerator's shared gameOver flag and
 * gameTime. On game over it has ModeManager show its game-over screen and score, then switches to
 * the pause-menu camera. The static lifeCount is read by GameManager_Knock.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameManager : MonoBehaviour {
	private float timer;
	public List<GUITexture> _lifeList;
	public GUITexture guiPref;
	public Texture pauseTexture;
	public GameObject MainCam;
	public GameObject PauseMenuCam;
	public static int lifeCount = 3;
	private bool renderPauseButton = true;
	
	// Use this for initialization
	void Start () 
	{
		ModeManager.GetInstance().Init();
		timer = 0.0f;
		GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().PlayBG("BG_Smash", true, false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(BallGenerator.gameOver)
			return;
		
		timer += Time.deltaTime;
		
		if(BallGenerator.gameTime < 0) 
			BallGenerator.gameOver = true;
		
		// Runs on one frame only, since the check at the top of Update returns once gameOver is
		// set.
		if(BallGenerator.gameOver) 
		{
			ModeManager.GetInstance().gameOver = true;
			ModeManager.GetInstance().InitGameOverScreen();
			ModeManager.GetInstance().SetScore();
			Activate();
		}

		if(timer>1.0f)
		{
			timer = 0.0f;
		}
	}

	/// <summary>
	/// Undoes Activate, bringing back the main camera and the pause button.
	/// </summary>
	public void Decactivate()
	{
		MainCam.active = true;
		PauseMenuCam.active = false;
		renderPauseButton = true;
	}

	public void Activate()
	{
		PauseMenuCam.active =true;
		MainCam.active = false;
		renderPauseButton = false;
	}

	void OnGUI() 
	{
		if(renderPauseButton && !GameBootHelpScreen.isActive)
		{
			if (GUI.Button(new Rect(0, Screen.height - 65,80,80), pauseTexture,GUIStyle.none))
			{
				Activate();
				ModeManager.GetInstance().InitPauseMenu();
			}
		}
	}
}

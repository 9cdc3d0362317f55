/*
 * Runs the Century mode. Start swaps in this mode's balls and starts its music, and Update ticks
 * ModeManager once a second. On BallGenerator's game over it shows ModeManager's game-over screen
 * and score and switches to the pause-menu camera.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;


public class GameManager_CenturyLatest : MonoBehaviour 
{
	private float timer;
	public GUITexture guiPref;
	public Texture pauseTexture;
	public GameObject MainCam;
	public GameObject PauseMenuCam;
	private bool stopGamePlay;
	private bool renderPauseButton = true;
	
	// Use this for initialization
	void Start () 
	{	
		ModeManager.GetInstance().Init();
		ModeManager.GetInstance().SwapBalls();
		timer = 0.0f;
		GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().PlayBG("BG_Century", true, false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(stopGamePlay)
			return;
		
		timer += Time.deltaTime;

		// The timer resets to zero instead of subtracting one second, so time past 1.0 is dropped
		// at each tick.
		if(timer>1.0f)
		{	
			timer = 0.0f;
			ModeManager.GetInstance().Update();
		}
		
		if(BallGenerator.gameOver)
		{	
			// Set first so the game-over steps run once and Update stops from then on.
			stopGamePlay = true;
			ModeManager.GetInstance().gameOver = true;
			ModeManager.GetInstance().InitGameOverScreen();
			ModeManager.GetInstance().SetScore();
			Activate();
		}
	}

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

using UnityEngine;
using System.Collections.Generic;

public class GameManager_Knock : MonoBehaviour 
{
	private float timer;
	public Texture pauseTexture;
	public List<GUITexture> _lifeList;
	public Texture lifes;
	private int lifeWidth;
	private int lifeHeight;
	public GUITexture guiPref;
	public GameObject MainCam;
	public GameObject PauseMenuCam;
	private bool stopGamePlay;
	private bool renderPauseButton = true;
	// Use this for initialization
	void Start () 
	{
		// Screens wider than 480 pixels use 64-pixel life icons, and narrower ones use 32-pixel
		// icons.
		if(Screen.width > 480)
		{
			lifeWidth = 64;
			lifeHeight = 64;
		}
		else
		{
			lifeWidth = 32;
			lifeHeight = 32;
		}
		if(Screen.width > 480)
		{
			lifes = Resources.Load("Fks_ball_64") as Texture; 
		}
		else
		{
			lifes = Resources.Load("Fks_ball_32") as Texture; 
		}
		ModeManager.GetInstance().Init();
		ModeManager.GetInstance().SwapBoards();
		timer = 0;
		GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().PlayBG("BG_Knock", true, false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(stopGamePlay)
			return;
		
		timer += Time.deltaTime;
		if(timer>3.0f)
		{
			timer = 0.0f;
		}
		// stopGamePlay latches so the game-over setup and camera swap happen once.
		if(BallGenerator.gameOver) 
		{	
			stopGamePlay = true;
			ModeManager.GetInstance().gameOver = true;
			ModeManager.GetInstance().InitGameOverScreen();
			ModeManager.GetInstance().SetScore();
			Activate();
		}
	}
	
	private void addLife()
	{
	}

	public void kill()
	{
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
			// Draws only on Repaint because OnGUI runs for several events per frame. Lives come
			// from the static GameManager.lifeCount. The icons sit in a row at the top right, one
			// repeat of the texture a life, lifeHeight-8 tall, which is 56 pixels on wide screens.
			if (Event.current.type.Equals(EventType.Repaint) && GameManager.lifeCount > 0) 
			{
				int width = lifes.width;
				Graphics.DrawTexture( new Rect(Screen.width - GameManager.lifeCount*width, 0, GameManager.lifeCount*width, lifeHeight-8), lifes, new Rect(0, 0, GameManager.lifeCount, 1), 0, 0, 0, 0 );
			}
		}
	}
}

/*
 * Shows a one-time help image for the Century, KnockMode and SmashMode scenes, pausing the game
 * and moving the HUD away until the player presses skip. While help is up, the static isActive
 * flag it sets lets the game managers hide their pause buttons.
 */
using UnityEngine;

public class GameBootHelpScreen : MonoBehaviour 
{
	
	//textures for the help screen
	public Texture centuryHelp;
	public Texture knockHelp;
	public Texture smashHelp;
	public Texture skip;
	
	public GameObject tutor;
	public static bool isActive = false;

	// Use this for initialization
	void Start () 
	{
		float w = Screen.width - (Screen.width/5);
		float h = Screen.height - (Screen.height/8);
		
		// Centres an inset 4/5 of the screen wide and 7/8 high; on 960x640 that is 768x560 at (96,
		// 40).
		tutor.guiTexture.pixelInset = new Rect(Screen.width/2-w/2, Screen.height/2-h/2, w, h);
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnGUI()
	{
		//find current scene name
		string name = Application.loadedLevelName;
		HelpDisplay(name);
	}
	
	void HelpDisplay(string modeName)
	{
		// Century picks its image from the firstCent key, while the skip flag below is stored
		// under first plus the scene name, such as firstKnockMode.
		if(modeName == "Century" && (PlayerPrefs.GetInt("firstCent") != 1))
		{
			tutor.guiTexture.texture = Resources.Load("help_1") as Texture;	
		}
		
		if(modeName == "KnockMode")
		{
			tutor.guiTexture.texture = Resources.Load("help_2") as Texture;
		}
		
		if(modeName == "SmashMode")
		{
			tutor.guiTexture.texture = Resources.Load("help_3") as Texture;
		}
		
		
		int first = PlayerPrefs.GetInt("first"+modeName);
		if(first != 1)
		{
			if(modeName == "Century" || modeName == "KnockMode" || modeName =="SmashMode")
			{
				if (GUI.Button(new Rect((Screen.width / 2 - Screen.width / 14), Screen.height - (Screen.height /5.4f), 
									Screen.width /7, Screen.height / 5), skip,GUIStyle.none)) 
				{
					tutor.active = false;
					Time.timeScale = 1;
					PlayerPrefs.SetInt("first"+modeName,1);
				
					GameObject.Find("HUD").transform.position = new Vector3(0,0,0);
					
					isActive = false;
				}
				else
				{
				
					Time.timeScale = 0;
					tutor.active = true;
				
					GameObject.Find("HUD").transform.position = new Vector3(-10,10,0);
					isActive= true;
				}
			
			}
		}
	}
}

/*
 * Keeps eight fixed story remarks, counts progress toward each, and slides a remark panel up into
 * view, holds it, then slides it down. Callers add progress with SetCurrentDialogStatus, which
 * runs UnlockDialogs; that picks the first remark whose count hits its threshold and calls
 * setCurrentDialog, which loads the textures and starts the UP state that Update animates. A
 * remark shown at or past its limit is marked achieved and skipped from then on.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One remark. dialog is its name and the texture resource for the panel, dialogType is the texture
/// resource for the character, and achieved, once set, hides the remark from lookups.
/// </summary>
public class Dialog
{
	public string dialog;
    public string dialogType;
	public int CurrentSessionProgress;       // current in-game session progress
	public bool achieved;


}
public class DialogueController : MonoBehaviour {

	/// <summary>
	/// ResetDialogs loops to this count, not to the list size.
	/// </summary>
	private int NumberOfDialog = 8;				//The story parts in the whole game

	public List<Dialog> dialogList;
    private int currentDialog;
    public GameObject character;
	public GameObject DialogGO;
	private enum State
	{
		UP,
		IDLE,
		DOWN,
		NONE
	};
	private State state;
	private float transTime;
	private float stayTimer = 2.0f;
	private float stayTimerCount;
    // Use this for initialization
	void Start () {
		state = State.NONE;
		dialogList = new List<Dialog>();
		for (int i = 0; i < NumberOfDialog; i++)
		{
			Dialog d = new Dialog();
			switch(i)
			{
			case 0:
				d.dialog = "greatShot";
				d.dialogType = "Happy";
				d.CurrentSessionProgress = 0;
				break;
			case 1:
				d.dialog = "excellent";
				d.dialogType = "Happy";
				d.CurrentSessionProgress = 0;
				break;
			case 2:
				d.dialog = "kid";
				d.dialogType = "Angry";
				d.CurrentSessionProgress = 0;
				break;
			case 3:
				d.dialog = "gottastop";
				d.dialogType = "Angry";
				d.CurrentSessionProgress = 0;
				break;
			case 4:
				d.dialog = "greatfuture";
				d.dialogType = "Happy";
				d.CurrentSessionProgress = 0;
				break;
			case 5:
				d.dialog = "nodinner";
				d.dialogType = "Angry";
				d.CurrentSessionProgress = 0;
				break;
			case 6:
				d.dialog = "care";
				d.dialogType = "Angry";
				d.CurrentSessionProgress = 0;
				break;
			case 7:
				d.dialog = "nobat";
				d.dialogType = "Angry";
				d.CurrentSessionProgress = 0;
				break;
            }
			
            dialogList.Add(d);  
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(state == State.UP)
		{
			transTime +=Time.deltaTime;
			// Vector3.Lerp clamps its factor at 1, so the panel reaches the top height about one
			// second after UP starts, following the camera's x and z.
			transform.localPosition = Vector3.Lerp(new Vector3(Camera.main.transform.localPosition.x+0.1984163f, 9.954412f, Camera.main.transform.localPosition.z+2.109183f),
			                                       new Vector3(Camera.main.transform.localPosition.x+0.1984163f,10.80257f, Camera.main.transform.localPosition.z+2.109183f), transTime);
			stayTimerCount =0;

		}
		// Only an exact match with the top height moves to IDLE and counts stay time. After
		// stayTimer (2 s) the state turns DOWN, and it keeps being set to DOWN because the count
		// is cleared only while in UP.
		if(transform.position.y == 10.80257f)
		{
				transTime = 0;
				state = State.IDLE;
				stayTimerCount +=Time.deltaTime;
		}
		if(stayTimerCount >= stayTimer)
		{
			state = State.DOWN;
		}
		if(state == State.DOWN)
		{
			transTime +=Time.deltaTime;
			transform.localPosition = Vector3.Lerp(new Vector3(Camera.main.transform.localPosition.x+0.1984163f, 10.80257f, Camera.main.transform.localPosition.z+2.109183f),
			                                       new Vector3(Camera.main.transform.localPosition.x+0.1984163f,9.954412f, Camera.main.transform.localPosition.z+2.109183f), transTime);
           
		}
	}

	public void setCurrentDialog(string Name, int limit)
	{
        for (int i = 0; i < dialogList.Count; i++)
        {
            // Only the first entry with this name that is not yet achieved is used. Entries passed
            // before it set currentDialog to 0, which is also its value when nothing matches.
            if (string.Equals(Name, dialogList[i].dialog) && dialogList[i].achieved == false)
            {
                character.renderer.material.mainTexture=(Texture)Resources.Load(dialogList[i].dialogType);
                DialogGO.renderer.material.mainTexture=(Texture)Resources.Load(dialogList[i].dialog);
                currentDialog = i;
                state = State.UP;
                transTime = 0;
                // Example: kid at progress 1 with limit 1 is marked achieved here, so it is shown
                // once.
                if(dialogList[i].CurrentSessionProgress >= limit)
                {
					dialogList[i].achieved = true;
                }
                break;
            }
            else
            {
                currentDialog = 0;
            }
        }
	}


	public void UnlockDialogs()
	{
		// The order sets priority, so only the first remark whose count meets its threshold is
		// shown per call. Most tests need an exact count, so greatShot jumping from 2 to 4 is not
		// shown at 4; greatfuture alone uses >= 100.
		if(GetCurrentDialogStatus("greatShot") == 3)
        {
            setCurrentDialog("greatShot",3);
        }
        else if(GetCurrentDialogStatus("excellent") == 3)
        {
            setCurrentDialog("excellent",3);
        }
        else if(GetCurrentDialogStatus("kid") == 1)
        {
            setCurrentDialog("kid",1);
        }
        else if(GetCurrentDialogStatus("gottastop") == 1)
        {
            setCurrentDialog("gottastop",1);
        }
        else if(GetCurrentDialogStatus("greatfuture") >= 100)
        {
            setCurrentDialog("greatfuture",100);
        }
        else if(GetCurrentDialogStatus("nodinner")== 1)
        {
            setCurrentDialog("nodinner",1);
        }
        else if(GetCurrentDialogStatus("care") == 1)
        {
            setCurrentDialog("care",1);
        }
        else if(GetCurrentDialogStatus("nobat") == 3)
        {
            setCurrentDialog("nobat",3);
        }
	}

	public void ResetDialogs()
	{
		// Clears counts only. Achieved flags stay, so remarks already shown stay hidden.
		for (int i = 0; i < NumberOfDialog; i++)
		{
			dialogList[i].CurrentSessionProgress = 0;
		}
	}


	public void SetCurrentDialogStatus(string dgName, int val)
	{
		for(int i=0 ; i<dialogList.Count; i++)
		{
			if( string.Equals(dgName, dialogList[i].dialog))
			{
				// Adds to every entry with this name, achieved or not, before checking for a
				// remark to show.
				dialogList[i].CurrentSessionProgress += val;
			}
		}
		UnlockDialogs();
	}

	/// <summary>
	/// Unknown names and remarks already achieved return 0, the same as an untouched counter, so a
	/// remark shown for good does not hold back the ones after it.
	/// </summary>
	public int GetCurrentDialogStatus(string dgName)
	{
		for(int i=0 ; i<dialogList.Count; i++)
		{
			if( string.Equals(dgName, dialogList[i].dialog) && !dialogList[i].achieved)
			{
				return dialogList[i].CurrentSessionProgress;
			}
		}
		return 0;
	}
}

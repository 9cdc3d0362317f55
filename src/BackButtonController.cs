/*
 * Turns the Escape key into a button click on the page controller, named after its current state.
 * The pause menu maps to its resume button, and on the main menu a quit confirmation is shown. The
 * object survives scene loads, so it handles every scene.
 */
using UnityEngine;

public class BackButtonController : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
		DontDestroyOnLoad(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			string prefix=GameObject.FindGameObjectWithTag("PageController").GetComponent<PageController>().currentState;
			if(prefix=="PauseMenu"){
				prefix="PauseResumeButton";
				
			}
			else if (Application.loadedLevelName=="Century"||Application.loadedLevelName=="KnockMode"||Application.loadedLevelName=="SmashMode")
			{
				// Prefix was read before this, so the old state name is still sent.
				GameObject.FindGameObjectWithTag("PageController").GetComponent<PageController>().currentState=string.Empty;
			}
			GameObject.FindGameObjectWithTag("PageController").GetComponent<PageController>().ButtonClicked(prefix);
			if(prefix=="MainMenu"){
				EtceteraAndroid.showAlert("Quit?", "Are you sure you want to quit??", "Retired hurt!?", "Game On..");
			}
		}
	}
}

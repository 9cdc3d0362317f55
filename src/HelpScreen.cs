/*
 * Drives a help screen of pages 0 to 7: each page swaps body and header textures loaded from
 * Resources. The back and forward button textures show whether another page lies that way.
 * SetIndex clamps the requested page and hands it to UpdateHelp. Start shows page 0 and enables
 * one of two text objects based on screen width.
 */
using UnityEngine;

public class HelpScreen : MonoBehaviour {
	private int Index;

	public GameObject helpBG;
	public GameObject helpHead;
	public GameObject Forward;
	public GameObject Backward;
	
	public GUIText Font32;
	public GUIText Font16;
	
	// Use this for initialization
	void Start () {	
		//Load Buttons
		Backward.renderer.material.mainTexture = Resources.Load("Back_normal") as Texture;
		Forward.renderer.material.mainTexture = Resources.Load("Forward_active") as Texture;
		//Load bodies
		helpHead.renderer.material.mainTexture = Resources.Load("HelpHead_0") as Texture;
		helpBG.renderer.material.mainTexture = Resources.Load("Help_" + 0) as Texture;
		// Screens wider than 1000 pixels use Font32 and the rest use Font16; only the enabled one
		// is colored red.
		if(Screen.width > 1000) {
			Font32.gameObject.active = true;
			Font16.gameObject.active = false;
			Font32.guiText.material.color = Color.red;
		} else {
			Font32.gameObject.active = false;
			Font16.gameObject.active = true;
			Font16.guiText.material.color = Color.red;
		}
	}
	
	public void UpdateHelp(int index){
		//Update Body
		if(index >=1 && index <= 7){
			Index = index;
			print("Index: " + Index);
			helpBG.renderer.material.mainTexture = Resources.Load("Help_" + index) as Texture;
			// Pages 4 to 7 share header 2 and pages 1 to 3 use header 1; for example, index 5
			// loads Help_5 with HelpHead_2.
			if(index > 3 && index <= 7)
				helpHead.renderer.material.mainTexture = Resources.Load("HelpHead_" + 2) as Texture;
			else
				helpHead.renderer.material.mainTexture = Resources.Load("HelpHead_" + 1) as Texture;
		}
		if(index == 0) {
			helpBG.renderer.material.mainTexture = Resources.Load("Help_" + index) as Texture;
			helpHead.renderer.material.mainTexture = Resources.Load("HelpHead_" + 0) as Texture;
		}
		//Update Buttons
		if(index <= 0)
			Backward.renderer.material.mainTexture = Resources.Load("Back_normal") as Texture;
		else
			Backward.renderer.material.mainTexture = Resources.Load("Back_active") as Texture;
		// At index 7 or above, the forward button shows its normal texture because no later page
		// exists.
		if(index >= 7) 
			Forward.renderer.material.mainTexture = Resources.Load("Forward_normal") as Texture;
		else
			Forward.renderer.material.mainTexture = Resources.Load("Forward_active") as Texture;		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	//Getter/Setters
	public int GetIndex(){ return Index; }
	public void SetIndex(int _index){
		if(_index > 7) _index = 7;
		if(_index < 0) _index = 0;
		Index = _index;
		UpdateHelp(Index);
	}
}

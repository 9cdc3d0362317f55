/*
 * Loads credit lines from an XML text resource into hidden GUIText objects under one parent, then
 * scrolls that parent upward every frame. Start creates the list before loadCredits fills it.
 * Update walks that list to show each line while it is inside a band of screen height, and
 * restarts the scroll once the last line leaves the band.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Xml;

public class CreditsScreen : MonoBehaviour {

	private List<GUIText> creditsList;
	public GUIText creditPref;
	public GUIText creditPrefSD;
	public GameObject CreditsList;
	private float moveTimer;
	
	// Use this for initialization
	void Start () {
		creditsList = new List<GUIText>();
		loadCredits("CreditsFile");
	}
	
	// Update is called once per frame
	void Update () {
		moveTimer += Time.deltaTime;

		// The parent moves a fixed 0.0009 per frame, not scaled by Time.deltaTime, so scroll speed
		// follows frame rate. Crossing the band from 0.32 to 0.7 takes about 422 frames.
		CreditsList.transform.position = new Vector3(CreditsList.transform.position.x, CreditsList.transform.position.y + 0.0009f, 0);

		for(int i=0; i<creditsList.Count; i++)
		{
			if(creditsList[i].transform.position.y>=0.32f)
				creditsList[i].gameObject.active = true;

			if(creditsList[i].transform.position.y>=0.7f)
			{
				creditsList[i].gameObject.active = false;
				// The restart waits for the line that was added last, wherever that line sits on
				// screen.
				if(i==creditsList.Count-1)
				{
					Reset();
				}
			}
		}
	}

	private void Reset()
	{
		CreditsList.transform.localPosition = new Vector3(0,0,0);
	}
	
	public bool loadCredits(string fileName)
	{
		TextAsset textAsset = Resources.Load (fileName) as TextAsset;
		if (!textAsset) {
			return false;
		}
		
		// Clearing both resolvers keeps the reader and the document from fetching external
		// entities or DTDs.
		XmlTextReader reader = new XmlTextReader (new StringReader (textAsset.text));
		reader.XmlResolver = null;
		XmlDocument doc = new XmlDocument ();
		doc.XmlResolver = null;
		try {
			doc.Load (reader);
		}
		catch(System.Exception) {
			System.Console.WriteLine ("Failed to read" + fileName);
			return false;
		}
		
		XmlElement docElement = doc.DocumentElement;
		if(docElement == null) {
			return false;
		}
		
		// Only direct child elements are read, and elements other than Header and Names are
		// skipped. posX and posY must parse as floats, or float.Parse throws outside the try.
		foreach(XmlElement node in docElement.SelectNodes("*"))
		{
			if(node.Name == "Header")
			{
				string getString = node.GetAttribute("string");
				GUIText textObj;
				if(Screen.width <= 480)
				{
					textObj = Instantiate(creditPrefSD) as GUIText;
				}
				else
					textObj = Instantiate(creditPref) as GUIText;
				textObj.guiText.material.color=Color.yellow;
				float tempPosX = float.Parse(node.GetAttribute("posX"));
				float tempPosY = float.Parse(node.GetAttribute("posY"));
				textObj.transform.localPosition = new Vector3(tempPosX, tempPosY, 0);
				textObj.text = getString;
				textObj.transform.parent = CreditsList.transform;
				textObj.gameObject.active = false;
				creditsList.Add(textObj);
			}
			else
			if(node.Name == "Names")
			{
				string getString = node.GetAttribute("string");
				GUIText textObj;
				if(Screen.width <= 480)
				{
					textObj = Instantiate(creditPrefSD) as GUIText;
				}
				else
					textObj = Instantiate(creditPref) as GUIText;
				float tempPosX = float.Parse(node.GetAttribute("posX"));
				float tempPosY = float.Parse(node.GetAttribute("posY"));
				textObj.transform.localPosition = new Vector3(tempPosX, tempPosY, 0);
				textObj.guiText.material.color=Color.white;
				textObj.text = getString;
				textObj.transform.parent = CreditsList.transform;
				textObj.gameObject.active = false;
				creditsList.Add(textObj);
			}
		}
		
		return true;
	}
}

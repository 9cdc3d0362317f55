/*
 * Drives a rewards screen of six items split over two pages: Helmet, Gloves and Pad on the first,
 * and Shoe, Ticket and Bat on the second. Start tints each item's label and model white when
 * RewardsTracker reports it earned, or gray with its lock shown otherwise, then shows the first
 * page. SwapTextures flips between the pages and uses the Button's current texture name as the
 * record of which page is showing.
 */
using UnityEngine;

public class RewardsLinker : MonoBehaviour {
	
	//Tile List
	
	public TextMesh Shoe;
	public TextMesh Bat;
	public TextMesh Gloves;
	public TextMesh Pad;
	public TextMesh Helmet;
	public TextMesh Ticket;
	

	//models list
	
	public GameObject ShoeGO;
	public GameObject BatGO;
	public GameObject GlovesGO;
	public GameObject PadGO;
	public GameObject HelmetGO;
	public GameObject TicketGO;
	
	
	public GameObject ShoeLock;
	public GameObject BatLock;
	public GameObject GlovesLock;
	public GameObject PadLock;
	public GameObject HelmetLock;
	public GameObject TicketLock;
	
	public GameObject Button;
	
	int prevIndex;
	
	// Use this for initialization
	void Awake () {
		
	}
	
	void Start () {
		
		EnableText();
		ShoeGO.SetActiveRecursively(false);
		TicketGO.SetActiveRecursively(false);
		BatGO.SetActiveRecursively(false);
		
		HelmetGO.SetActiveRecursively(true);
		GlovesGO.SetActiveRecursively(true);
		PadGO.SetActiveRecursively(true);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
		
	}
	
	void EnableText(){
	
		// Indices 0 to 5 follow RewardsTracker's list order, which ChangeColor maps to Shoe, Bat,
		// Gloves, Pad, Helmet and Ticket.
		for (int i =0;i<6;i++){
			if (RewardsTracker.GetInstance().GetReward(i)==true){
				ChangeColor(i,Color.white);
			}else {
				ChangeColor(i,Color.gray);
			}
		}
		
		
	}
	
	/// <summary>
	/// Lock visibility is derived from the color itself: exactly Color.gray shows the lock and any
	/// other color hides it. An index outside 0 to 5 changes nothing.
	/// </summary>
	void ChangeColor(int index,Color colorType){
		switch (index){
			case 0:	
				Shoe.renderer.material.color = colorType;
				ShoeGO.renderer.material.color = colorType;
				
				if (colorType == Color.gray){
					ShoeLock.renderer.enabled = true;
				}else {
					ShoeLock.renderer.enabled = false;
				}
				break;
			
			case 1:	
				Bat.renderer.material.color = colorType;
				BatGO.renderer.material.color = colorType;
				
				if (colorType == Color.gray){
					BatLock.renderer.enabled = true;
				}else {
					BatLock.renderer.enabled = false;
				}
				break;
			
			case 2:
				Gloves.renderer.material.color = colorType;
				GlovesGO.renderer.material.color = colorType;
				
				if (colorType == Color.gray){
					GlovesLock.renderer.enabled = true;
				}else {
					GlovesLock.renderer.enabled = false;
				}
				
				break;
			
			case 3:
				Pad.renderer.material.color = colorType;
				PadGO.renderer.material.color =colorType;
				
				if (colorType == Color.gray){
					PadLock.renderer.enabled = true;
				}else {
					PadLock.renderer.enabled = false;
				}
				break;
			
			case 4:
				Helmet.renderer.material.color = colorType;
				HelmetGO.renderer.material.color =colorType;
				
				if (colorType == Color.gray){
					HelmetLock.renderer.enabled = true;
				}else {
					HelmetLock.renderer.enabled = false;
				}
				break;
				
			case 5:
				Ticket.renderer.material.color = colorType;
				TicketGO.renderer.material.color = colorType;
				
				if (colorType == Color.gray){
					TicketLock.renderer.enabled = true;
				}else {
					TicketLock.renderer.enabled = false;
				}
				break;
		}
		
		
		
	}
	
	public void SwapTextures(){
		
		//CHANGE FORWARD TO BACK 
		
		
		if (Button.renderer.material.mainTexture.name == "Forward_active"){
			
			ShoeGO.SetActiveRecursively(true);
			TicketGO.SetActiveRecursively(true);
			BatGO.SetActiveRecursively(true);
			
			HelmetGO.SetActiveRecursively(false);
			GlovesGO.SetActiveRecursively(false);
			PadGO.SetActiveRecursively(false);
			
			// The next call compares mainTexture.name, so the loaded asset's name must match the
			// string checked above for the toggle to keep working.
			Button.renderer.material.mainTexture = Resources.Load("Back_active") as Texture;
		}else if (Button.renderer.material.mainTexture.name == "Back_active"){
		
			ShoeGO.SetActiveRecursively(false);
			TicketGO.SetActiveRecursively(false);
			BatGO.SetActiveRecursively(false);

			HelmetGO.SetActiveRecursively(true);
			GlovesGO.SetActiveRecursively(true);
			PadGO.SetActiveRecursively(true);
			
			Button.renderer.material.mainTexture = Resources.Load("Forward_active") as Texture;
			
		}
		
		
		
		
		
		
		
	}
}

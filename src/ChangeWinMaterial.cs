/*
 * Sets up a scene's props at start by scanning direct children and matching substrings of their
 * names. Each match for "win", "plant", "buck", "cat", "bird" or "scooter" gets a box collider and
 * an InteractiveProps component. Every collider is a trigger except the one for "buck". Windows
 * also get their own copy of windowsMaterial, with a texture loaded from Resources under
 * windowstest plus the child's name. A name holding several of these words runs each matching
 * block, adding one collider and component per block.
 */
using UnityEngine;

public class ChangeWinMaterial : MonoBehaviour {

	public Material windowsMaterial;

	public GameObject potParticle;
	public GameObject glassParticle;
	public GameObject catParticle;
	public GameObject birdParticle;
	
	// Use this for initialization
	void Start () 
	{
		int childCount = transform.childCount;
		string childName=string.Empty;
		GameObject subChild=null;
		
		for(int i = 0; i < childCount; i++)
		{
			subChild=transform.GetChild(i).gameObject;
			
			childName = subChild.name;
			if(childName.Contains("win"))
			{
				subChild.renderer.material = null;
				// The copy lets each window carry its own texture without changing the shared
				// windowsMaterial asset.
				subChild.renderer.material = (Material)Instantiate(windowsMaterial);
				subChild.renderer.material.mainTexture = (Texture)Resources.Load("windowstest/"+childName);
				
				BoxCollider boxCollider=(BoxCollider)subChild.AddComponent("BoxCollider");
				boxCollider.isTrigger=true;
				
				if(childName.Contains("L"))
				{
					boxCollider.size = new Vector3(boxCollider.size.x,boxCollider.size.y,boxCollider.size.z);
				}
				
				subChild.AddComponent("InteractiveProps");
			}
			if(childName.Contains("plant"))
			{
					BoxCollider boxCollider=(BoxCollider)subChild.AddComponent("BoxCollider");
					boxCollider.isTrigger=true;
					
					subChild.AddComponent("InteractiveProps");
			}
			if(childName.Contains("buck"))
			{
					// This collider is solid, not a trigger.
					subChild.AddComponent("BoxCollider");
					
					subChild.AddComponent("InteractiveProps");
			}
			if(childName.Contains("cat"))
			{
					BoxCollider boxCollider=(BoxCollider)subChild.AddComponent("BoxCollider");
					boxCollider.isTrigger=true;
					
					subChild.AddComponent("InteractiveProps");
			}
			if(childName.Contains("bird"))
			{
					BoxCollider boxCollider=(BoxCollider)subChild.AddComponent("BoxCollider");
					boxCollider.isTrigger=true;
					
					subChild.AddComponent("InteractiveProps");
			}
			if(childName.Contains("scooter"))
			{
					BoxCollider boxCollider=(BoxCollider)subChild.AddComponent("BoxCollider");
					boxCollider.isTrigger=true;
					// The collider is made one unit taller, in the child's local units.
					boxCollider.size = new Vector3(boxCollider.size.x,boxCollider.size.y+1f,boxCollider.size.z);
					
					subChild.AddComponent("InteractiveProps");
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}

/*
 * Every 15 seconds spawns a power-up prefab at (0, 0, -200), picks its type from a per-level table
 * and passes that type and the texture at the same index to its PowerUpManager.
 */
using UnityEngine;

public class PowerUpGenerator : MonoBehaviour {

	public GameObject powerUpPref;
	public Texture[] powerUpTexture;
	float triggerTime = 0;
	float offsetX;
	float offsetZ;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		triggerTime += Time.deltaTime;
		
		if (triggerTime > 15){
			
			
			GeneratePowerUP();
			
			
			triggerTime =0 ;
		}
		
	}
	
	void GeneratePowerUP () {
		
		int[] array = null;
		// Repeats in each nine-entry table set the odds: level 1 gives types 1, 2 and 3 a third
		// each, level 2 uses 0, 2 and 3 instead, and any other level gives type 3 five chances in
		// nine and type 2 four.
		if (BallGenerator.level == 1){
			array = new int[] {1,2,3,2,3,1,3,2,1};
		}else if (BallGenerator.level == 2){
			array = new int[] {0,2,3,2,3,0,3,2,0};
		}else if (BallGenerator.level ==3 ){
			array = new int[] {3,2,3,2,3,2,3,2,3};
		}else {
			array = new int[] {3,2,3,2,3,2,3,2,3};
		}
		
		int powerID = array[Random.Range(0, array.Length)];
		Texture texture = powerUpTexture[powerID];
		
		GameObject powerGO = Instantiate(powerUpPref, new Vector3(0, 0, -200), Quaternion.identity)as GameObject;
		PowerUpManager powerMan =(PowerUpManager) powerGO.GetComponent("PowerUpManager");
		powerMan.SetType(powerID, texture);
	}
}

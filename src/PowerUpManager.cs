/*
 * Moves a spawned power-up along a line from startPos to endPos over about ten seconds with a
 * vertical sine bob. On contact with a layer-8 collider it records its type in the shared
 * activePower, applies that type's effect to the game's static counters, plays effects and
 * destroys itself.
 */
using System;
using UnityEngine;

public class PowerUpManager : MonoBehaviour {

	
	public static int activePower =-1;
	public GameObject powerUpExplosion;
	Transform  myTransform;
	private int directionX;
	public Vector3 startPos; 
	public Vector3 endPos; 
	public float delay = 0;
	private int type;
	
	// Use this for initialization
	void Start () {
		myTransform=transform;
		// Integer arguments give an offset of -5 to 4. z is then fixed by level, and levels other
		// than 1 to 3 keep the existing z.
		startPos.y += UnityEngine.Random.Range(-5, 5);

		if (BallGenerator.level == 1){
			startPos.z =30f;	
			endPos.z = 30f;	
		}else if (BallGenerator.level == 2){
			startPos.z =30f;	
			endPos.z = 30f;	
		}  else if (BallGenerator.level == 3){
			startPos.z =33f;	
			endPos.z = 33f;	
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if (BallGenerator.stopUpdate){
			Destroy(gameObject);return;
		}
	
		// delay grows by 0.1 per second, so Lerp reaches endPos after 10 seconds, and the object
		// is removed once delay passes 1.
		delay += Time.deltaTime*0.1f;
		Vector3 pos = Vector3.Lerp(startPos, endPos, delay);
		pos.y += 5 * Mathf.Sin(delay*15);
		myTransform.position = pos;
		if (delay >1) {
			Destroy(gameObject);
		}
	}
	
	public void SetType(int type, Texture texture) {
		
		this.type = type;
		
		renderer.material.mainTexture = texture;
	}
	
	void OnTriggerEnter(Collider other) {
		
		if(other.gameObject.layer == 8){
			
			activePower = type;
	
			OnPowerUp();
	
			Instantiate(powerUpExplosion,myTransform.position,Quaternion.identity);
			
			GameObject.FindGameObjectWithTag("SoundHandler").GetComponent<SoundHandler>().Play("hitting power ups");
			
			GameObject.FindGameObjectWithTag("AchievementsController").GetComponent<AchievementController>().SetCurrentAchievementStatus("Powered",1);
			
			if(type == 0 ){
				GameManager.lifeCount++;
			}else if (type == 1) {
				BallGenerator.gameTime += 10;	
			}else if(type ==3) {
				BallGenerator.inSplitMode = true;	
			}

			Destroy(gameObject);
			
		}
		
		
	}
	
    void OnPowerUp() {
        
		switch (type) {
	        case 0:
	            
	            break;
	        case 1:
	            
	            break;
	        case 2: 
	            
	            break;
	        case 3:
            
            break;
    	}
    }
	
}

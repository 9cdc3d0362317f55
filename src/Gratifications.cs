/*
 * Moves a textured object in a straight line from a start point to an end point, then destroys it.
 * SetActive sets the texture and start point and turns movement on; Start picks the end point,
 * speed and lifetime from BallGenerator.level.
 */
using UnityEngine;

public class Gratifications : MonoBehaviour {

	private float elapsedTime;
	private bool active;

	private Transform myTransform;
	
	private float delay;
	private float activeTime = 1;
	
	private Vector3 startPos = Vector3.zero;
	private Vector3 endPos = Vector3.zero;

	// Use this for initialization
	void Start () {
		myTransform = transform;
	
		myTransform.Rotate(0,180,0);
	
		if(BallGenerator.level == 1){
			endPos = Camera.main.transform.position + (Camera.main.transform.forward * 20);
			endPos.y += 0.5f;
			delay = 2f;
		}
		else if(BallGenerator.level == 2){
			// Level 2 ends 10 units back along z from whatever startPos holds when Start runs.
			endPos = startPos;
			endPos.z = startPos.z - 10;
			delay = 0.6f;
			activeTime = 0.5f;
		}
		else if(BallGenerator.level == 3){
			endPos = Camera.main.transform.position + (Camera.main.transform.forward * 35);
			endPos.y += 0.5f;
			delay = 0.6f;
			activeTime = 0.5f;	
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!active)
			return;
		
		// delay acts as a speed factor: at level 1 it is 2, so elapsedTime passes activeTime 1
		// after about half a second.
		elapsedTime += Time.deltaTime * delay;
		
		myTransform.position = Vector3.Lerp(startPos,endPos,elapsedTime);
	
		if(elapsedTime > activeTime)
			Destroy(gameObject);
	}
	
	public void SetActive(Texture texture,Vector3 startPos){
		renderer.material.mainTexture = texture;
		this.startPos = startPos;
		
		if(BallGenerator.level == 2){
			this.startPos = Camera.main.transform.position + (Camera.main.transform.forward * 35);
			this.startPos.y += 5;
		} else {
			this.startPos.z -= 5;
		}
		
		active = true;
	}
}

/*
 * Waits for BallGenerator.score to reach 100, then shows this object's renderer, halts ball
 * generation, deactivates LevelBalls and plays crowd sounds.
 */
using UnityEngine;

public class ShowCentury : MonoBehaviour {
	
	private bool active;
	private float activeTime;
	// Use this for initialization
	void Start () {
		active=false;
		activeTime=0.0f;
	}
	
	// Update is called once per frame
	void Update () {
		if(BallGenerator.score>=100 && !active)
		{
			active=true;
			renderer.enabled=true;
			activeTime=0.0f;
			BallGenerator.stopUpdate=true;
			GameObject.Find("LevelBalls").SetActiveRecursively(false);
			GameObject.FindGameObjectWithTag("SoundHandler").GetComponent<SoundHandler>().Play("crowd cheering", false);
			GameObject.FindGameObjectWithTag("SoundHandler").GetComponent<SoundHandler>().Play("crowd clapping 2", false);
			
		}
		if(active)
		{
			activeTime+=Time.deltaTime;
			// Four seconds later the renderer is hidden and gameOver is set, and this repeats
			// every frame afterwards.
			if(activeTime>4.0f)
			{
				renderer.enabled=false;
				BallGenerator.gameOver=true;
			}
		}
	}
}

/*
 * Each frame copies BallGenerator's static game time into this object's TextMesh, as whole seconds
 * on level 1 and as zero-padded minutes and seconds on level 3, leaving the text unchanged on any
 * other level.
 */
using UnityEngine;

public class TimerCentury : MonoBehaviour {

	private float timer;
	private TextMesh textMesh;
	
	// Use this for initialization
	void Start () {
		textMesh = gameObject.GetComponent("TextMesh") as TextMesh;
	}
	
	// Update is called once per frame
	void Update () {
		if (BallGenerator.level == 1){
			textMesh.text = "" + (int)BallGenerator.gameTime;
		} else if (BallGenerator.level == 3){
			int temp = (int)BallGenerator.gameTime;
			// For example, 125 seconds gives second 5 and minute 2, displayed as 02:05.
			int second = temp%60;
			int minute = (temp-second)/60;
			string secondText = "";
			if (second<10){
				secondText = "0"+second;
			} else {
				secondText = ""+second;
			}
			if (minute < 10){
				textMesh.text = "0"+minute+":"+secondText;
			} else {
				textMesh.text = ""+minute+":"+secondText;
			}
		}
	}

}

/*
 * Fades a full-screen GUI texture out at 0.3 alpha per second, sliding it down 35 pixels per
 * second after half a second and holding BallGenerator.stopInput while alpha exceeds 0.25, then
 * destroys itself.
 */
using UnityEngine;

public class OnScreenEfect : MonoBehaviour {

	private float moveInY;
	private float delay;

	private Color color;

	// Use this for initialization
	void Start () {
		color = guiTexture.color;

		guiTexture.pixelInset = new Rect (0,0, Screen.width, Screen.height);
	}

	void Update () {

		// Hidden while paused; scaled deltaTime is zero then, so the fade halts too.
		if (Time.timeScale == 0 && guiTexture.enabled) {
			guiTexture.enabled = false;
		}
		if (Time.timeScale == 1 && !guiTexture.enabled) {
			guiTexture.enabled = true;
		}

		color.a -= Time.deltaTime * 0.3f;

		delay += Time.deltaTime;
		if (delay > 0.5f) {
			moveInY -= Time.deltaTime * 35; 
		}

		guiTexture.color = color;

		if (color.a > 0.25f) {
			BallGenerator.stopInput = true;
		} else {
			BallGenerator.stopInput = false;
		}
		guiTexture.pixelInset = new Rect (0,moveInY, Screen.width, Screen.height);

		if (color.a <= 0) {
			Destroy (gameObject);
		}
	}
}

/*
 * Once the static score reaches 50, this script shows its renderer and plays two crowd sounds, a
 * single time. It hides the renderer again after four seconds, and from then on Update returns at
 * once.
 */
using UnityEngine;

public class ShowHalfCentury : MonoBehaviour
{
	private bool	active;
	private float	activeTime;

	// Use this for initialization
	void Start ()
	{
		active = false;
		activeTime = 0.0f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (activeTime > 4.0f)
		{
			return;
		}
		if (BallGenerator.score >= 50 && active == false)
		{
			active = true;
			renderer.enabled = true;
			activeTime = 0.0f;
			GameObject.FindGameObjectWithTag("SoundHandler").GetComponent<SoundHandler>().Play("crowd cheering",false);
			GameObject.FindGameObjectWithTag("SoundHandler").GetComponent<SoundHandler>().Play("crowd clapping 2",false);
		}
		if (active)
		{
			activeTime += Time.deltaTime;
			if (activeTime > 4.0f)
			{
				renderer.enabled = false;
			}
		}
	}
}

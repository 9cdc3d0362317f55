/*
 * Switches the splash texture every three seconds and then loads the MainMenu scene.
 */
using UnityEngine;
public class SplashScript : MonoBehaviour 
{
	private	float			timeCounter;
	private	int				alpha;
	
	/// <summary>
	/// Starts at 2, so splash2 appears at 3 s, splash3 at 6 s and MainMenu loads at 9 s. Update
	/// never reaches case 1.
	/// </summary>
	private	int				 _imageNumber = 2;

	private void change(int imageNumber)
	{
		switch(imageNumber)
		{
		case  1:
			{			
				gameObject.renderer.material.mainTexture = Resources.Load("splash1") as Texture;
			}
			break;
		case 2:
			{
				gameObject.renderer.material.mainTexture = Resources.Load("splash2") as Texture;
			}
			break;
		case 3:
			{
				gameObject.renderer.material.mainTexture = Resources.Load("splash3") as Texture;
			}
		break;
		case 4:
			Application.LoadLevel("MainMenu");
			break;
		}
	}
	
	void Start ()
	{
	}

	void Update () 
	{
		timeCounter += Time.deltaTime;
			
		if (timeCounter > 3.0f)
		{
			change(_imageNumber);
			_imageNumber++;
			timeCounter = 0;
		}
	}
}

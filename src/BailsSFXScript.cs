using UnityEngine;

public class BailsSFXScript : MonoBehaviour
{
	/// <summary>
	/// Placeholder; the touch loop reads touches but has no effect.
	/// </summary>
	public BailsSFXScript(){}

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		foreach(Touch touch in Input.touches)
		{
			if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				continue;
		}
	}
	
	void OnGUI()
	{
	}
}

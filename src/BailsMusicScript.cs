using UnityEngine;

public class BailsMusicScript : MonoBehaviour {
	
	/// <summary>
	/// Empty placeholder component with no behaviour.
	/// </summary>
	public BailsMusicScript(){}

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}

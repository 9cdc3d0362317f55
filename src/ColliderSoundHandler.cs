using UnityEngine;

/// <summary>
/// Plays the clip named by soundName through the scene's SoundHandler on both collisions and
/// trigger entries.
/// </summary>
public class ColliderSoundHandler : MonoBehaviour 
{
	public string soundName = string.Empty;

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	// store the name of sound & use it when collision happens
	

	void OnCollisionEnter( Collision collision ) 
	{
		// An object tagged SoundHandler must exist whenever a hit happens.
		GameObject.FindGameObjectWithTag("SoundHandler").GetComponent<SoundHandler>().Play(soundName,false);
	}

	void OnTriggerEnter( Collider other )
	{
		GameObject.FindGameObjectWithTag("SoundHandler").GetComponent<SoundHandler>().Play(soundName,false);
	}
}

using UnityEngine;

public class TargetManager : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Destroys anything entering this trigger.
		Destroy(other.gameObject);
	}
}

using UnityEngine;

public class Test : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnTriggerStay(Collider other)
	{
		// Logs every physics step an object stays inside.
		Debug.Log ("enetetetetetetetetete");
	}
}

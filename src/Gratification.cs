using UnityEngine;

public class Gratification : MonoBehaviour {

	public GameObject gratificationPref; 
	public Texture[] textureArray;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// index is 1-based, so index 1 uses textureArray[0]. The object spawns here, and position goes
	/// to Gratifications.
	/// </summary>
	public void Activate(int index, Vector3 position)
	{
		GameObject go = Instantiate(gratificationPref, transform.position, Quaternion.identity) as GameObject;
		(go.GetComponent("Gratifications") as Gratifications).SetActive(textureArray[index-1],position);
	}
}

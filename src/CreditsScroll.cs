using UnityEngine;

public class CreditsScroll : MonoBehaviour {

	private TextMesh textMesh;
	// Use this for initialization
	void Start () {
		textMesh = gameObject.GetComponent("TextMesh") as TextMesh;
	}
	
	// Update is called once per frame
	void Update () {
		// Every frame it shrinks 0.01 per axis and rises 0.1, regardless of frame time.
		textMesh.transform.localScale -= new Vector3(0.01f, 0.01f, 0.01f);
			Vector3 a = textMesh.transform.position;
			a.y += 0.1f;
			textMesh.transform.position = a;

	}
}

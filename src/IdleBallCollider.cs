using UnityEngine;

public class IdleBallCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other){
		BallManager ball = other.gameObject.GetComponent("BallManager") as BallManager;
		// Only balls active more than one second are asked to check whether they sit idle.
		if(ball.activeTime > 1 )
			 ball.CheckIdleStatus();
	}
}

using UnityEngine;

public class MoveWithMouse : MonoBehaviour
{
/*****************************************************************************************/
//!	メンバ変数
/*****************************************************************************************/
	TrailRenderer	_trial;									//!< トレイル用オブジェクト


/*****************************************************************************************/
//!	基本関数
/*****************************************************************************************/
	private void Start()
	{
		// Assumes a TrailRenderer on the same object; without one, this line throws.
		_trial	= GetComponent<TrailRenderer>();
		
		_trial.enabled	= false;
	}
	
	private void Update()
	{
		// マウスの座標を取得する
		Vector3 screenToWorld	= Input.mousePosition;
		
		// マウスのワールド座標を取得する
		Vector3 pos = Camera.main.ScreenToWorldPoint(
			new Vector3(
				screenToWorld.x,
				screenToWorld.y,
				transform.position.z - Camera.main.transform.position.z
			)
		);
		
		// transformに代入して移動
		transform.position = pos;
	}
	
	private void OnGUI()
	{
		// While the game is over or paused, the trail is forced off and clicks are ignored.
		if(BallGenerator.gameOver || Time.timeScale == 0)
		{
			_trial.enabled = false;
			return;
		}
		
		
		if(Event.current.type == EventType.MouseDown)
		{
			_trial.enabled = true;
		}
		
		if(Event.current.type == EventType.MouseUp)
		{
			_trial.enabled = false;
		}
	}
}

//end of file

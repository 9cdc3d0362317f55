/*
 * Keeps this object under the pointer each frame, and shows its trail only while a mouse button is
 * held during live play.
 */
using UnityEngine;

public class MoveWithMouse : MonoBehaviour
{
/*****************************************************************************************/
//!	メンバ変数
/*****************************************************************************************/
	TrailRenderer	_trail;									//!< トレイル用オブジェクト


/*****************************************************************************************/
//!	基本関数
/*****************************************************************************************/
	private void Start()
	{
		_trail	= GetComponent<TrailRenderer>();
		
		_trail.enabled	= false;
	}
	
	/// <summary>
	/// The z argument is the object's distance from the camera, so the converted point stays at the
	/// object's own depth.
	/// </summary>
	private void Update()
	{
		// マウスの座標を取得する
		Vector3 mousePosition	= Input.mousePosition;
		
		// マウスのワールド座標を取得する
		Vector3 pos = Camera.main.ScreenToWorldPoint(
			new Vector3(
				mousePosition.x,
				mousePosition.y,
				transform.position.z - Camera.main.transform.position.z
			)
		);
		
		// transformに代入して移動
		transform.position = pos;
	}
	
	private void OnGUI()
	{
		// A game over or a zero time scale hides the trail, even in the middle of a drag.
		if(BallGenerator.gameOver || Time.timeScale == 0)
		{
			_trail.enabled = false;
			return;
		}
		
		
		if(Event.current.type == EventType.MouseDown)
		{
			_trail.enabled = true;
		}
		
		if(Event.current.type == EventType.MouseUp)
		{
			_trail.enabled = false;
		}
	}
}

//end of file

/*
 * Shows a multi-state toggle as one strip texture, each state being a 1/maxStates slice chosen by
 * texture offset. Start builds the material and a viewport-space hit box; Update slides the offset
 * toward the target slice and, once there, lets a left-click inside the box advance the state
 * cyclically. SetState jumps to a state without animating.
 */
using UnityEngine;
using System.Collections;

public class SwitchButton : MonoBehaviour {
	public string _texture;
	public Rect _boundingBox;
	private float _width;
	private float _height;
	public int _state = 1;
	public int maxStates = 2;
	private float _newOffsetValue;
	public bool _enabled = true;
	
	
	// Use this for initialization
	void Start () {
		renderer.material = new Material("Shader \"Alpha Blended\" {Properties {\t_MainTex (\"Particle Texture\", 2D) = \"white\" {}}Category {\tTags { \"Queue\"=\"Transparent\" \"IgnoreProjector\"=\"True\" \"RenderType\"=\"Transparent\" }Blend SrcAlpha OneMinusSrcAlpha\tCull Off Lighting Off ZWrite Off Fog { Color (0,0,0,0) }BindChannels {\t\tBind \"Color\", color\t\tBind \"Vertex\", vertex\t\tBind \"TexCoord\", texcoord }\tSubShader {\tPass {\tSetTexture [_MainTex] {\tcombine texture * primary\t}\t}}}}");
		renderer.material.mainTexture = (Texture)Resources.Load(_texture);
		renderer.material.mainTextureScale = new Vector2((float)1/maxStates, 1);
		renderer.material.mainTextureOffset = new Vector2((float)1/maxStates * _state, 0);
		_newOffsetValue = (float)1/maxStates * _state;
		
		// Dividing scale by 640 and 960 turns the size into viewport fractions; the box is then
		// centred on the object's viewport position.
		_width = transform.localScale.x/640;
		_height = transform.localScale.y/960;
		Vector3 vpCenter = Camera.main.WorldToViewportPoint(transform.position);
		_boundingBox = new Rect(vpCenter.x-_width/2, vpCenter.y - _height/2, _width, _height);
	}
	
	// Update is called once per frame
	void Update () {
		if(renderer.material.mainTextureOffset.x!=_newOffsetValue) {
			float factor = _newOffsetValue - renderer.material.mainTextureOffset.x;
			// Within 0.05 the offset snaps to the target, ending the approach; otherwise each
			// frame covers 10*deltaTime of the gap, e.g. 0.5 gap at deltaTime 0.02 moves 0.1.
			if(Mathf.Abs(factor) < 0.05) {
				renderer.material.mainTextureOffset = new Vector2(_newOffsetValue,0);
			}
			else {
				factor = factor * 10 * Time.deltaTime;
				renderer.material.mainTextureOffset = new Vector2(renderer.material.mainTextureOffset.x + factor, 0);
			}
			// Clicks are ignored while the slide is in progress.
			_enabled = false;
		}
		else {
			_enabled = true;
		}
		
		if(_enabled && Input.GetMouseButtonUp(0)) { // Left mouse button
			Vector2 mouseAsViewport = Camera.main.ScreenToViewportPoint(Input.mousePosition);
			if(_boundingBox.Contains(mouseAsViewport)) {
				// With maxStates 2, state 1 wraps to 0, giving offset 0.
				_state = (_state + 1) % maxStates;
				_newOffsetValue = (float)1/maxStates * _state;
			}
		}
	}
	
	public void SetState(int val) {
		_state = val;
		renderer.material.mainTextureScale = new Vector2((float)1/maxStates, 1);
		renderer.material.mainTextureOffset = new Vector2((float)1/maxStates * _state, 0);
		_newOffsetValue = (float)1/maxStates * _state;
	}
}

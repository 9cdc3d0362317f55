/*
 * Runs a volume slider knob: a press inside its viewport box selects it, dragging moves its local
 * y between Min and Max, and the rounded distance from Min divided by 100 goes to SoundManager.
 * The object name picks the target: SFX for BailsButtonLeft, music for BailsButtonRight. Start
 * seeds default volumes once and places the knob from the stored values. Moved recomputes the
 * viewport box after release, since the box does not follow the knob while it is dragged.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SlideButton : MonoBehaviour
{
	public string _texture;

	public float Min;

	public float Max;

	public Rect _boundingBox;

	public bool _selected;

	public float _percentage;

	private float _width;

	private float _height;

	public SlideType slideType;

	public bool _enabled = true;

	private void Start()
	{
		// Inline shader source: alpha blended, texture multiplied by vertex colour, with no
		// culling, lighting or depth writes.
		renderer.material = new Material("Shader \"Alpha Blended\" {Properties {\t_MainTex (\"Particle Texture\", 2D) = \"white\" {}}Category {\tTags { \"Queue\"=\"Transparent\" \"IgnoreProjector\"=\"True\" \"RenderType\"=\"Transparent\" }Blend SrcAlpha OneMinusSrcAlpha\tCull Off Lighting Off ZWrite Off Fog { Color (0,0,0,0) }BindChannels {\t\tBind \"Color\", color\t\tBind \"Vertex\", vertex\t\tBind \"TexCoord\", texcoord }\tSubShader {\tPass {\tSetTexture [_MainTex] {\tcombine texture * primary\t}\t}}}}");
		renderer.material.mainTexture = Resources.Load(_texture) as Texture;
		// On the first run, volumes at or below 0 become 0.9 SFX and 0.4 music. Only the left knob
		// sets the flag, so this happens once.
		if (gameObject.name == "BailsButtonLeft" && PlayerPrefs.GetInt("firstSlideBoot") != 1)
		{
			if (PlayerPrefs.GetFloat("SFXVolume") <= 0f)
			{
				PlayerPrefs.SetFloat("SFXVolume", 0.9f);
			}
			if (PlayerPrefs.GetFloat("MusicVolume") <= 0f)
			{
				PlayerPrefs.SetFloat("MusicVolume", 0.4f);
			}
			PlayerPrefs.SetInt("firstSlideBoot", 1);
		}
		_width = transform.localScale.x / 360f;
		_height = transform.localScale.y / 200f;
		if (gameObject.name == "BailsButtonLeft")
		{
			// Knob y = -64 + volume × 100, e.g. SFX 0.9 → 26. With Min at -64 this is the inverse
			// of the drag mapping below.
			transform.localPosition = new Vector3(transform.localPosition.x, -64f + PlayerPrefs.GetFloat("SFXVolume") * 100f, transform.localPosition.z);
		}
		else if (gameObject.name == "BailsButtonRight")
		{
			transform.localPosition = new Vector3(transform.localPosition.x, -64f + PlayerPrefs.GetFloat("MusicVolume") * 100f, transform.localPosition.z);
		}
		Vector3 vpCenter = Camera.main.WorldToViewportPoint(transform.position);
		_boundingBox = new Rect(vpCenter.x - _width / 2f, vpCenter.y - _height / 2f, _width, _height);
		Debug.Log("SFX: " + PlayerPrefs.GetFloat("SFXVolume") + "Music" + PlayerPrefs.GetFloat("MusicVolume"));
	}

	private void Update()
	{
		if (_enabled)
		{
			if (slideType == SlideType.HorizontalSlide)
			{
				// Uses world position against Min and Max, giving 0 at Min and 1 at Max.
				_percentage = (transform.position.x - Min) / (Max - Min);
			}
			else if (slideType == SlideType.VerticalSlide)
			{
				_percentage = (transform.position.y - Min) / (Max - Min);
			}
			if (Input.GetMouseButtonDown(0))
			{
				Vector2 mouseAsViewport = Camera.main.ScreenToViewportPoint(Input.mousePosition);
				if (_boundingBox.Contains(mouseAsViewport))
				{
					print("selected");
					_selected = true;
				}
			}
			if (Input.GetMouseButtonUp(0) && _selected)
			{
				Moved();
				_selected = false;
			}
			if (_selected)
			{
				// Depth is local z minus camera z, projecting the mouse onto the knob's plane. The
				// resulting world y is then clamped and written as local y.
				Vector3 mouseWorld = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, transform.localPosition.z - Camera.main.transform.position.z));
				if (mouseWorld.y <= Max && mouseWorld.y >= Min)
				{
					transform.localPosition = new Vector3(transform.localPosition.x, mouseWorld.y, transform.localPosition.z);
				}
				else if (mouseWorld.y > Max)
				{
					transform.localPosition = new Vector3(transform.localPosition.x, Max, transform.localPosition.z);
				}
				else
				{
					transform.localPosition = new Vector3(transform.localPosition.x, Min, transform.localPosition.z);
				}
				// Rounding gives whole steps, e.g. Min -64 and y 10.4 → 74.4 → 74 → volume 0.74.
				float distanceFromMin = Mathf.Abs(Min - transform.localPosition.y);
				distanceFromMin = Mathf.Round(distanceFromMin);
				if (gameObject.name == "BailsButtonLeft")
				{
					GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().SetSFXVolume(distanceFromMin / 100f);
				}
				else if (gameObject.name == "BailsButtonRight")
				{
					GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().SetMusicVolume(distanceFromMin / 100f);
				}
			}
		}
	}

	public void Moved()
	{
		_width = transform.localScale.x / 360f;
		_height = transform.localScale.y / 200f;
		Vector3 vpCenter = Camera.main.WorldToViewportPoint(transform.position);
		_boundingBox = new Rect(vpCenter.x - _width / 2f, vpCenter.y - _height / 2f, _width, _height);
	}
}

using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Drag handle for a volume slider; the object name picks SFX ("BailsButtonLeft") or music
/// ("BailsButtonRight").
/// </summary>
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
		base.renderer.material = new Material("Shader \"Alpha Blended\" {Properties {\t_MainTex (\"Particle Texture\", 2D) = \"white\" {}}Category {\tTags { \"Queue\"=\"Transparent\" \"IgnoreProjector\"=\"True\" \"RenderType\"=\"Transparent\" }Blend SrcAlpha OneMinusSrcAlpha\tCull Off Lighting Off ZWrite Off Fog { Color (0,0,0,0) }BindChannels {\t\tBind \"Color\", color\t\tBind \"Vertex\", vertex\t\tBind \"TexCoord\", texcoord }\tSubShader {\tPass {\tSetTexture [_MainTex] {\tcombine texture * primary\t}\t}}}}");
		base.renderer.material.mainTexture = (Resources.Load(this._texture) as Texture);
		// On first start only, a saved volume of zero or below is replaced by defaults of 0.9 SFX
		// and 0.4 music.
		if (base.gameObject.name == "BailsButtonLeft" && PlayerPrefs.GetInt("firstSlideBoot") != 1)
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
		this._width = base.transform.localScale.x / 360f;
		this._height = base.transform.localScale.y / 200f;
		if (base.gameObject.name == "BailsButtonLeft")
		{
			// Places the handle from saved volume: local y = -64 + volume * 100, so 0.9 gives 26;
			// this assumes Min is -64 and Max 36.
			base.transform.localPosition = new Vector3(base.transform.localPosition.x, -64f + PlayerPrefs.GetFloat("SFXVolume") * 100f, base.transform.localPosition.z);
		}
		else if (base.gameObject.name == "BailsButtonRight")
		{
			base.transform.localPosition = new Vector3(base.transform.localPosition.x, -64f + PlayerPrefs.GetFloat("MusicVolume") * 100f, base.transform.localPosition.z);
		}
		Vector3 vector = Camera.main.WorldToViewportPoint(base.transform.position);
		this._boundingBox = new Rect(vector.x - this._width / 2f, vector.y - this._height / 2f, this._width, this._height);
		UnityEngine.Debug.Log(string.Concat(new object[]
		{
			"SFX: ",
			PlayerPrefs.GetFloat("SFXVolume"),
			"Music",
			PlayerPrefs.GetFloat("MusicVolume")
		}));
	}

	private void Update()
	{
		if (this._enabled)
		{
			if (this.slideType == SlideType.HorizontalSlide)
			{
				// _percentage uses world position while dragging moves local position, so the two
				// only match if the parent adds no offset or scale.
				this._percentage = (base.transform.position.x - this.Min) / (this.Max - this.Min);
			}
			else if (this.slideType == SlideType.VerticalSlide)
			{
				this._percentage = (base.transform.position.y - this.Min) / (this.Max - this.Min);
			}
			if (Input.GetMouseButtonDown(0))
			{
				Vector2 b = Camera.main.ScreenToViewportPoint(Input.mousePosition);
				if (this._boundingBox.Contains(b))
				{
					print("selected");
					this._selected = true;
				}
			}
			if (Input.GetMouseButtonUp(0) && this._selected)
			{
				// The hit box is rebuilt only on release, so a new drag must start on the handle's
				// final position.
				this.Moved();
				this._selected = false;
			}
			if (this._selected)
			{
				// Depth is the handle's distance from the camera, so the touch maps onto the
				// handle's plane.
				Vector3 vector = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, base.transform.localPosition.z - Camera.main.transform.position.z));
				if (vector.y <= this.Max && vector.y >= this.Min)
				{
					base.transform.localPosition = new Vector3(base.transform.localPosition.x, vector.y, base.transform.localPosition.z);
				}
				else if (vector.y > this.Max)
				{
					base.transform.localPosition = new Vector3(base.transform.localPosition.x, this.Max, base.transform.localPosition.z);
				}
				else
				{
					base.transform.localPosition = new Vector3(base.transform.localPosition.x, this.Min, base.transform.localPosition.z);
				}
				// Distance from Min, rounded to whole units, divided by 100 gives the volume: y =
				// 26 with Min -64 gives 90, which is 0.9.
				float num = Mathf.Abs(this.Min - base.transform.localPosition.y);
				num = Mathf.Round(num);
				if (base.gameObject.name == "BailsButtonLeft")
				{
					GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().SetSFXVolume(num / 100f);
				}
				else if (base.gameObject.name == "BailsButtonRight")
				{
					GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().SetMusicVolume(num / 100f);
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds the viewport hit box at the handle's current position; same size rule as Start.
	/// </summary>
	public void Moved()
	{
		this._width = base.transform.localScale.x / 360f;
		this._height = base.transform.localScale.y / 200f;
		Vector3 vector = Camera.main.WorldToViewportPoint(base.transform.position);
		this._boundingBox = new Rect(vector.x - this._width / 2f, vector.y - this._height / 2f, this._width, this._height);
	}
}

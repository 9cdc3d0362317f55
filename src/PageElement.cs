using System;
using UnityEngine;

/// <summary>
/// A quad that shows a texture from Resources and, as a button, turns a release inside its viewport
/// box into a ButtonClicked call.
/// </summary>
[Serializable]
public class PageElement : MonoBehaviour
{
	public string _texture;

	public string _downStateTexture;

	public bool isButton;

	private string _textureBckp = string.Empty;

	private bool but;

	private float _width;

	private float _height;

	public Rect _boundingBox;

	private void Start()
	{
		this.but = this.isButton;
		// These objects act as buttons for enable() and enableImmediate() even if isButton was off
		// in the inspector.
		if (base.gameObject.name == "nextPage_lb" || base.gameObject.name.Contains("_send") || base.gameObject.name.Contains("_open") || base.gameObject.name == "ad_continue")
		{
			this.but = true;
		}
		if (this.isButton || this.but)
		{
			// Scale to viewport size: a quad 360 units wide and 200 tall fills the whole viewport,
			// so scale 36 by 20 gives a box of 0.1 by 0.1.
			this._width = base.transform.localScale.x / 360f;
			this._height = base.transform.localScale.y / 200f;
			Vector3 vector = Camera.main.WorldToViewportPoint(base.transform.position);
			// The box is worked out once from the start position; moving the object later does not
			// move it.
			this._boundingBox = new Rect(vector.x - this._width / 2f, vector.y - this._height / 2f, this._width, this._height);
		}
	}

	private void Update()
	{
		if (this.isButton)
		{
			if (string.Equals("KnockButton", base.transform.name) || string.Equals("CentuaryButton", base.transform.name))
			{
				// Locked modes take no touches at all, so they neither show the pressed texture
				// nor send clicks.
				if (PlayerPrefs.GetInt("paid") != 1)
				{
					return;
				}
			}
			if (Input.GetMouseButtonUp(0))
			{
				Vector2 vector = Camera.main.ScreenToViewportPoint(Input.mousePosition);
				if (this._boundingBox.Contains(vector))
				{
					PageController.pController.ButtonClicked(base.transform.name);
				}
			}
			// Swaps in the pressed texture but never restores the normal one; that is left to
			// SetTexture or OnEnable.
			if (Input.GetMouseButtonDown(0) || Input.GetMouseButton(0))
			{
				Vector2 vector2 = Camera.main.ScreenToViewportPoint(Input.mousePosition);
				if (this._boundingBox.Contains(vector2) && this._downStateTexture != string.Empty)
				{
					base.renderer.material.mainTexture = (Resources.Load(this._downStateTexture) as Texture);
				}
			}
		}
		else if (this._texture != "none" && base.renderer.material.mainTexture == null && this._texture != this._textureBckp)
		{
			base.renderer.material.mainTexture = (Resources.Load(this._texture) as Texture);
		}
		this._textureBckp = this._texture;
	}

	public void disable()
	{
		base.renderer.enabled = false;
		this.isButton = false;
	}

	public void enable()
	{
		base.renderer.enabled = true;
		if (this.but)
		{
			// Makes it clickable after a short delay, so the release that showed this element is
			// not taken as a press on it too.
			base.Invoke("EnableDelayed", 0.03f);
		}
	}

	public void enableImmediate()
	{
		base.renderer.enabled = true;
		if (this.but)
		{
			this.isButton = true;
		}
	}

	public void EnableDelayed()
	{
		this.isButton = true;
	}

	public void SetTexture(string _tex)
	{
		this._texture = _tex;
		base.renderer.material.mainTexture = (Resources.Load(_tex) as Texture);
	}

	public void OnDisable()
	{
		base.renderer.material.mainTexture = null;
	}

	public void OnEnable()
	{
		if (this.isButton)
		{
			this.but = true;
		}
		base.renderer.material.mainTexture = (Resources.Load(this._texture) as Texture);
	}
}

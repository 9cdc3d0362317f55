/*
 * Shows a textured quad, or, when flagged as a button, hit-tests the mouse against a viewport
 * rectangle and sends its object name to PageController.ButtonClicked on release. Start computes
 * that rectangle once from scale and projected position, so it assumes the object keeps its place
 * afterwards. disable, enable, enableImmediate and EnableDelayed toggle rendering and clicking.
 * The field but remembers whether the element may act as a button after disable clears isButton.
 */
using System;
using UnityEngine;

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
		but = isButton;
		// These names always count as buttons for enable, even if isButton was false.
		if (gameObject.name == "nextPage_lb" || gameObject.name.Contains("_send") || gameObject.name.Contains("_open") || gameObject.name == "ad_continue")
		{
			but = true;
		}
		if (isButton || but)
		{
			// Scale divided by 360 and 200 gives the box size as viewport fractions, e.g. scale x
			// 72 → width 0.2. The box is centred on the projected position.
			_width = transform.localScale.x / 360f;
			_height = transform.localScale.y / 200f;
			Vector3 vpCenter = Camera.main.WorldToViewportPoint(transform.position);
			_boundingBox = new Rect(vpCenter.x - _width / 2f, vpCenter.y - _height / 2f, _width, _height);
		}
	}

	private void Update()
	{
		if (isButton)
		{
			if (string.Equals("KnockButton", transform.name) || string.Equals("CentuaryButton", transform.name))
			{
				if (PlayerPrefs.GetInt("paid") != 1)
				{
					return;
				}
			}
			// Only release inside the box clicks; pressing or holding just loads the down-state
			// texture.
			if (Input.GetMouseButtonUp(0))
			{
				Vector2 mouseAsViewport = Camera.main.ScreenToViewportPoint(Input.mousePosition);
				if (_boundingBox.Contains(mouseAsViewport))
				{
					PageController.pController.ButtonClicked(transform.name);
				}
			}
			if (Input.GetMouseButtonDown(0) || Input.GetMouseButton(0))
			{
				Vector2 mouseAsViewport = Camera.main.ScreenToViewportPoint(Input.mousePosition);
				if (_boundingBox.Contains(mouseAsViewport) && _downStateTexture != string.Empty)
				{
					renderer.material.mainTexture = Resources.Load(_downStateTexture) as Texture;
				}
			}
		}
		else if (_texture != "none" && renderer.material.mainTexture == null && _texture != _textureBckp)
		{
			renderer.material.mainTexture = Resources.Load(_texture) as Texture;
		}
		_textureBckp = _texture;
	}

	public void disable()
	{
		renderer.enabled = false;
		isButton = false;
	}

	public void enable()
	{
		renderer.enabled = true;
		if (but)
		{
			// Clicks resume 0.03 s later, so the element ignores input for that short span after
			// reappearing.
			Invoke("EnableDelayed", 0.03f);
		}
	}

	public void enableImmediate()
	{
		renderer.enabled = true;
		if (but)
		{
			isButton = true;
		}
	}

	public void EnableDelayed()
	{
		isButton = true;
	}

	public void SetTexture(string _tex)
	{
		_texture = _tex;
		renderer.material.mainTexture = Resources.Load(_tex) as Texture;
	}

	public void OnDisable()
	{
		// Clears the texture while disabled; OnEnable reloads it.
		renderer.material.mainTexture = null;
	}

	public void OnEnable()
	{
		if (isButton)
		{
			but = true;
		}
		renderer.material.mainTexture = Resources.Load(_texture) as Texture;
	}
}

/*
 * Builds the GameObjects that the scenes and prefabs use. Obj names, parents and places an object
 * in local coordinates, and every other builder except Box starts from it. Quad adds a renderer
 * whose texture is loaded from Resources by name. Page, Text, GuiText and Camera add their
 * component and set fields on top of that.
 */
using UnityEngine;

/// <summary>Small builders for the objects the scenes and prefabs hold, with the inspector's values.</summary>
public static class Make
{
	public static GameObject Obj(string name, Transform parent, float x, float y, float z)
	{
		GameObject g = new GameObject(name);
		// The parent is set before localPosition, so the position is relative to the parent. With
		// a null parent, local and world positions are the same.
		if (parent != null) g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	public static GameObject Quad(string name, Transform parent, float x, float y, float z, float sx, float sy, string texture)
	{
		GameObject g = Obj(name, parent, x, y, z);
		g.transform.localScale = new Vector3(sx, sy, 1);
		// A name that Resources doesn't resolve leaves the quad with no texture; Host then prints
		// "(no texture)".
		g.AddComponent<Renderer>().material.mainTexture = (Texture)Resources.Load(texture);
		return g;
	}

	/// <summary>A PageElement quad; a button when isButton.</summary>
	public static PageElement Page(string name, Transform parent, float x, float y, float sx, float sy, string texture, bool isButton)
	{
		PageElement p = Quad(name, parent, x, y, 0, sx, sy, texture).AddComponent<PageElement>();
		p._texture = texture;
		p._downStateTexture = string.Empty;
		p.isButton = isButton;
		return p;
	}

	public static TextMesh Text(string name, Transform parent, float x, float y, float z, string text)
	{
		GameObject g = Obj(name, parent, x, y, z);
		g.AddComponent<Renderer>();
		TextMesh m = g.AddComponent<TextMesh>();
		m.text = text;
		return m;
	}

	public static GUIText GuiText(string name, Transform parent, float x, float y, string text)
	{
		GUIText t = Obj(name, parent, x, y, 0).AddComponent<GUIText>();
		t.text = text;
		return t;
	}

	public static GameObject Camera(string name, float x, float y, float z, bool orthographic, float size)
	{
		GameObject g = Obj(name, null, x, y, z);
		// Camera.main looks cameras up by this tag, and Host.Point and Host.Across use
		// Camera.main.
		g.tag = "MainCamera";
		Camera c = g.AddComponent<Camera>();
		c.orthographic = orthographic;
		// The size is set even on perspective cameras, for which the scenes pass 0.
		c.orthographicSize = size;
		return g;
	}

	public static BoxCollider Box(GameObject g, float sx, float sy, float sz, bool trigger)
	{
		BoxCollider b = g.AddComponent<BoxCollider>();
		b.size = new Vector3(sx, sy, sz);
		b.isTrigger = trigger;
		return b;
	}

	public static Texture Tex(string name) { return (Texture)Resources.Load(name); }

	public static Texture[] Texs(string prefix, int count)
	{
		Texture[] t = new Texture[count];
		// Numbering starts at 1: Texs("gratification_", 6) fills indices 0 to 5 with
		// gratification_1 to gratification_6.
		for (int i = 0; i < count; i++) t[i] = Tex(prefix + (i + 1));
		return t;
	}

	/// <summary>The scene's SoundHandler with its four sources.</summary>
	public static void Sounds()
	{
		GameObject g = Obj("SoundHandler", null, 0, 0, 0);
		// The tag is set so the handler can be found by tag.
		g.tag = "SoundHandler";
		SoundHandler s = g.AddComponent<SoundHandler>();
		s.audio1 = g.AddComponent<AudioSource>();
		s.audio2 = g.AddComponent<AudioSource>();
		s.audio3 = g.AddComponent<AudioSource>();
		s.audio4 = g.AddComponent<AudioSource>();
	}
}

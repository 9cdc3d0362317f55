/*
 * Runs the game headlessly and drives it from typed commands. Start resets the engine, installs
 * the scene list and a scene-build callback, makes the prefabs and loads the first scene. Run
 * echoes each line and dispatches it through Command, which sets the engine's pointer, button, key
 * or typed text and then advances frames. Frames prints, after every frame, the objects whose
 * texture changed, by comparing against the shown dictionary. Across records the player ball a
 * drag passes over in lastDragged, and the hit command uses that ball.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>The engine's part: the scene list, the frame loop and the typed commands.</summary>
public static class Host
{
	/// <summary>
	/// Start loads index 0 first, so Splash comes first. Each name needs a case in Scenes.Build,
	/// which builds nothing for a name it doesn't know.
	/// </summary>
	public static readonly string[] SceneList = { "Splash", "MainMenu", "SmashMode", "KnockMode", "Century", "Social", "Spheres" };
	/// <summary>
	/// Start resets this to null. When it is null, hit falls back to any object tagged PlayerBall.
	/// </summary>
	static GameObject lastDragged;

	/// <summary>A fresh start: the prefabs are made and scene 0 is loaded.</summary>
	public static void Start()
	{
		Engine.Reset();
		lastDragged = null;
		// Clearing shown keeps the first frame after a restart from reporting changes against
		// objects of an earlier run.
		shown.Clear();
		Engine.scenes = SceneList;
		Engine.build = name => { Console.WriteLine("scene " + name); Scenes.Build(name); };
		// The prefabs must exist before the first Load, because Splash instantiates the
		// SoundManager prefab and the mode scenes read the Prefabs fields.
		Engine.Build(Prefabs.Create);
		Engine.Load(SceneList[0]);
	}

	public static void Stop() { Engine.Quit(); }

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Frame();
			Changes();
		}
	}

	static Dictionary<GameObject, string> shown = new Dictionary<GameObject, string>();

	/// <summary>Prints each shown object whose picture changed in the frame.</summary>
	static void Changes()
	{
		Dictionary<GameObject, string> now = new Dictionary<GameObject, string>();
		foreach (GameObject g in Engine.Objects)
		{
			Renderer r = g.renderer;
			// Only active objects with an enabled renderer that isn't a trail are tracked.
			if (g.active && r != null && r.enabled && !(r is TrailRenderer))
				now[g] = r.material.mainTexture ? r.material.mainTexture.name : "(no texture)";
		}
		string was;
		foreach (KeyValuePair<GameObject, string> p in now)
			if (shown.TryGetValue(p.Key, out was) && was != p.Value) Console.WriteLine("  " + p.Key.name + " shows " + p.Value);
		// Replacing the dictionary rather than merging into it drops objects that are no longer
		// shown.
		shown = now;
	}

	public static void Run(string line)
	{
		// Runs of spaces collapse, so "click   Ball" gives two words. A blank line returns without
		// an echo.
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		Console.WriteLine("> " + line.Trim());
		// A missing argument (index out of range) or a bad number from F is printed, and the next
		// line still runs.
		try { Command(w); }
		catch (Exception e) { Console.WriteLine("command failed: " + e.Message); }
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Command(string[] w)
	{
		switch (w[0])
		{
		case "load":
			Application.LoadLevel(w[1]);
			Frames(1);
			break;
		case "wait":
			// Seconds become frames. For example, "wait 1" with a step of 0.02 runs 50 frames.
			Frames((int)Math.Round(F(w[1]) / Engine.step));
			break;
		case "click":
		{
			Vector3 p;
			if (!Point(w, out p)) return;
			Engine.pointer = p;
			// The button is down for one frame and up for the next, so both the press and the
			// release are seen.
			Engine.down = true;
			Frames(1);
			Engine.down = false;
			Frames(1);
			break;
		}
		case "drag":
		{
			Vector3 p;
			if (!Point(w, out p)) return;
			// The offset always comes from the last two words. "drag Ball 50 0" moves by (50, 0)
			// from the ball's screen point.
			Vector3 by = new Vector3(F(w[w.Length - 2]), F(w[w.Length - 1]), 0);
			Engine.pointer = p;
			Engine.down = true;
			Frames(1);
			// The move is split into five equal steps, each followed by a frame. An offset of (50,
			// 0) moves 10 pixels per frame.
			for (int i = 0; i < 5; i++)
			{
				Engine.pointer = Engine.pointer + by / 5f;
				Across();
				Frames(1);
			}
			Engine.down = false;
			Frames(1);
			break;
		}
		case "key":
			// Any key command sends Escape, and its arguments are ignored.
			Engine.key = KeyCode.Escape;
			Frames(1);
			break;
		case "hit":
		{
			GameObject target = GameObject.Find(w[1]);
			// Array.Find with a predicate that always matches returns the first tagged ball, or
			// null when there is none.
			GameObject ball = lastDragged ? lastDragged : Array.Find(GameObject.FindGameObjectsWithTag("PlayerBall"), b => true);
			if (!target || !ball || !ball.active) { Console.WriteLine(target ? "no ball in play" : "no object " + w[1]); return; }
			ball.transform.position = target.transform.position;
			ball.rigidbody.velocity = Vector3.zero;
			Frames(1);
			break;
		}
		case "type":
			Engine.typed = string.Join(" ", w, 1, w.Length - 1);
			Frames(1);
			break;
		case "show":
			Show();
			break;
		default:
			Console.WriteLine("unknown command: " + w[0]);
			break;
		}
	}

	/// <summary>An object's screen point (through the main camera) or a pixel, y from the bottom.</summary>
	static bool Point(string[] w, out Vector3 p)
	{
		p = Vector3.zero;
		float x;
		// A numeric first argument means pixel coordinates, with y taken from the next word, as in
		// "click 480 160". Anything else is looked up as an object name.
		if (float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)) { p = new Vector3(x, F(w[2]), 0); return true; }
		GameObject g = GameObject.Find(w[1]);
		if (!g || Camera.main == null) { Console.WriteLine("no object " + w[1]); return false; }
		Vector3 v = Camera.main.WorldToViewportPoint(g.transform.position);
		// Viewport fractions are scaled to pixels. A viewport point of (0.5, 0.25) on a 960×640
		// screen gives (480, 160).
		p = new Vector3(v.x * Screen.width, v.y * Screen.height, 0);
		return true;
	}

	/// <summary>Remembers the player ball the pointer passes over.</summary>
	static void Across()
	{
		RaycastHit hit;
		// The sphere cast has radius 2 and reaches 20 units. It tests only layer 8, which is the
		// layer Prefabs gives the Ball; the thrown fruit sits on layer 10 and is never picked.
		if (Camera.main != null && Physics.SphereCast(Camera.main.ScreenPointToRay(Engine.pointer), 2f, out hit, 20f, 1 << 8)
			&& hit.collider.gameObject.CompareTag("PlayerBall"))
			lastDragged = hit.collider.gameObject;
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName + (Time.timeScale == 0 ? " (paused)" : ""));
		foreach (GameObject g in Engine.Objects)
		{
			if (!g.active) continue;
			Renderer r = g.renderer;
			GUITexture t = g.guiTexture;
			TextMesh m = g.GetComponent<TextMesh>();
			GUIText x = g.guiText;
			List<string> parts = new List<string>();
			// A text mesh without a texture is skipped here because its text is printed below. A
			// tint is printed only when it isn't white, and an offset only when it isn't zero.
			if (r != null && r.enabled && !(r is TrailRenderer) && (m == null || r.material.mainTexture))
				parts.Add((r.material.mainTexture ? r.material.mainTexture.name : "(no texture)") + (r.material.color != Color.white ? " " + r.material.color : "")
					+ (r.material.mainTextureOffset.magnitude > 0 ? " offset " + r.material.mainTextureOffset : ""));
			if (r is TrailRenderer && r.enabled) parts.Add("trail");
			if (t != null && t.enabled) parts.Add("gui texture " + (t.texture ? t.texture.name : "(none)"));
			if (m != null) parts.Add("text \"" + m.text + "\"");
			if (x != null && x.enabled) parts.Add("gui text \"" + x.text + "\"");
			if (parts.Count > 0) Console.WriteLine("  " + g.name + ": " + string.Join(", ", parts));
		}
		foreach (string d in Engine.drawn) Console.WriteLine("  gui: " + d);
	}
}

// Stand-in for Unity 3.x's static services (Time, Screen, Input, Event, Application, PlayerPrefs, Resources,
// Physics, GUI, Graphics, Debug): only what the game's scripts call, as DESIGN.md describes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get { return Engine.step * timeScale; } }
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Screen
	{
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
	}

	/// <summary>One pointer serves touch and mouse alike, as on the phone.</summary>
	public static class Input
	{
		public static Vector3 mousePosition { get { return Engine.pointer; } }
		public static bool GetMouseButtonDown(int button) { return Engine.down && !Engine.wasDown; }
		public static bool GetMouseButtonUp(int button) { return !Engine.down && Engine.wasDown; }
		public static bool GetMouseButton(int button) { return Engine.down && Engine.wasDown; }
		public static int touchCount { get { return Engine.down || Engine.wasDown ? 1 : 0; } }
		public static Touch[] touches
		{
			get
			{
				if (touchCount == 0) return new Touch[0];
				Touch t = new Touch { position = Engine.pointer };
				t.phase = !Engine.wasDown ? TouchPhase.Began : !Engine.down ? TouchPhase.Ended
					: Engine.pointer != Engine.lastPointer ? TouchPhase.Moved : TouchPhase.Stationary;
				return new Touch[] { t };
			}
		}
		public static bool GetKeyDown(KeyCode key) { return Engine.key == key; }
	}

	public class Event
	{
		public EventType type;
		public static Event current;
	}

	public static class Application
	{
		public static bool isEditor { get { return false; } }
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void OpenURL(string url) { Console.WriteLine("open url: " + url); }
	}

	/// <summary>Kept in memory for the run; a missing key reads 0.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0f; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void Save() { }
	}

	/// <summary>Files under the Resources folder beside the build, and the prefabs the host registers.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			if (path == null) return null;
			GameObject prefab;
			if (Engine.prefabs.TryGetValue(path, out prefab)) return prefab;
			Object o;
			if (loaded.TryGetValue(path, out o)) return o;
			string name = Path.GetFileName(path), file;
			if ((file = Find(path, ".png")) != null)
			{
				byte[] b = File.ReadAllBytes(file);
				o = new Texture { name = name, width = Int(b, 16), height = Int(b, 20) };
			}
			else if ((file = Find(path, ".wav")) != null)
			{
				byte[] b = File.ReadAllBytes(file);
				int rate = BitConverter.ToInt32(b, 28);
				o = new AudioClip { name = name, length = (float)(b.Length - 44) / rate };
			}
			else if ((file = Find(path, ".xml") ?? Find(path, ".txt")) != null) o = new TextAsset { name = name, text = File.ReadAllText(file) };
			if (o != null) loaded[path] = o;
			return o;
		}

		/// <summary>Asset paths are matched without regard to case, as on the systems the game was made on.</summary>
		static string Find(string path, string extension)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			if (!Directory.Exists(dir)) return null;
			string want = Path.GetFileName(path) + extension;
			return Array.Find(Directory.GetFiles(dir), f => string.Equals(Path.GetFileName(f), want, StringComparison.OrdinalIgnoreCase));
		}

		static int Int(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
	}

	public static class Physics
	{
		/// <summary>The swept sphere against active colliders on the masked layers; the nearest is returned.</summary>
		public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			foreach (Collider c in Engine.Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Vector3 min, max;
				c.Bounds(out min, out max);
				Vector3 r = new Vector3(radius, radius, radius);
				float t;
				if (Slab(ray, min - r, max + r, out t) && t <= distance && t < best)
				{
					best = t;
					hitInfo.collider = c;
					hitInfo.distance = t;
				}
			}
			return hitInfo.collider != null;
		}

		static bool Slab(Ray ray, Vector3 min, Vector3 max, out float t)
		{
			float near = 0f, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-6f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) { t = 0; return false; }
					continue;
				}
				float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			t = near;
			return near <= far;
		}
	}

	public class GUIStyle
	{
		public static GUIStyle none { get { return new GUIStyle(); } }
	}

	public class GUISkin : Object { }

	/// <summary>Immediate-mode GUI (y from the top): a button answers true on a pointer release over it that follows
	/// a press begun on it; the text field last pressed takes what is typed. What a Repaint draws is kept for the host's show.</summary>
	public static class GUI
	{
		public delegate void WindowFunction(int id);
		static Vector2 offset;
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static readonly Stack<Rect> views = new Stack<Rect>();
		/// <summary>Controls are told apart, as the engine does, by their script and their order in its OnGUI.</summary>
		static long script, control;
		internal static long hot;
		static long focus;

		/// <summary>A rect where the groups it is in put it on the screen.</summary>
		static Rect At(Rect r) { return new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height); }
		/// <summary>The pointer in GUI coordinates (y from the top).</summary>
		static Vector2 point { get { return new Vector2(Engine.pointer.x, Screen.height - Engine.pointer.y); } }

		/// <summary>Draws on Repaint; answers whether the pointer is on the control and in the scroll view it is in.</summary>
		static bool Draw(string what, Rect r)
		{
			Rect at = At(r);
			if (Event.current.type == EventType.Repaint) Engine.drawn.Add(what + " " + at);
			return at.Contains(point) && (views.Count == 0 || views.Peek().Contains(point));
		}

		static bool Pressed(string what, Rect r)
		{
			long id = script + ++control;
			bool on = Draw(what, r);
			if (on && Event.current.type == EventType.MouseDown) hot = id;
			return on && Event.current.type == EventType.MouseUp && hot == id;
		}

		public static bool Button(Rect position, string text) { return Pressed("button \"" + text + "\"", position); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Pressed("button " + (image ? image.name : "(none)"), position); }
		public static void Label(Rect position, string text) { Draw("label \"" + text + "\"", position); }

		/// <summary>What the phone's keyboard typed (Engine.typed, from the host) goes once into the field last pressed,
		/// which hands it back to be kept by its script, as the engine's edits are.</summary>
		public static string TextField(Rect position, string text)
		{
			long id = script + ++control;
			if (id == focus && Engine.typed != null) { text = Engine.typed; Engine.typed = null; }
			if (Draw("field \"" + text + "\"", position) && Event.current.type == EventType.MouseDown)
			{
				focus = id;
				Engine.typed = null;
			}
			return text;
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Draw("window \"" + text + "\"", clientRect);
			BeginGroup(new Vector2(clientRect.x, clientRect.y));
			func(id);
			EndGroup();
			return clientRect;
		}

		/// <summary>A drag inside the view scrolls it, as a finger does on the phone, no further than its content.</summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			Rect at = At(position);
			if (Event.current.type == EventType.MouseDrag && at.Contains(point))
				scrollPosition.y = Mathf.Clamp(scrollPosition.y + Engine.pointer.y - Engine.lastPointer.y, 0f, Math.Max(0f, viewRect.height - position.height));
			views.Push(at);
			BeginGroup(new Vector2(position.x - scrollPosition.x, position.y - scrollPosition.y));
			return scrollPosition;
		}
		public static void EndScrollView() { EndGroup(); if (views.Count > 0) views.Pop(); }

		static void BeginGroup(Vector2 by) { groups.Push(offset); offset = new Vector2(offset.x + by.x, offset.y + by.y); }
		static void EndGroup() { if (groups.Count > 0) offset = groups.Pop(); }
		internal static void Reset(Object owner) { groups.Clear(); views.Clear(); offset = Vector2.zero; script = (long)owner.id << 20; control = 0; }
	}

	public static class Graphics
	{
		public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder, int topBorder, int bottomBorder)
		{
			Engine.drawn.Add("texture " + (texture ? texture.name : "(none)") + " " + screenRect + " from " + sourceRect + " borders " + leftBorder + " " + rightBorder + " " + topBorder + " " + bottomBorder);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("error: " + message); }
	}
}

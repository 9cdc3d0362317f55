// Stand-in for the Unity 3.x player loop: the scene's objects, the messages sent to scripts, cloning, level
// loading, the pointer and the physics step. The host (example/) drives it one frame at a time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The host's frame step in seconds.</summary>
		public static float step = 1f / 30f;
		/// <summary>The host's scene list (index = Application.loadedLevel) and the code that builds a scene.</summary>
		public static string[] scenes = new string[0];
		public static Action<string> build;
		/// <summary>The prefabs Resources.Load finds by name.</summary>
		public static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		/// <summary>What the GUI drew in the last Repaint.</summary>
		public static readonly List<string> drawn = new List<string>();
		/// <summary>The pointer as the host sets it for the next frame (y from the bottom), and the back key.</summary>
		public static Vector3 pointer;
		public static bool down;
		public static KeyCode key;
		/// <summary>What the phone's keyboard typed, for the text field last pressed to take.</summary>
		public static string typed;

		internal static Vector3 lastPointer;
		internal static bool wasDown;
		internal static float clock;
		internal static bool building;
		internal static string pendingLevel;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly HashSet<long> touching = new HashSet<long>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

		/// <summary>Every live object of the scene, in creation order.</summary>
		public static List<GameObject> Objects { get { return objects.FindAll(g => !g.destroyed && !g.isAsset); } }
		internal static List<GameObject> Live() { return objects.FindAll(g => !g.destroyed && !g.isAsset && g._active); }

		/// <summary>Makes an object (and its children) a prefab: out of the scene, its scripts never run.</summary>
		public static GameObject Asset(GameObject go)
		{
			go.isAsset = true;
			foreach (Transform t in go.transform.children) Asset(t.gameObject);
			return go;
		}

		/// <summary>Builds a scene now: each hierarchy whose root is not kept is destroyed, the host builds the new objects, then they wake.</summary>
		public static void Load(string name)
		{
			foreach (GameObject g in objects.ToArray()) if (g.transform._parent == null && !g.keep && !g.isAsset) Kill(g);
			Application.loadedLevel = Array.IndexOf(scenes, name);
			Application.loadedLevelName = name;
			Build(() => build(name));
		}

		/// <summary>Runs the host's building code; what it made wakes afterwards, as a loaded scene does.</summary>
		public static void Build(Action make)
		{
			int first = objects.Count;
			building = true;
			try { make(); }
			finally { building = false; }
			foreach (GameObject g in objects.Skip(first).ToList()) WakeAll(g);
		}

		/// <summary>One frame: Start, FixedUpdate, physics, Update, invokes, OnGUI (the pointer's event, then Repaint),
		/// then what was destroyed goes and a level asked for is loaded.</summary>
		public static void Frame()
		{
			foreach (MonoBehaviour b in Scripts()) if (!b.started && b.enabled) { b.started = true; Send(b, "Start"); }
			foreach (MonoBehaviour b in Scripts()) if (b.started && b.enabled) Send(b, "FixedUpdate");
			Step(Time.deltaTime);
			foreach (MonoBehaviour b in Scripts()) if (b.started && b.enabled) Send(b, "Update");
			foreach (MonoBehaviour b in Scripts()) Invokes(b);
			if (down != wasDown || (down && pointer != lastPointer))
				Gui(!wasDown ? EventType.MouseDown : !down ? EventType.MouseUp : EventType.MouseDrag);
			drawn.Clear();
			Gui(EventType.Repaint);
			foreach (Object o in destroyQueue.ToArray()) Kill(o);
			destroyQueue.Clear();
			clock += step;
			wasDown = down;
			lastPointer = pointer;
			key = KeyCode.None;
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		/// <summary>Sends OnApplicationQuit to every script.</summary>
		public static void Quit() { foreach (MonoBehaviour b in Scripts()) Send(b, "OnApplicationQuit"); }

		/// <summary>A fresh start: no objects, prefabs, saved keys or pointer.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray()) Kill(g);
			objects.Clear();
			destroyQueue.Clear();
			touching.Clear();
			prefabs.Clear();
			PlayerPrefs.values.Clear();
			Time.timeScale = 1f;
			down = wasDown = false;
			pointer = lastPointer = Vector3.zero;
			key = KeyCode.None;
			typed = null;
			pendingLevel = null;
			OpenFeint.scores.Clear();
		}

		static void Gui(EventType type)
		{
			Event.current = new Event { type = type };
			if (type == EventType.MouseDown) GUI.hot = 0;
			foreach (MonoBehaviour b in Scripts()) if (b.enabled) { GUI.Reset(b); Send(b, "OnGUI"); }
		}

		static void Invokes(MonoBehaviour b)
		{
			foreach (MonoBehaviour.Invocation i in b.invokes.ToArray())
			{
				i.left -= Time.deltaTime;
				while (i.left <= 0f && b.invokes.Contains(i) && b && b.go._active)
				{
					Send(b, i.method);
					if (i.repeat > 0f) i.left += i.repeat;
					else { b.invokes.Remove(i); break; }
				}
			}
		}

		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in Live())
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour && !c.destroyed && ((MonoBehaviour)c).awoken) list.Add((MonoBehaviour)c);
			return list;
		}

		internal static IEnumerable<Collider> Colliders()
		{
			foreach (GameObject g in Live())
				foreach (Component c in g.components.ToArray())
					if (c is Collider && ((Collider)c).enabled && !c.destroyed) yield return (Collider)c;
		}

		/// <summary>Free bodies move under gravity; contacts come from collider bounds.</summary>
		static void Step(float dt)
		{
			foreach (GameObject g in Live())
			{
				Rigidbody r = g.rigidbody;
				if (r == null || r.isKinematic || r.constraints == RigidbodyConstraints.FreezePosition) continue;
				if (r.useGravity) r.velocity = r.velocity + new Vector3(0, -9.81f, 0) * dt;
				ConstantForce f = g.constantForce;
				if (f != null) r.velocity = r.velocity + f.force * (dt / r.mass);
				r.velocity = r.velocity * Math.Max(0f, 1f - r.drag * dt);
				g.transform.position = g.transform.position + r.velocity * dt;
			}
			if (dt <= 0f) return;
			List<Collider> all = Colliders().ToList();
			HashSet<long> now = new HashSet<long>();
			Dictionary<long, Collider[]> pairs = new Dictionary<long, Collider[]>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.go == b.go || (a.go.rigidbody == null && b.go.rigidbody == null) || !Overlap(a, b)) continue;
					long key = Math.Min(a.id, b.id) * 1000000L + Math.Max(a.id, b.id);
					now.Add(key);
					pairs[key] = new Collider[] { a, b };
				}
			foreach (long k in now)
			{
				Collider a = pairs[k][0], b = pairs[k][1];
				bool trigger = a.isTrigger || b.isTrigger, entered = !touching.Contains(k);
				if (entered) Contact(a, b, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger);
				else if (trigger) Contact(a, b, "OnTriggerStay", true);
			}
			foreach (long k in touching)
			{
				if (now.Contains(k)) continue;
				Collider a = all.Find(c => c.id == k / 1000000L), b = all.Find(c => c.id == k % 1000000L);
				if (a != null && b != null) Contact(a, b, a.isTrigger || b.isTrigger ? "OnTriggerExit" : "OnCollisionExit", a.isTrigger || b.isTrigger);
			}
			touching.Clear();
			touching.UnionWith(now);
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 amin, amax, bmin, bmax;
			a.Bounds(out amin, out amax);
			b.Bounds(out bmin, out bmax);
			return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
		}

		static void Contact(Collider a, Collider b, string message, bool trigger)
		{
			object toA = trigger ? (object)b : new Collision { gameObject = b.go, collider = b };
			object toB = trigger ? (object)a : new Collision { gameObject = a.go, collider = a };
			foreach (Component c in a.go.components.ToArray()) if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Send((MonoBehaviour)c, message, toA);
			foreach (Component c in b.go.components.ToArray()) if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Send((MonoBehaviour)c, message, toB);
		}

		/// <summary>Calls a message by name at any access level; an exception is printed and the frame goes on.</summary>
		internal static void Send(MonoBehaviour b, string message, params object[] args)
		{
			Type type = b.GetType();
			string key = type.FullName + "." + message;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == message && x.GetParameters().Length <= args.Length);
				methods[key] = m;
			}
			if (m == null) return;
			try { m.Invoke(b, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e)
			{
				Exception inner = e.InnerException;
				string at = inner.StackTrace == null ? "" : inner.StackTrace.Split('\n')[0].Trim();
				Console.WriteLine(inner.GetType().Name + ": " + inner.Message + " " + at);
			}
		}

		/// <summary>Awake once the object is first active, then OnEnable.</summary>
		internal static void Wake(MonoBehaviour b)
		{
			if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
			if (b.enabled && !b.destroyed && b.go._active) Send(b, "OnEnable");
		}

		static void WakeAll(GameObject g)
		{
			if (g.destroyed || g.isAsset || !g._active) return;
			foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour) Wake((MonoBehaviour)c);
		}

		/// <summary>A destroyed object's scripts that have started get OnDestroy after OnDisable.</summary>
		static void Kill(Object o)
		{
			if (o.destroyed) return;
			GameObject g = o as GameObject;
			Component comp = o as Component;
			if (g != null)
			{
				Disable(g);
				foreach (Transform t in g.transform.children.ToArray()) Kill(t.gameObject);
				foreach (Component c in g.components.ToArray())
				{
					if (c is MonoBehaviour && ((MonoBehaviour)c).started) Send((MonoBehaviour)c, "OnDestroy");
					c.destroyed = true;
					g.components.Remove(c);
				}
				if (g.transform._parent != null) g.transform._parent.children.Remove(g.transform);
				objects.Remove(g);
			}
			else if (comp != null)
			{
				MonoBehaviour b = comp as MonoBehaviour;
				if (b != null && b.awoken && b.enabled && comp.go._active && !comp.go.isAsset) Send(b, "OnDisable");
				comp.go.components.Remove(comp);
			}
			o.destroyed = true;
		}

		/// <summary>Every script of a hierarchy about to go gets OnDisable before any of its components goes.</summary>
		static void Disable(GameObject g)
		{
			if (g.destroyed) return;
			foreach (Component c in g.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && b.awoken && b.enabled && g._active && !g.isAsset) { b.awoken = false; Send(b, "OnDisable"); }
			}
			foreach (Transform t in g.transform.children.ToArray()) Disable(t.gameObject);
		}

		internal static Type FindType(string name)
		{
			Type t;
			if (!types.TryGetValue(name, out t))
				types[name] = t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return new Type[0]; } })
					.FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
			return t;
		}

		/// <summary>Clones a GameObject with its children and components (references inside point at the clone's
		/// parts), a component (its object is cloned) or a Material.</summary>
		internal static Object Clone(Object original, Vector3? position)
		{
			if (original is Material) return new Material((Material)original) { name = original.name + "(Clone)" };
			GameObject source = original is Component ? ((Component)original).go : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool wasBuilding = building;
			building = true;
			GameObject copy = Copy(source, null, map);
			building = wasBuilding;
			foreach (KeyValuePair<Object, Object> p in map.ToList())
				if (p.Key is Component && !(p.Key is Transform)) Fields((Component)p.Key, (Component)p.Value, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position ?? source.transform.position;
			if (!building) Wakes(copy);
			return map[original];
		}

		static void Wakes(GameObject g)
		{
			WakeAll(g);
			foreach (Transform t in g.transform.children.ToArray()) Wakes(t.gameObject);
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(source.name) { tag = source.tag, layer = source.layer };
			g._active = source._active;
			map[source] = g;
			map[source.transform] = g.transform;
			g.transform.localPosition = source.transform.localPosition;
			g.transform.localScale = source.transform.localScale;
			g.transform.euler = source.transform.euler;
			if (parent != null) { g.transform._parent = parent; parent.children.Add(g.transform); }
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component n = (Component)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(c.GetType());
				n.go = g;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (Transform t in source.transform.children) Copy(t.gameObject, g.transform, map);
			return g;
		}

		static void Fields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(from);
					Object o = v as Object;
					if (t == typeof(MonoBehaviour)) v = f.Name == "invokes" ? new List<MonoBehaviour.Invocation>() : (object)false;
					else if (o is Material && (t == typeof(Renderer) || t == typeof(GUIText))) v = new Material((Material)o);
					else if (o != null && map.ContainsKey(o)) v = map[o];
					else if (v is Object[])
					{
						Array a = (Array)((Array)v).Clone();
						for (int i = 0; i < a.Length; i++) { Object e = a.GetValue(i) as Object; if (e != null && map.ContainsKey(e)) a.SetValue(map[e], i); }
						v = a;
					}
					f.SetValue(to, v);
				}
		}
	}
}

// Stand-in for Unity 3.x's built-in components and assets: plain holders of what the scripts set, plus the
// camera projections and rigid body the scripts rely on.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; internal set; }
		public int height { get; internal set; }
	}

	public class AudioClip : Object
	{
		internal float length;
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Vector2 mainTextureOffset;
		public Color color = Color.white;
		/// <summary>
		/// The shader text is ignored in this stub; in Unity this constructor builds the material
		/// from that shader source.
		/// </summary>
		public Material(string shader) { }
		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			mainTextureScale = source.mainTextureScale;
			mainTextureOffset = source.mainTextureOffset;
			color = source.color;
		}
	}

	public class Renderer : Behaviour
	{
		/// <summary>
		/// With no material set, this stub hands back a new blank material; Unity instead copies
		/// the renderer's shared material on first access.
		/// </summary>
		Material _material;
		/// <summary>Each renderer has its own material, made on first use.</summary>
		public Material material { get { return _material ?? (_material = new Material("")); } set { _material = value; } }
	}

	public class TrailRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text;
	}

	public class GUIText : Behaviour
	{
		public string text;
		Material _material;
		public Material material { get { return _material ?? (_material = new Material("")); } set { _material = value; } }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	/// <summary>The phone's speaker: Play prints the clip's name; it plays until the clip's length has passed.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		bool playing;
		float started;
		public bool isPlaying { get { return playing && (loop || clip == null || Engine.clock - started < clip.length); } }
		public void Play()
		{
			Console.WriteLine("sound: " + (clip ? clip.name : "(none)") + (loop ? " (loop)" : "") + " volume " + volume.ToString("0.##"));
			playing = true;
			started = Engine.clock;
		}
		public void Stop() { playing = false; }
	}

	/// <summary>A camera looking along +z from its position, orthographic or perspective, filling the screen.</summary>
	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;

		public static Camera main
		{
			get
			{
				foreach (GameObject g in Engine.Live())
				{
					Camera c = g.GetComponent<Camera>();
					if (c != null && c.enabled && g.tag == "MainCamera") return c;
				}
				return null;
			}
		}

		float aspect { get { return (float)Screen.width / Screen.height; } }
		float tanHalf { get { return (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }

		public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }

		public Ray ScreenPointToRay(Vector3 p)
		{
			float nx = p.x / Screen.width * 2f - 1f, ny = p.y / Screen.height * 2f - 1f;
			if (orthographic)
				return new Ray(transform.position + new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, 0), new Vector3(0, 0, 1));
			return new Ray(transform.position, new Vector3(nx * tanHalf * aspect, ny * tanHalf, 1));
		}

		/// <summary>p.z is the depth in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float nx = p.x / Screen.width * 2f - 1f, ny = p.y / Screen.height * 2f - 1f;
			if (orthographic)
				return transform.position + new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, p.z);
			return transform.position + new Vector3(nx * tanHalf * aspect * p.z, ny * tanHalf * p.z, p.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 w)
		{
			Vector3 d = w - transform.position;
			float sx = orthographic ? orthographicSize * aspect : tanHalf * aspect * d.z;
			float sy = orthographic ? orthographicSize : tanHalf * d.z;
			return new Vector3((d.x / sx + 1f) / 2f, (d.y / sy + 1f) / 2f, d.z);
		}
	}

	public class ConstantForce : Behaviour
	{
		public Vector3 force;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public float drag;
		public bool isKinematic;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;

		/// <summary>A force acts for one physics step of Time.fixedDeltaTime.</summary>
		public void AddForce(Vector3 force)
		{
			// Only the exact FreezePosition value stops the body in this stub; Unity freezes each
			// axis named in the flags, so values such as FreezeAll or a single frozen axis still
			// move here.
			if (isKinematic || constraints == RigidbodyConstraints.FreezePosition) return;
			velocity = velocity + force * (Time.fixedDeltaTime / mass);
		}
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
		internal virtual void Bounds(out Vector3 min, out Vector3 max) { min = max = transform.position; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public Vector3 center;
		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			// Only the object's own localScale counts, and the center is added unscaled and
			// unrotated, so the box stays axis-aligned; Unity scales by the whole hierarchy and
			// turns the box with the object.
			Vector3 s = transform.localScale, c = transform.position + center;
			Vector3 half = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) / 2f;
			min = c - half;
			max = c + half;
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.localScale;
			// Scaled by localScale only; Unity uses the hierarchy's overall scale.
			float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			min = transform.position - new Vector3(r, r, r);
			max = transform.position + new Vector3(r, r, r);
		}
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
	}
}

// Stand-in for the Unity 3.x engine (not the engine): the built-in components and services the
// game's scripts call. They keep their values and draw or play nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { }
	public class PhysicMaterial : Object { }
	public class AudioClip : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		internal Dictionary<string, object> props = new Dictionary<string, object>();
		public void SetTexture(string prop, Texture tex) { props[prop] = tex; if (prop == "_MainTex") mainTexture = tex; }
		public void SetColor(string prop, Color c) { props[prop] = c; if (prop == "_Color") color = c; }
		internal Material Copy() { Material m = (Material)MemberwiseClone(); m.props = new Dictionary<string, object>(props); return m; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		internal Material _material;
		/// <summary>
		/// The first read makes a blank white Material; Unity's getter instead gives this renderer
		/// its own copy of the shared material.
		/// </summary>
		public Material material { get { return _material ?? (_material = new Material()); } set { _material = value; } }
	}

	public class TextMesh : Component { public string text = ""; }

	public class GUIText : Behaviour
	{
		public string text = "";
		public Vector2 pixelOffset;
		public Font font;
		internal Material _material;
		public Material material { get { return _material ?? (_material = new Material()); } set { _material = value; } }
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public PhysicMaterial material;
		/// <summary>World-space box: centre and half extents (no rotation), for raycasts.</summary>
		internal virtual void Box(out Vector3 c, out Vector3 half) { c = transform.position; half = Vector3.Scale(transform.lossyScale, Vector3.one) * 0.5f; }
	}
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override void Box(out Vector3 c, out Vector3 half)
		{
			Vector3 s = transform.lossyScale;
			c = transform.TransformPoint(center);
			half = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) * 0.5f;
		}
	}
	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override void Box(out Vector3 c, out Vector3 half)
		{
			Vector3 s = transform.lossyScale;
			float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			c = transform.TransformPoint(center);
			half = new Vector3(r, r, r);
		}
	}

	public enum ForceMode { Force, Impulse }

	/// <summary>Moves by its velocity each fixed step; no gravity, no bounce.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (mode == ForceMode.Impulse) velocity += force / mass;
			else velocity += force * Time.fixedDeltaTime / mass;
		}
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		/// <summary>
		/// Play, Stop and PlayOneShot do nothing here, while Unity's start or stop the clip.
		/// </summary>
		public void Play() { }
		public void Stop() { }
		public void PlayOneShot(AudioClip c) { }
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	/// <summary>An orthographic camera looking straight down on the x-z plane.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 16;
		/// <summary>
		/// Takes the camera of the first live object that has one and ignores tags; Unity returns
		/// the first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return Runtime.Live().Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 c = transform.position;
			float x = c.x + (p.x / Screen.width - 0.5f) * 2 * orthographicSize * Aspect;
			float z = c.z + (p.y / Screen.height - 0.5f) * 2 * orthographicSize;
			return new Ray(new Vector3(x, c.y, z), new Vector3(0, -1, 0));
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3(((w.x - c.x) / (2 * orthographicSize * Aspect) + 0.5f) * Screen.width,
				((w.z - c.z) / (2 * orthographicSize) + 0.5f) * Screen.height, c.y - w.y);
		}
	}

	public static class Physics
	{
		internal static HashSet<long> ignored = new HashSet<long>();
		static long Key(int a, int b) { return Math.Min(a, b) * 64L + Math.Max(a, b); }
		public static void IgnoreLayerCollision(int a, int b) { IgnoreLayerCollision(a, b, true); }
		public static void IgnoreLayerCollision(int a, int b, bool ignore) { if (ignore) ignored.Add(Key(a, b)); else ignored.Remove(Key(a, b)); }
		public static bool GetIgnoreLayerCollision(int a, int b) { return ignored.Contains(Key(a, b)); }

		/// <summary>The nearest live collider whose world box lies under a downward ray, within distance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (GameObject g in Runtime.Live())
				foreach (Collider col in g.components.OfType<Collider>())
				{
					if (col.destroyed || !col.enabled) continue;
					Vector3 c, h;
					col.Box(out c, out h);
					if (Math.Abs(ray.origin.x - c.x) > h.x || Math.Abs(ray.origin.z - c.z) > h.z) continue;
					float d = ray.origin.y - (c.y + h.y);
					if (d < 0 || d > distance || d >= best) continue;
					best = d;
					hit.collider = col;
				}
			return hit.collider != null;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		public static float time;
		public static float realtimeSinceStartup;
		public static int frameCount;
	}

	/// <summary>
	/// Only these three names exist, so Player.Key fails for any other Unity key name, such as
	/// Space.
	/// </summary>
	public enum KeyCode { None, Escape, F }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Mouse and keys as the host feeds them; no touches.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool held, down, up;
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		public static Touch[] touches { get { return new Touch[0]; } }
		public static bool GetMouseButton(int b) { return b == 0 && held; }
		public static bool GetMouseButtonDown(int b) { return b == 0 && down; }
		public static bool GetMouseButtonUp(int b) { return b == 0 && up; }
		public static bool GetKeyDown(KeyCode k) { return keysDown.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return keysUp.Contains(k); }
	}

	public static class Screen
	{
		/// <summary>
		/// Plain fields that Scene.Build writes, where Unity's are read-only and report the real
		/// display.
		/// </summary>
		public static int width = 480;
		public static int height = 800;
	}

	public static class Debug
	{
		public static void Log(object message) { Runtime.Print(message == null ? "Null" : message.ToString()); }
	}

	public static class Application
	{
		public static void OpenURL(string url) { Runtime.Print("OpenURL " + url); }
		public static void Quit() { Runtime.Print("Application.Quit"); Runtime.quit = true; }
	}

	public static class Resources
	{
		/// <summary>
		/// Does nothing here, while Unity frees assets no longer referenced.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	/// <summary>In memory; written to Runtime's prefs file after each change when one is set.</summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> data = new Dictionary<string, string>();
		internal static string path;

		public static bool HasKey(string key) { return data.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int def) { string v; return data.TryGetValue(key, out v) && v.StartsWith("i:") ? int.Parse(v.Substring(2)) : def; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string def) { string v; return data.TryGetValue(key, out v) && v.StartsWith("s:") ? v.Substring(2) : def; }
		public static void SetInt(string key, int v) { Set(key, "i:" + v); }
		public static void SetString(string key, string v) { Set(key, "s:" + v); }
		public static void DeleteKey(string key) { data.Remove(key); Save(); }
		public static void DeleteAll() { data.Clear(); Save(); }
		static void Set(string key, string v) { data[key] = v; Save(); }

		/// <summary>Loads the file (if any) and writes every later change back to it.</summary>
		public static void Load(string file)
		{
			path = file;
			data.Clear();
			if (file != null && File.Exists(file))
				data = System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file));
		}
		static void Save() { if (path != null) File.WriteAllText(path, System.Text.Json.JsonSerializer.Serialize(data)); }
	}

	/// <summary>Stand-in for Unity's Android bridge; here it only stands for the TapJoy ad plug-in and prints each call.</summary>
	public class AndroidJavaClass
	{
		string className;
		public AndroidJavaClass(string className) { this.className = className; }
		public void CallStatic(string method, params object[] args)
		{
			Runtime.Print("AndroidJavaClass " + className + "." + method + "(" + string.Join(", ", args.Select(a => a == null ? "null" : a.ToString())) + ")");
		}
	}
}

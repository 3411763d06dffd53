// Stand-in for the Unity engine's API (UnityEngine): the types and members the game's scripts call,
// kept plain. Nothing is rendered and no physics is simulated; sounds, pages, GUI buttons and errors
// are noted in Engine.events for the host to print.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum HideFlags { None, HideAndDontSave }
	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum AudioRolloffMode { Logarithmic, Linear }

	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public class ExecuteInEditMode : Attribute { }
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public override string ToString() { return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			float xx = q.x * q.x, yy = q.y * q.y, zz = q.z * q.z, xy = q.x * q.y, xz = q.x * q.z, yz = q.y * q.z;
			float wx = q.w * q.x, wy = q.w * q.y, wz = q.w * q.z;
			return new Vector3(
				(1 - 2 * (yy + zz)) * v.x + 2 * (xy - wz) * v.y + 2 * (xz + wy) * v.z,
				2 * (xy + wz) * v.x + (1 - 2 * (xx + zz)) * v.y + 2 * (yz - wx) * v.z,
				2 * (xz - wy) * v.x + 2 * (yz + wx) * v.y + (1 - 2 * (xx + yy)) * v.z);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
		public override string ToString() { return "(" + x + ", " + y + ", " + width + ", " + height + ")"; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
	}

	public static class Random
	{
		private static readonly System.Random source = new System.Random();
		/// <summary>An int in [min, max): the maximum is never returned.</summary>
		public static int Range(int min, int max) { return source.Next(min, max); }
	}

	public static class Time
	{
		public static float realtimeSinceStartup { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), pending = new HashSet<KeyCode>();
		internal static Vector2? held;
		internal static bool fresh;
		private static Touch[] now = new Touch[0];

		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static Touch[] touches { get { return now; } }
		public static int touchCount { get { return now.Length; } }
		public static Touch GetTouch(int index) { return now[index]; }

		internal static void Next()
		{
			keys.UnionWith(pending);
			pending.Clear();
			if (held.HasValue)
				now = new[] { new Touch { position = held.Value, phase = fresh ? TouchPhase.Began : TouchPhase.Stationary } };
			else
				now = now.Length > 0 && now[0].phase != TouchPhase.Ended ? new[] { new Touch { position = now[0].position, phase = TouchPhase.Ended } } : new Touch[0];
			fresh = false;
		}

		internal static void Reset() { keys.Clear(); pending.Clear(); held = null; now = new Touch[0]; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 × 720 in this stub, while Unity reports the size of the real screen.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.loadedLevel; } }
		public static string loadedLevelName { get { return Engine.scenes[Engine.loadedLevel]; } }
		public static bool isLoadingLevel { get { return Engine.pendingLevel >= 0; } }

		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Engine.scenes.Count) Debug.LogError("Level " + index + " couldn't be loaded");
			else Engine.pendingLevel = index;
		}

		public static void LoadLevel(string name)
		{
			if (Engine.scenes.Contains(name)) LoadLevel(Engine.scenes.IndexOf(name));
			else Debug.LogError("Level '" + name + "' couldn't be loaded");
		}
		public static void Quit() { Engine.quit = true; }
		public static void OpenURL(string url) { Engine.events.Add("opened " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Engine.events.Add("error: " + message); }
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static void SetInt(string key, int value) { values[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static float GetFloat(string key, float defaultValue = 0) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		/// <summary>
		/// An empty body in this stub, so values live only in memory, whereas Unity writes them to
		/// disk.
		/// </summary>
		public static void Save() { }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Engine.assets.TryGetValue(path, out Object o) ? o : null; }
	}

	public static class Physics
	{
		/// <summary>Nothing is simulated, so there is no collision to ignore.</summary>
		public static void IgnoreCollision(Collider a, Collider b) { }
	}

	public static class SystemInfo
	{
		/// <summary>
		/// A plain settable field in this stub, while in Unity it is a read-only value that
		/// reflects the hardware.
		/// </summary>
		public static bool supportsImageEffects = true;
	}

	public static class Graphics
	{
		/// <summary>
		/// An empty body in this stub, so nothing is copied, whereas Unity renders source into
		/// destination through the material.
		/// </summary>
		public static void Blit(RenderTexture source, RenderTexture destination, Material material) { }
	}

	public class Texture : Object
	{
		/// <summary>
		/// Fixed at 256 × 256 in this stub, while Unity reports the size of the loaded image.
		/// </summary>
		public int width = 256, height = 256;
	}

	public class RenderTexture : Texture { }
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class GUIStyle { }

	public class Shader : Object
	{
		public bool isSupported = true;
	}

	public class Material : Object
	{
		public readonly Shader shader;
		public readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public Material(Shader shader) { this.shader = shader; }
		public void SetTexture(string property, Texture texture) { values[property] = texture; }
		public void SetFloat(string property, float value) { values[property] = value; }
	}

	public class Collider : Component { }

	public class Rigidbody : Component
	{
		public Vector3 angularVelocity;
		public bool freezeRotation;
		/// <summary>
		/// In this stub the torque is added straight to the angular velocity, with no mass, inertia
		/// or time step, whereas Unity applies it in the physics step.
		/// </summary>
		public void AddTorque(Vector3 torque) { angularVelocity = angularVelocity + torque; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool playOnAwake = true;
		public AudioRolloffMode rolloffMode;
		public void Play() { Engine.events.Add("heard " + (clip ? clip.name : "nothing") + " at volume " + volume); }
		public void PlayOneShot(AudioClip sound) { Engine.events.Add("heard " + (sound ? sound.name : "nothing")); }
	}

	public class Camera : Behaviour
	{
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		public static Camera main
		{
			get { return Engine.Tree(null, true).Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c); }
		}
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public bool HitTest(Vector2 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public class GUIText : Behaviour { }

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static Rect ModalWindow(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			Engine.gui.Add("window \"" + text + "\"");
			func(id);
			return clientRect;
		}

		/// <summary>True when the host clicked this label in this frame.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Engine.gui.Add("[" + text + "]");
			if (Engine.guiClick != text) return false;
			Engine.guiClick = null;
			return true;
		}
	}
}

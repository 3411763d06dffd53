// Stand-in for the Unity engine's runtime: the host that loads the game's scripts and runs them.
// Unity is not rebuilt here. This file holds the object model (GameObject, Transform, components),
// the lifecycle calls, coroutines, scene loading and the frame loop, plainly, as far as the scripts
// and the start need them. The start drives it through the Engine class below.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		public HideFlags hideFlags;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }
		/// <summary>
		/// Only a GameObject waits for the end of the frame here; any other object is marked
		/// destroyed at once. Unity delays the destruction of components as well.
		/// </summary>
		public static void Destroy(Object o) { if (o is GameObject g) Engine.doomed.Add(g); else Engine.Kill(o); }
		public static void DestroyImmediate(Object o) { Engine.Kill(o); }
		public static void DontDestroyOnLoad(Object o) { Engine.kept.Add(o as GameObject ?? ((Component)o).gameObject); }
		/// <summary>
		/// Only a GameObject can be cloned in this stub. Unity's Instantiate also takes a
		/// component, cloning its whole object and returning the copy of that component.
		/// </summary>
		public static Object Instantiate(Object original) { return Engine.Clone((GameObject)original, null); }
	}

	public sealed class GameObject : Object
	{
		/// <summary>
		/// Any tag string is accepted here, unlike Unity, which throws when a tag not defined in
		/// the project is set.
		/// </summary>
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = Attach(new Transform());
			Engine.roots.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (self == value) return;
			bool was = activeInHierarchy;
			self = value;
			if (was != activeInHierarchy) Engine.Activated(this, !was);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T t) return t;
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = Attach(new T());
			if (activeInHierarchy) Engine.Activated(this, true);
			return c;
		}

		internal T Attach<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T[] GetComponentsInChildren<T>()
		{
			// Inactive descendants are included here. Unity's GetComponentsInChildren without
			// arguments skips them.
			return Engine.Tree(this, false).SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		/// <summary>Calls the named method on every behaviour of this object, with or without the argument.</summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			// The message reaches the object even when it is inactive, unlike Unity, which sends
			// no messages to inactive objects.
			bool found = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				found |= Engine.Call(b, methodName, value);
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			// Names are matched whole here. A path with slashes, which Unity's Find resolves
			// through the hierarchy, matches nothing.
			return Engine.Tree(null, true).FirstOrDefault(g => g.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		internal Component Copy() { return (Component)MemberwiseClone(); }
	}

	public sealed class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		private Transform up;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return up; }
			set
			{
				if (up != null) up.children.Remove(this); else Engine.roots.Remove(gameObject);
				up = value;
				if (up != null) up.children.Add(this); else Engine.roots.Add(gameObject);
			}
		}

		/// <summary>
		/// Only the parent's position is added. The parent's rotation and scale, which Unity
		/// applies, are ignored.
		/// </summary>
		public Vector3 position
		{
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}

		public Transform root { get { return up == null ? this : up.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
	}

	public class Behaviour : Component
	{
		private bool on = true;
		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				if (this is MonoBehaviour b && b.awoken && gameObject.activeInHierarchy) Engine.Switch(b, value);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, live;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Routine r = new Engine.Routine { owner = this, body = routine };
			if (Engine.Advance(r)) Engine.routines.Add(r);
		}

		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>The host's side: what the start calls to build scenes, step frames and give input.</summary>
	public static class Engine
	{
		public const float FrameLength = 1f / 60f;
		/// <summary>Builds the scene of the given index into the current (empty but for kept objects) world.</summary>
		public static Action<int> builder;
		public static List<string> scenes = new List<string>();
		public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		/// <summary>What was heard, opened, shown and logged as an error since the host last cleared it.</summary>
		public static readonly List<string> events = new List<string>();
		public static bool quit;
		public static int frame, loads;

		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Action> nextFrame = new List<Action>();
		internal static int loadedLevel, pendingLevel = -1;
		internal static string guiClick;
		internal static readonly List<string> gui = new List<string>();
		private static bool building;
		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float at; public int frame; }

		/// <summary>A fresh start: every object goes, prefs are emptied; time keeps running forward.</summary>
		public static void Reset()
		{
			foreach (GameObject g in roots.ToArray()) Kill(g);
			roots.Clear(); kept.Clear(); doomed.Clear(); routines.Clear(); nextFrame.Clear(); assets.Clear();
			events.Clear(); gui.Clear(); PlayerPrefs.values.Clear();
			quit = false; pendingLevel = -1; guiClick = null; Time.timeScale = 1;
			Input.Reset();
		}

		/// <summary>Builds scene <paramref name="level"/> as the first one, without OnLevelWasLoaded.</summary>
		public static void Boot(int level)
		{
			loadedLevel = level;
			Build(level);
		}

		/// <summary>Keeps a built object out of the scene, to be handed out by Resources.Load.</summary>
		public static void AddAsset(string path, GameObject asset)
		{
			roots.Remove(asset);
			assets[path] = asset;
		}

		public static void PressKey(KeyCode key) { Input.pending.Add(key); }
		public static void Touch(float x, float y) { Input.held = new Vector2(x, y); Input.fresh = true; }
		public static void Untouch() { Input.held = null; }
		public static void ClickGui(string label) { guiClick = label; }
		public static IReadOnlyList<string> Gui { get { return gui; } }

		public static void ApplicationPause(bool pause)
		{
			foreach (MonoBehaviour b in Behaviours()) Call(b, "OnApplicationPause", pause);
		}

		/// <summary>The physics report of a contact: both objects get OnTriggerEnter with the other's collider.</summary>
		public static void Contact(GameObject a, GameObject b)
		{
			foreach (MonoBehaviour m in Behaviours(a)) Call(m, "OnTriggerEnter", b.GetComponent<Collider>());
			foreach (MonoBehaviour m in Behaviours(b)) Call(m, "OnTriggerEnter", a.GetComponent<Collider>());
		}

		/// <summary>Every object of the world, depth first; only active ones when asked.</summary>
		public static IEnumerable<GameObject> Tree(GameObject from, bool activeOnly)
		{
			Stack<GameObject> todo = new Stack<GameObject>();
			foreach (GameObject g in from == null ? Enumerable.Reverse(roots.ToArray()) : new[] { from }) todo.Push(g);
			while (todo.Count > 0)
			{
				GameObject g = todo.Pop();
				if (activeOnly && !g.activeSelf) continue;
				yield return g;
				for (int i = g.transform.children.Count - 1; i >= 0; i--) todo.Push(g.transform.children[i].gameObject);
			}
		}

		/// <summary>
		/// FixedUpdate is never called and no physics step runs here, unlike Unity. OnGUI is called
		/// once a frame, where Unity calls it for each GUI event.
		/// </summary>
		public static void Frame()
		{
			frame++;
			Time.realtimeSinceStartup += FrameLength;
			Time.deltaTime = FrameLength * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.Next();
			Action[] later = nextFrame.ToArray();
			nextFrame.Clear();
			foreach (Action a in later) a();

			MonoBehaviour[] all = Behaviours();
			foreach (MonoBehaviour b in all)
				if (!b.started && Alive(b)) { b.started = true; Call(b, "Start", null); }
			foreach (MonoBehaviour b in all) if (Alive(b)) Call(b, "Update", null);
			foreach (Routine r in routines.ToArray())
			{
				if (!Alive(r.owner)) routines.Remove(r);
				else if (Time.time >= r.at && r.frame != frame && !Advance(r)) routines.Remove(r);
			}
			foreach (MonoBehaviour b in all) if (Alive(b)) Call(b, "LateUpdate", null);
			Camera main = Camera.main;
			if (main)
				foreach (MonoBehaviour b in Behaviours(main.gameObject))
					Call(b, "OnRenderImage", new object[] { new RenderTexture(), new RenderTexture() });
			gui.Clear();
			foreach (MonoBehaviour b in all) if (Alive(b)) Call(b, "OnGUI", null);
			guiClick = null;
			Input.keys.Clear();

			foreach (GameObject g in doomed.ToArray()) Kill(g);
			doomed.Clear();
			if (pendingLevel >= 0) Load(pendingLevel);
		}

		private static void Load(int level)
		{
			pendingLevel = -1;
			loads++;
			foreach (GameObject g in roots.ToArray()) if (!kept.Contains(g)) Kill(g);
			loadedLevel = level;
			Build(level);
			foreach (MonoBehaviour b in Behaviours()) Call(b, "OnLevelWasLoaded", level);
		}

		private static void Build(int level)
		{
			List<GameObject> before = roots.ToList();
			building = true;
			try { builder(level); } finally { building = false; }
			foreach (GameObject g in roots.Except(before).ToArray()) if (g.activeSelf) Activated(g, true);
		}

		internal static bool InScene(GameObject g) { return !building && roots.Contains(g.transform.root.gameObject); }
		internal static bool Alive(MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy && InScene(b.gameObject); }

		private static MonoBehaviour[] Behaviours(GameObject from = null)
		{
			return Tree(from, true).SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()).Where(Alive).ToArray();
		}

		/// <summary>Awake and OnEnable when an object turns active, OnDisable when it turns inactive.</summary>
		internal static void Activated(GameObject g, bool on)
		{
			if (!InScene(g)) return;
			foreach (GameObject o in new[] { g }.Concat(g.transform.children.SelectMany(c => Tree(c.gameObject, true))).ToArray())
			{
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToArray())
				{
					if (on && !b.awoken) { b.awoken = true; Call(b, "Awake", null); }
					if (b.enabled) Switch(b, on);
				}
			}
		}

		internal static void Switch(MonoBehaviour b, bool on)
		{
			if (b.live == on || !b.awoken) return;
			b.live = on;
			Call(b, on ? "OnEnable" : "OnDisable", null);
		}

		/// <summary>
		/// Behaviours of a killed object get no OnDestroy, which Unity calls. Only OnDisable comes,
		/// through Activated.
		/// </summary>
		internal static void Kill(Object o)
		{
			if (o is GameObject g)
			{
				if (g.destroyed) return;
				if (g.activeInHierarchy) Activated(g, false);
				foreach (GameObject d in Tree(g, false).ToArray())
				{
					d.destroyed = true;
					foreach (Component c in d.components) c.destroyed = true;
				}
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				roots.Remove(g);
			}
			else o.destroyed = true;
		}

		internal static GameObject Clone(GameObject from, Transform parent)
		{
			GameObject g = new GameObject(parent == null ? from.name + "(Clone)" : from.name);
			g.tag = from.tag;
			g.self = from.self;
			if (parent != null) g.transform.parent = parent;
			g.transform.localPosition = from.transform.localPosition;
			g.transform.rotation = from.transform.rotation;
			foreach (Component c in from.components.Where(c => !(c is Transform)))
			{
				Component copy = g.Attach(c.Copy());
				if (copy is MonoBehaviour b) b.awoken = b.started = b.live = false;
			}
			foreach (Transform child in from.transform.children) Clone(child.gameObject, g.transform);
			if (parent == null && g.activeSelf) Activated(g, true);
			return g;
		}

		internal static bool Advance(Routine r)
		{
			if (!r.body.MoveNext()) return false;
			r.at = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
			r.frame = frame;
			return true;
		}

		/// <summary>Calls a method by name, private ones too, as the engine calls its messages.</summary>
		internal static bool Call(MonoBehaviour b, string name, object arg)
		{
			Type type = b.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo m))
			{
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
						.FirstOrDefault(x => x.Name == name);
				methods[(type, name)] = m;
			}
			if (m == null) return false;
			int count = m.GetParameters().Length;
			object[] args = count == 0 ? null : arg as object[] ?? new[] { arg };
			try { m.Invoke(m.IsStatic ? null : b, args); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException.ToString()); }
			return true;
		}
	}
}

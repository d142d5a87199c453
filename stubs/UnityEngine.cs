// Stand-in for the Unity engine (UnityEngine): the objects, components and services that the game's
// scripts call, and Engine, the small loop that sends them their messages as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		internal bool dead;
		public virtual string name { get; set; }
		internal virtual bool Dead => dead;
		static bool Alive (Object o) => !ReferenceEquals (o, null) && !o.Dead;
		public static implicit operator bool (Object o) => Alive (o);
		public static bool operator == (Object a, Object b) => Alive (a) || Alive (b) ? ReferenceEquals (a, b) : true;
		public static bool operator != (Object a, Object b) => !(a == b);
		public override bool Equals (object o) => ReferenceEquals (this, o);
		public override int GetHashCode () => base.GetHashCode ();
		public override string ToString () => name;
		static GameObject Owner (Object o) => o as GameObject ?? ((Component)o).gameObject;
		/// <summary>
		/// The object goes at once, children included, unlike Unity, which destroys at the end of
		/// the frame.
		/// </summary>
		public static void Destroy (Object o) => Engine.Destroy (Owner (o));
		public static void DontDestroyOnLoad (Object o) => Owner (o).kept = true;
		public static Object FindObjectOfType (Type type) =>
			Engine.objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components).FirstOrDefault (type.IsInstanceOfType);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool kept;
		internal readonly List<Component> components = new List<Component> ();
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
			Engine.Sync ();
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T { gameObject = this };
			components.Add (c);
			if (c is MonoBehaviour b)
				Engine.scripts.Add (b);
			Engine.Sync ();
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal override bool Dead => gameObject.Dead;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled { get => on; set { on = value; Engine.Sync (); } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started, live;

		public void StartCoroutine (IEnumerator routine)
		{
			if (routine.MoveNext ())
				Engine.routines.Add ((this, routine));
		}
	}

	public class Transform : Component
	{
		Transform up;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get => up;
			set { Vector3 p = position; Quaternion r = rotation; up = value; position = p; rotation = r; Engine.Sync (); }
		}
		public Vector3 position
		{
			get => up == null ? localPosition : up.rotation * localPosition + up.position;
			set => localPosition = up == null ? value : Quaternion.Inverse (up.rotation) * (value - up.position);
		}
		public Quaternion rotation
		{
			get => up == null ? localRotation : up.rotation * localRotation;
			set => localRotation = up == null ? value : Quaternion.Inverse (up.rotation) * value;
		}
		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 TransformDirection (Vector3 direction) => rotation * direction;
		public void LookAt (Transform target) => rotation = Quaternion.LookRotation (target.position - position);
	}

	public class Collider : Component {}
	public class Collision { public GameObject gameObject; }
	public struct RaycastHit { public Collider collider; }
	public enum RigidbodyConstraints { None = 0, FreezePosition = 14 }
	/// <summary>
	/// Only the constraints are kept and nothing moves the body, unlike Unity's physics.
	/// </summary>
	public class Rigidbody : Component { public RigidbodyConstraints constraints; }

	public static class Physics
	{
		// The nearest active collider lying within a unit of the ray, no further than maxDistance.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit ();
			Vector3 d = direction.normalized;
			float best = maxDistance;
			foreach (GameObject g in Engine.objects.Where (g => g.activeInHierarchy && g.GetComponent<Collider> () != null))
			{
				float along = Vector3.Dot (g.transform.position - origin, d);
				if (along >= 0 && along <= best && Vector3.Distance (origin + d * along, g.transform.position) <= 1)
				{
					best = along;
					hit.collider = g.GetComponent<Collider> ();
				}
			}
			return hit.collider != null;
		}
	}

	public class Sprite : Object {}
	public class AudioClip : Object {}
	public class AudioSource : Component
	{
		/// <summary>
		/// Prints the clip's name and plays no sound, unlike Unity.
		/// </summary>
		public void PlayOneShot (AudioClip clip) => Debug.Log ("AudioSource.PlayOneShot " + clip);
	}
	public class Animation : Component
	{
		public void Play (string animation) => Debug.Log ("Animation.Play " + animation);
	}
	public class LineRenderer : Component
	{
		public Vector3[] points = new Vector3[0];
		public void SetVertexCount (int count) => Array.Resize (ref points, count);
		public void SetPosition (int index, Vector3 position) => points[index] = position;
	}

	public static class Gizmos
	{
		public static Matrix4x4 matrix;
		public static Color color;
		/// <summary>
		/// Draws nothing, unlike Unity's editor gizmos.
		/// </summary>
		public static void DrawCube (Vector3 center, Vector3 size) {}
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
		public static void DrawRay (Vector3 start, Vector3 direction, Color color, float duration) {}
	}

	public class AddComponentMenu : Attribute { public AddComponentMenu (string menuName) {} }
	public class HideInInspector : Attribute {}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time => (float)Engine.clock;
	}

	public static class Screen
	{
		public static int width, height;
	}

	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, Android = 11 }

	public static class Application
	{
		public static RuntimePlatform platform;
		public static string loadedLevelName;
		public static void LoadLevel (string name) => Engine.pending = name;
		public static AsyncOperation LoadLevelAsync (string name)
		{
			LoadLevel (name);
			// The returned operation carries no progress or done flag, unlike Unity's. The load
			// happens at the end of the current frame.
			return new AsyncOperation ();
		}
		public static void Quit ()
		{
			Debug.Log ("Application.Quit");
			Engine.quit = true;
		}
		/// <summary>
		/// Only prints the address and opens nothing, unlike Unity.
		/// </summary>
		public static void OpenURL (string url) => Debug.Log ("Application.OpenURL " + url);
	}

	public class YieldInstruction {}
	public class AsyncOperation : YieldInstruction {}
	public class WaitForSeconds : YieldInstruction
	{
		internal double until;
		public WaitForSeconds (float seconds) => until = Engine.clock + seconds;
	}

	public enum KeyCode { None = 0, Escape = 27 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch { public Vector2 position; public TouchPhase phase; }

	// The Host and tests set what the player holds; the mouse's Down and Up tests compare with the frame before.
	// A key is held for one frame only, so it is down whenever it is held.
	public static class Input
	{
		public static KeyCode key;
		public static Vector3 mousePosition;
		public static bool mouse;
		internal static bool mouseBefore;
		public static Touch[] touches = new Touch[0];
		public static bool GetKeyDown (KeyCode k) => k == key;
		public static bool GetMouseButton (int button) => mouse;
		public static bool GetMouseButtonDown (int button) => mouse && !mouseBefore;
		public static bool GetMouseButtonUp (int button) => !mouse && mouseBefore;
		public static int touchCount => touches.Length;
		public static Touch GetTouch (int index) => touches[index];
	}

	// Kept in a key=value file that Open names; with none (null), nothing is written.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> data = new Dictionary<string, string> ();
		static string file;

		public static void Open (string path)
		{
			file = path;
			data.Clear ();
			if (path != null && File.Exists (path))
				foreach (string line in File.ReadAllLines (path))
					data[line.Substring (0, line.IndexOf ('='))] = line.Substring (line.IndexOf ('=') + 1);
		}
		public static int GetInt (string key, int defaultValue = 0) => data.TryGetValue (key, out string v) ? int.Parse (v) : defaultValue;
		public static void SetInt (string key, int value) => data[key] = value.ToString ();
		public static string GetString (string key) => data.TryGetValue (key, out string v) ? v : "";
		public static void SetString (string key, string value) => data[key] = value;
		public static void Save ()
		{
			if (file != null)
				File.WriteAllLines (file, data.Select (p => p.Key + "=" + p.Value));
		}
	}

	// The loop: messages in the engine's order, coroutines in scaled time, scene loads by registered builders.
	public static class Engine
	{
		public const float step = 0.1f;
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static bool quit;
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
		internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)> ();
		internal static string pending;
		internal static double clock;
		static bool building;

		// Awake the first time a script's object is active; OnEnable and OnDisable as it goes live or not.
		internal static void Sync ()
		{
			if (building)
				return;
			foreach (MonoBehaviour b in scripts.ToArray ())
			{
				bool active = !b.Dead && b.gameObject.activeInHierarchy;
				if (active && !b.awake)
				{
					b.awake = true;
					Call (b, "Awake");
				}
				bool live = active && b.enabled;
				if (live != b.live)
				{
					b.live = live;
					Call (b, live ? "OnEnable" : "OnDisable");
				}
				if (b.Dead)
					scripts.Remove (b);
			}
		}

		public static object Call (MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo m = b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				return m?.Invoke (b, m.GetParameters ().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Throw (e.InnerException);
				return null;
			}
		}

		static MonoBehaviour[] Live () => scripts.Where (b => b.live).ToArray ();

		// Returns whether a scene was loaded at its end.
		public static bool Frame ()
		{
			Time.deltaTime = step * Time.timeScale;
			clock += Time.deltaTime;
			Sync ();
			foreach (MonoBehaviour b in Live ())
				if (b.live && !b.started)
				{
					b.started = true;
					if (Call (b, "Start") is IEnumerator routine)
						b.StartCoroutine (routine);
				}
			foreach (MonoBehaviour b in Live ())
				if (b.live && b.started)
					Call (b, "Update");
			foreach (var r in routines.ToArray ())
			{
				if (r.owner.Dead || !r.owner.gameObject.activeInHierarchy)
					routines.Remove (r);
				else if (!(r.routine.Current is WaitForSeconds w && clock + 1e-6 < w.until) && !r.routine.MoveNext ())
					routines.Remove (r);
			}
			foreach (MonoBehaviour b in Live ())
				if (b.live && b.started)
					Call (b, "LateUpdate");
			// Runs in every frame for each live script, whereas Unity calls OnDrawGizmos only when
			// the editor draws gizmos.
			foreach (MonoBehaviour b in Live ())
				Call (b, "OnDrawGizmos");
			Input.mouseBefore = Input.mouse;
			if (pending == null)
				return false;
			Load (pending);
			return true;
		}

		// Destroys every object not kept by DontDestroyOnLoad, then builds the named scene.
		public static void Load (string name)
		{
			pending = null;
			foreach (GameObject g in objects.ToArray ())
				if (g.transform.parent == null && !g.kept)
					Destroy (g);
			Application.loadedLevelName = name;
			building = true;
			scenes[name] ();
			building = false;
			Sync ();
		}

		internal static void Destroy (GameObject g)
		{
			g.dead = true;
			objects.Remove (g);
			foreach (GameObject child in objects.Where (o => ReferenceEquals (o.transform.parent, g.transform)).ToArray ())
				Destroy (child);
			Sync ();
		}
	}
}

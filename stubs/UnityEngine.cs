// Stand-in for the Unity engine (UnityEngine): only the members that src/ calls, plus the player loop
// (Engine) that the host drives. Not Unity's code; no rendering, physics or scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// The object leaves the scene: hidden, no longer found or updated.
		public static void Destroy(Object obj)
		{
			// Unlike Unity, which destroys at the end of the frame and also accepts components,
			// this stub removes the object at once and throws InvalidCastException for anything
			// but a GameObject.
			var go = (GameObject)obj;
			go.SetActive(false);
			Engine.objects.Remove(go);
		}
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Unity throws when a tag is not defined in its tag list; this stub accepts any string.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Animation animation => GetComponent<Animation>();

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null)
					AddComponent(r.m_Type0);
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			if (c is Transform t)
			{
				components.Remove(transform);
				transform = t;
			}
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		/// <summary>
		/// These are fields here, so a part such as eulerAngles.y can be assigned in place. In
		/// Unity they are properties that return copies, and such an assignment does not compile.
		/// </summary>
		public Vector3 position, eulerAngles;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform GetChild(int index) => children[index];
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta, anchoredPosition;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		public void StartCoroutine(IEnumerator routine) { Engine.Step(routine); }

		public void Invoke(string methodName, float time) { StartCoroutine(Later(methodName, time)); }

		IEnumerator Later(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Call(this, methodName, null);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Animation : Behaviour
	{
		public string playing;

		public void Play(string animation) { playing = animation; }
	}

	public class Animator : Behaviour
	{
		public readonly Dictionary<string, bool> flags = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { flags[name] = value; }
	}

	// Finding the path is the engine's; the agent only holds where it heads.
	public class NavMeshAgent : Behaviour
	{
		public Vector3 destination;
	}

	public class Camera : Behaviour { }

	public class Texture : Object { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type m_Type0;

		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0f) { }

		public static Vector3 zero => new Vector3(0f, 0f, 0f);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 1e-5f ? new Vector3(x / magnitude, y / magnitude, z / magnitude) : zero;

		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public override string ToString() => $"({x:F1}, {y:F1})";
	}

	public static class RectTransformUtility
	{
		// An overlay canvas: screen points and the rect's position, its pivot, share one space.
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			// Unlike Unity, the camera, pivot, size, rotation and scale are ignored, and the
			// result is always true. For example, screen point (250, 150) on a rect at (300, 0)
			// gives (-50, 150).
			localPoint = new Vector2(screenPoint.x - rect.position.x, screenPoint.y - rect.position.y);
			return true;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static string GetString(string key) => prefs.TryGetValue(key, out var v) && v is string s ? s : "";
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void DeleteAll() { prefs.Clear(); }
	}

	// Scenes are not written: the level asked for and the address opened are recorded.
	public static class Application
	{
		public static string loadedLevelName, openedURL;

		public static void LoadLevel(string name) { loadedLevelName = name; }
		public static void OpenURL(string url) { openedURL = url; }
	}

	// The host sets what the player holds and presses.
	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly HashSet<string> keysDown = new HashSet<string>();

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0f;
		public static bool GetKeyDown(string name) => keysDown.Contains(name);
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		public static void PressKey(string name) { keysDown.Add(name); }

		internal static void Reset()
		{
			axes.Clear();
			keysDown.Clear();
		}
	}

	public static class Time
	{
		/// <summary>
		/// A constant here; in Unity it is a settable property that defaults to 0.02.
		/// </summary>
		public const float fixedDeltaTime = 0.02f;
		public static float time;
	}

	// The player loop, the engine's part: a frame is one fixed step of game time.
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(float due, IEnumerator routine)> waiting = new List<(float, IEnumerator)>();
		static int frame;

		// A level load: PlayerPrefs stay.
		public static void Reset()
		{
			objects.Clear();
			waiting.Clear();
			frame = 0;
			Time.time = 0f;
			Input.Reset();
			Application.loadedLevelName = Application.openedURL = null;
		}

		// Awake, then Start, once for each script on an active object; then FixedUpdate and Update,
		// then the coroutines and Invokes that are due.
		public static void Frame()
		{
			var live = Live();
			foreach (var b in live.Where(b => !b.awake))
			{
				b.awake = true;
				Call(b, "Awake", null);
			}
			foreach (var b in live.Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start", null);
			}
			Time.time = ++frame * Time.fixedDeltaTime;
			foreach (var b in Live())
				Call(b, "FixedUpdate", null);
			foreach (var b in Live())
				Call(b, "Update", null);
			foreach (var w in waiting.Where(w => w.due <= Time.time + 0.001f).ToList())
			{
				waiting.Remove(w);
				Step(w.routine);
			}
			Input.keysDown.Clear();
		}

		// Sends a message by name to the scripts on one object, private methods too, as SendMessage does.
		public static bool Send(GameObject target, string message, object arg)
		{
			return target.GetComponents<MonoBehaviour>().Count(b => Call(b, message, arg)) > 0;
		}

		internal static bool Call(MonoBehaviour b, string method, object arg)
		{
			var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
			return m != null;
		}

		internal static void Step(IEnumerator routine)
		{
			if (routine.MoveNext())
				waiting.Add((Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f), routine));
		}

		static List<MonoBehaviour> Live() => objects.Where(o => o.activeInHierarchy)
			.SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(b => b.enabled).ToList();
	}
}

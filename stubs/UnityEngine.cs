// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): only the members that the scripts
// call, and the few that the host needs to drive them. Nothing is rendered and no physics is
// simulated: the host sends the messages (Awake, Start, Update, ...) that the engine would.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// Like Unity's Object, a destroyed object counts as false.
		public static implicit operator bool (Object o)
		{
			return (object)o != null && !o.destroyed;
		}

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = new GameObject (original.name + "(Clone)");
			clone.tag = original.tag;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static void Destroy (GameObject obj)
		{
			obj.destroyed = true;
			GameObject.live.Remove (obj);
			foreach (Component c in obj.components)
				c.destroyed = true;
		}
	}

	public class GameObject : Object
	{
		// The objects of the scene that are not destroyed, in the order they were made.
		public static readonly List<GameObject> live = new List<GameObject> ();

		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			live.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		// Calls the method of that name, public or not, on every component that has one.
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component c in components.ToArray ()) {
				MethodInfo method = c.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					method.Invoke (c, method.GetParameters ().Length == 0 ? null : new object[] { value });
			}
		}

		public static GameObject Find (string name)
		{
			return live.Find (g => g.name == name && g.activeSelf);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component
	{
		// Runs the method when the stand-in's clock (Time.Tick) passes the delay, unless this is
		// destroyed by then.
		public void Invoke (string methodName, float time)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Time.invokes.Add (new KeyValuePair<float, System.Action> (Time.time + time, () => {
				if (this)
					method.Invoke (this, null);
			}));
		}
	}

	public class Transform : Component
	{
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		// As in Unity, a new parent keeps the world position and rotation.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform = value;
				position = p;
				rotation = r;
			}
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		// Turns about its own axes, in degrees.
		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler (xAngle, yAngle, zAngle);
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public float maxAngularVelocity = 7f;
		// The sum of the pushes, each taken as an impulse on a unit mass.
		public Vector3 velocity;

		public void AddForce (Vector3 force)
		{
			velocity = velocity + force;
		}

		public void MovePosition (Vector3 position)
		{
			transform.position = position;
		}

		public void MoveRotation (Quaternion rot)
		{
			transform.rotation = rot;
		}
	}

	// A collider is taken as the point at its object's position.
	public class Collider : Component
	{
	}

	public class Collision
	{
		public Collider collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }

		public Collision (Collider collider)
		{
			this.collider = collider;
		}
	}

	public static class Physics
	{
		public static Collider[] OverlapSphere (Vector3 position, float radius)
		{
			List<Collider> found = new List<Collider> ();
			foreach (GameObject g in GameObject.live)
				foreach (Component c in g.components)
					if (g.activeSelf && c is Collider && (c.transform.position - position).magnitude <= radius)
						found.Add ((Collider)c);
			return found.ToArray ();
		}
	}

	public class Camera : Component
	{
		// The first active camera tagged "MainCamera".
		public static Camera main {
			get {
				foreach (GameObject g in GameObject.live)
					if (g.activeSelf && g.tag == "MainCamera" && g.GetComponent<Camera> () != null)
						return g.GetComponent<Camera> ();
				return null;
			}
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			int value;
			return ints.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}

		public static void DeleteAll ()
		{
			ints.Clear ();
		}
	}

	public class Texture : Object
	{
	}

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material ();
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public static class Application
	{
		public static int loadedLevel;
		// What the game asked for last: the link it opened, and whether it asked to quit.
		public static string openedURL;
		public static bool quitAsked;

		// No scene is loaded here: the host builds the objects of the level it asked for.
		public static void LoadLevel (int index)
		{
			loadedLevel = index;
		}

		public static void OpenURL (string url)
		{
			openedURL = url;
		}

		public static void Quit ()
		{
			quitAsked = true;
		}
	}

	public static class Time
	{
		public static float time;
		public static float timeScale = 1f;
		internal static readonly List<KeyValuePair<float, System.Action>> invokes = new List<KeyValuePair<float, System.Action>> ();

		// One frame of the host's loop, scaled like Unity's, so it is 0 while time is stopped.
		public static float deltaTime { get { return 0.02f * timeScale; } }

		// Moves the clock on, running the invokes that fall due in their order.
		public static void Tick (float seconds)
		{
			float end = time + seconds;
			while (true) {
				int next = -1;
				for (int i = 0; i < invokes.Count; i++)
					if (invokes [i].Key <= end && (next < 0 || invokes [i].Key < invokes [next].Key))
						next = i;
				if (next < 0)
					break;
				System.Action call = invokes [next].Value;
				time = invokes [next].Key;
				invokes.RemoveAt (next);
				call ();
			}
			time = end;
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			System.Console.WriteLine (message);
		}

		public static void LogWarning (object message)
		{
			System.Console.WriteLine ("Warning: " + message);
		}
	}

	public enum KeyCode
	{
		Escape
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Button : Component
	{
	}
}

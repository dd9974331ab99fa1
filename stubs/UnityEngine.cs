// Stand-in for the Unity engine: only the members that src/ and example/ call. No renderer, no sound
// device and no frame clock: the host (example/Program.cs) calls Awake, Start, Update and OnGUI itself.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsEditor, Android }

	public class Object
	{
		protected static List<Object> live = new List<Object> ();

		public virtual string name { get; set; }

		public static Object[] FindObjectsOfType (Type type)
		{
			// Unity leaves out inactive objects. This returns every component ever added,
			// including those on hidden or discarded objects.
			Object[] found = live.FindAll (o => type.IsInstanceOfType (o)).ToArray ();
			Object[] typed = (Object[])Array.CreateInstance (type, found.Length);
			Array.Copy (found, typed, found.Length);
			return typed;
		}
	}

	public class GameObject : Object
	{
		List<Component> components = new List<Component> ();
		public Transform transform;
		public bool activeSelf { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform> ();
		}
		/// <summary>
		/// Only sets the flag. Unlike Unity, no OnEnable or OnDisable runs, and the parent's state
		/// is not considered.
		/// </summary>
		public void SetActive (bool value)
		{
			activeSelf = value;
		}
		/// <summary>
		/// Unity runs Awake at once on a component added to an active object; this stub runs
		/// nothing.
		/// </summary>
		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			live.Add (c);
			return c;
		}
		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}
		/// <summary>
		/// Objects without the method are skipped silently, where Unity by default logs an error
		/// for a message with no receiver.
		/// </summary>
		public void SendMessage (string methodName)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ())
				b.Call (methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component
	{
		internal void Call (string methodName)
		{
			MethodInfo m = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke (this, null);
		}
		public void StartCoroutine (IEnumerator routine)
		{
			// Runs the routine only up to its first yield; Unity resumes it on later frames.
			routine.MoveNext ();
		}
		// There is no frame clock: the method is called at once.
		public void Invoke (string methodName, float time)
		{
			Call (methodName);
		}
	}

	public class Camera : Component
	{
	}

	public class Transform : Component
	{
		Transform parentT;
		List<Transform> children = new List<Transform> ();
		public Vector3 position;
		public Quaternion rotation = new Quaternion (0, 0, 0, 1);

		public Transform parent {
			get { return parentT; }
			set {
				// Unlike Unity, the old parent keeps this child in its list, and null throws
				// instead of detaching.
				parentT = value;
				value.children.Add (this);
			}
		}
		public Transform FindChild (string name)
		{
			return children.Find (c => c.name == name);
		}
		// Turns +Z towards the target, with the world's up as up.
		public void LookAt (Vector3 target)
		{
			Vector3 f = Normalize (new Vector3 (target.x - position.x, target.y - position.y, target.z - position.z));
			Vector3 r = Normalize (Cross (new Vector3 (0, 1, 0), f));
			Vector3 u = Cross (f, r);
			rotation = new Quaternion (
				Part (1 + r.x - u.y - f.z, u.z - f.y),
				Part (1 - r.x + u.y - f.z, f.x - r.z),
				Part (1 - r.x - u.y + f.z, r.y - u.x),
				Part (1 + r.x + u.y + f.z, 1));
		}
		static float Part (float diagonal, float sign)
		{
			return MathF.CopySign (MathF.Sqrt (MathF.Max (0, diagonal)) / 2, sign);
		}
		static Vector3 Cross (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
		static Vector3 Normalize (Vector3 v)
		{
			float l = MathF.Sqrt (v.x * v.x + v.y * v.y + v.z * v.z);
			return new Vector3 (v.x / l, v.y / l, v.z / l);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
		// Degrees; rotates about z, then x, then y.
		public static Quaternion Euler (float x, float y, float z)
		{
			return Axis (0, 1, 0, y) * Axis (1, 0, 0, x) * Axis (0, 0, 1, z);
		}
		static Quaternion Axis (float x, float y, float z, float degrees)
		{
			float s = MathF.Sin (degrees * MathF.PI / 360);
			return new Quaternion (x * s, y * s, z * s, MathF.Cos (degrees * MathF.PI / 360));
		}
		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public override string ToString ()
		{
			return string.Format ("({0:F3}, {1:F3}, {2:F3}, {3:F3})", x, y, z, w);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1;
		}
		public static Color green { get { return new Color (0, 1, 0); } }
		public static Color black { get { return new Color (0, 0, 0); } }
		public static Color red { get { return new Color (1, 0, 0); } }
		public override string ToString ()
		{
			return string.Format ("RGBA({0}, {1}, {2}, {3})", r, g, b, a);
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Application
	{
		/// <summary>
		/// Fixed to Android; Unity reports the real platform.
		/// </summary>
		public static readonly RuntimePlatform platform = RuntimePlatform.Android;

		public static AsyncOperation LoadLevelAsync (string levelName)
		{
			return new AsyncOperation (levelName);
		}
	}

	public class AsyncOperation
	{
		string scene;
		bool allow;
		public float progress;
		public bool isDone;

		public AsyncOperation (string scene)
		{
			this.scene = scene;
		}
		// The host moves the load on each frame: a scene is ready to open after 0.9 seconds.
		public void Advance (float seconds)
		{
			progress = MathF.Min (0.9f, progress + seconds);
		}
		public bool allowSceneActivation {
			get { return allow; }
			set {
				allow = value;
				// The scene opens only if activation is set while progress already sits at 0.9. In
				// Unity, allowing it earlier lets the load finish later by itself.
				if (allow && progress >= 0.9f && !isDone) {
					isDone = true;
					progress = 1;
					Debug.Log ("opened scene " + scene);
				}
			}
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			return prefs.TryGetValue (key, out object v) && v is int i ? i : defaultValue;
		}
		public static float GetFloat (string key, float defaultValue = 0)
		{
			return prefs.TryGetValue (key, out object v) && v is float f ? f : defaultValue;
		}
		public static void SetInt (string key, int value)
		{
			prefs [key] = value;
		}
		public static void SetFloat (string key, float value)
		{
			prefs [key] = value;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public void PlayOneShot (AudioClip clip)
		{
			Debug.Log ("sound " + clip.name);
		}
	}
}

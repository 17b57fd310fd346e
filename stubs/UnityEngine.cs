// Stand-in for the Unity engine (UnityEngine), which no machine here has: only the members that the
// game's scripts call, doing the plain work, plus Engine, the frame loop that the start and tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public float magnitude => (float)Math.Sqrt(Dot(this, this));
		public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : new Vector3(0, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 operator /(Vector3 a, float d) => a * (1 / d);
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		static Quaternion Axis(Vector3 n, double degrees)
		{
			double h = degrees * Math.PI / 360, s = Math.Sin(h);
			return new Quaternion((float)(n.x * s), (float)(n.y * s), (float)(n.z * s), (float)Math.Cos(h));
		}

		// Unity's order: z degrees about z, then x about x, then y about y.
		public static Quaternion Euler(float x, float y, float z) => Axis(Vector3.up, y) * Axis(Vector3.right, x) * Axis(Vector3.forward, z);

		public static Quaternion FromToRotation(Vector3 from, Vector3 to)
		{
			Vector3 c = Vector3.Cross(from, to);
			float m = from.magnitude * to.magnitude, w = Vector3.Dot(from, to) + m;
			if (w <= 1e-6f * m)
				return Axis(Vector3.Cross(from, Math.Abs(from.x) < 0.9f * from.magnitude ? Vector3.right : Vector3.up).normalized, 180);
			float n = (float)Math.Sqrt(Vector3.Dot(c, c) + w * w);
			return new Quaternion(c.x / n, c.y / n, c.z / n, w / n);
		}

		// With the world's up kept up: a pitch about x, then a turn about y.
		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 f = forward.normalized;
			return Euler((float)(-Math.Asin(Math.Clamp(f.y, -1, 1)) * 180 / Math.PI), (float)(Math.Atan2(f.x, f.z) * 180 / Math.PI), 0);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z), t = 2 * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}

		public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2}, {w:F2})");
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector3 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		public override string ToString() => FormattableString.Invariant($"({x}, {y}, {width}, {height})");
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit { public Transform transform; }
	public struct ContactPoint { public Vector3 point, normal; }
	public class Collision { public GameObject gameObject; public ContactPoint[] contacts; }

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum ThreadPriority { Low, BelowNormal, Normal, High }

	public class Object
	{
		public virtual string name { get; set; }

		static GameObject Owner(Object o) => o as GameObject ?? ((Component)o).gameObject;

		// Clones the object with its components' field values into the scene; returns the clone's
		// counterpart of the original's type.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject from = Owner(original), clone = new GameObject(from.name + "(Clone)");
			clone.components.Clear();
			foreach (Component c in from.components)
				clone.Add(c.Copy());
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return original is Component k ? clone.components[from.components.IndexOf(k)] : clone;
		}

		/// <summary>
		/// Removes the object at once, so a later Find in the same frame misses it; Unity destroys
		/// it only after the current Update loop.
		/// </summary>
		public static void Destroy(Object obj) { Engine.scene.Remove(Owner(obj)); }
		public static void DontDestroyOnLoad(Object target) { Owner(target).kept = true; }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Renderer renderer => GetComponent<Renderer>();
		public Camera camera => GetComponent<Camera>();
		public AudioSource audio => GetComponent<AudioSource>();
		internal Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public void StartCoroutine(IEnumerator routine) { Engine.Resume(new Engine.Routine { owner = this, it = routine }); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public Transform transform => GetComponent<Transform>();
		public Renderer renderer => GetComponent<Renderer>();
		public Camera camera => GetComponent<Camera>();
		public AudioSource audio => GetComponent<AudioSource>();
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();
		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

		internal Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b)
			{
				b.started = false;
				Engine.Call(b, "Awake", null);
			}
			return c;
		}

		public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.name == name);

		// Calls the method on every script of the object, with the value, or with none where it takes none.
		public void SendMessage(string methodName, object value = null)
		{
			// A method that no script has is skipped silently here, whereas Unity's SendMessage by
			// default logs an error when there is no receiver.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(b, methodName, value);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
		public void Translate(Vector3 translation) { position = position + rotation * translation; }

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			if (d.magnitude > 0)
				rotation = Quaternion.LookRotation(d);
		}
	}

	public class Renderer : Component { public bool enabled = true; }
	public class BoxCollider : Component { public Vector3 size = new Vector3(1, 1, 1); }

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		/// <summary>
		/// isPlaying stays true from then on; in Unity it turns false when a clip that does not
		/// loop ends.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	// An orthographic camera with one world unit a pixel: screen point (x, y) lies at world (x, y).
	public class Camera : Behaviour
	{
		public Ray ScreenPointToRay(Vector3 position) => new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward);
	}

	public static class Physics
	{
		// The nearest live BoxCollider box (axis aligned, around its object's position) that the ray passes through.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			foreach (GameObject g in Engine.scene)
			{
				BoxCollider box = g.GetComponent<BoxCollider>();
				if (box == null)
					continue;
				float near = 0, far = float.MaxValue;
				for (int i = 0; i < 3; i++)
				{
					float o = ray.origin[i], d = ray.direction[i], lo = g.transform.position[i] - box.size[i] / 2, hi = lo + box.size[i];
					if (d == 0 && (o < lo || o > hi))
						near = float.MaxValue;
					else if (d != 0)
					{
						near = Math.Max(near, Math.Min((lo - o) / d, (hi - o) / d));
						far = Math.Min(far, Math.Max((lo - o) / d, (hi - o) / d));
					}
				}
				if (near <= far && near < best)
				{
					best = near;
					hitInfo.transform = g.transform;
				}
			}
			return best < float.MaxValue;
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool touched;
		public static bool GetMouseButtonDown(int button) => touched && button == 0;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 480, unlike Unity, which reports the real screen size.
		/// </summary>
		public static int width = 800, height = 480;
	}

	public static class GUI
	{
		public static List<string> drawn = new List<string>();

		// GUI y counts from the top of the screen.
		public static bool Button(Rect position, string text)
		{
			drawn.Add("\"" + text + "\" at " + position);
			// Gives true in the frame of the touch itself, whereas Unity's GUI.Button gives true
			// when the press is released over the button.
			return Input.GetMouseButtonDown(0) && position.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));
		}
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static ThreadPriority backgroundLoadingPriority = ThreadPriority.Normal;

		// The level's objects replace the scene's at the next frame; this build holds no level's objects.
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Engine.loading = true;
		}

		// The phone's browser or store app: the URL is written to the console.
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

		// Every level of this build is local, so it has fully streamed in.
		public static float GetStreamProgressForLevel(string levelName) => 1;
	}

	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";

		static Dictionary<string, string> Read() => File.Exists(path)
			? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		public static int GetInt(string key) => Read().TryGetValue(key, out string v) ? int.Parse(v) : 0;

		public static void SetInt(string key, int value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value.ToString();
			// The whole file is rewritten on each SetInt, whereas Unity keeps changes in memory
			// until PlayerPrefs.Save or quit.
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	// The engine's own part: the frame loop, 60 frames a second of game time.
	public static class Engine
	{
		public static List<GameObject> scene = new List<GameObject>();
		public static double time;
		internal static bool loading;
		static List<Routine> routines = new List<Routine>();

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator it;
			public double wake;
		}

		// Empties the scene, as the start does before it builds one.
		public static void Clear()
		{
			scene.Clear();
			loading = false;
		}

		public static void Touch(Vector3 position)
		{
			Input.mousePosition = position;
			Input.touched = true;
		}

		public static void Run(double seconds)
		{
			for (int i = 0; i < Math.Round(seconds * 60); i++)
				Frame();
		}

		public static void Frame()
		{
			if (loading)
				scene.RemoveAll(g => !g.kept);
			loading = false;
			time += 1.0 / 60;
			foreach (MonoBehaviour b in Scripts().Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start", null);
			}
			foreach (MonoBehaviour b in Scripts().Where(b => b.started))
				Call(b, "Update", null);
			routines.RemoveAll(r => !scene.Contains(r.owner.gameObject));
			foreach (Routine r in routines.Where(r => r.wake <= time + 1e-6).ToList())
				Resume(r);
			GUI.drawn.Clear();
			foreach (MonoBehaviour b in Scripts())
				Call(b, "OnGUI", null);
			Input.touched = false;
		}

		static List<MonoBehaviour> Scripts() => scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		internal static void Resume(Routine r)
		{
			routines.Remove(r);
			try
			{
				if (!r.it.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Report(e);
				return;
			}
			r.wake = time + (r.it.Current is WaitForSeconds w ? w.seconds : 0);
			routines.Add(r);
		}

		// Runs a script's method as the engine does: a method that returns IEnumerator runs as a coroutine,
		// and an exception is written to the console while the frame goes on.
		internal static void Call(MonoBehaviour b, string method, object value)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || !scene.Contains(b.gameObject))
				return;
			try
			{
				if (m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value }) is IEnumerator e)
					b.StartCoroutine(e);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
		}

		static void Report(Exception e) { Console.WriteLine(e.GetType().Name + ": " + e.Message); }
	}
}

// Stand-in for Unity's engine: the frame loop that wakes, starts and updates the scripts, runs their
// coroutines, sends OnTriggerEnter and loads scenes; and the small engine types that the scripts use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// Distance along x and along y under which two colliders meet.
		const float Reach = 0.5f;
		public static List<GameObject> objects = new List<GameObject>();
		static List<IEnumerator> routines = new List<IEnumerator>();
		static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Begin();
			foreach (var o in objects.ToArray())
				foreach (var s in o.components.OfType<MonoBehaviour>().Where(s => s.started_).ToArray())
					if (o.activeSelf) Call(s, "Update");
			foreach (var r in routines.ToArray())
				if (!r.MoveNext()) routines.Remove(r);
			Triggers();
			Input.last = new HashSet<KeyCode>(Input.held);
			if (Application.nextLevel != null)
			{
				objects.Clear();
				routines.Clear();
				Application.loadedLevelName = Application.nextLevel;
				Application.nextLevel = null;
				Application.onLoad(Application.loadedLevelName);
				Begin();
			}
		}

		// Awake once an object is active, then Start before its first Update.
		static void Begin()
		{
			foreach (var o in objects.ToArray())
			{
				Wake(o);
				foreach (var s in o.components.OfType<MonoBehaviour>().Where(s => !s.started_).ToArray())
					if (o.activeSelf) { s.started_ = true; Call(s, "Start"); }
			}
		}

		internal static void Wake(GameObject o)
		{
			foreach (var s in o.components.OfType<MonoBehaviour>().Where(s => !s.awake_).ToArray())
				if (o.activeSelf) { s.awake_ = true; Call(s, "Awake"); }
		}

		internal static MethodInfo Method(object script, string name)
		{
			return script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		static void Call(MonoBehaviour s, string name)
		{
			var m = Method(s, name);
			if (m != null) m.Invoke(s, null);
		}

		// Each pair of colliders gets OnTriggerEnter once when they meet, and again only after they part.
		static void Triggers()
		{
			var now = new HashSet<(GameObject, GameObject)>();
			var c = objects.Where(o => o.activeSelf && o.GetComponent<Collider>() != null).ToArray();
			for (int i = 0; i < c.Length; i++)
				for (int j = i + 1; j < c.Length; j++)
				{
					Vector3 a = c[i].transform.position, b = c[j].transform.position;
					if (!c[i].activeSelf || !c[j].activeSelf || System.Math.Abs(a.x - b.x) >= Reach || System.Math.Abs(a.y - b.y) >= Reach) continue;
					now.Add((c[i], c[j]));
					if (touching.Contains((c[i], c[j]))) continue;
					c[i].Send("OnTriggerEnter", c[j].GetComponent<Collider>());
					c[j].Send("OnTriggerEnter", c[i].GetComponent<Collider>());
				}
			touching = now;
		}

		// Runs a coroutine up to its first yield now, then on in later frames; a WaitForSeconds holds it that long.
		internal static void Run(IEnumerator routine)
		{
			var r = Waiting(routine);
			if (r.MoveNext()) routines.Add(r);
		}

		static IEnumerator Waiting(IEnumerator routine)
		{
			while (routine.MoveNext())
			{
				var w = routine.Current as WaitForSeconds;
				float t = w == null ? 0 : w.seconds;
				do yield return null; while ((t -= Time.deltaTime) > 0);
			}
		}
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static readonly Vector3 zero = new Vector3(0, 0, 0), up = new Vector3(0, 1, 0), left = new Vector3(-1, 0, 0), right = new Vector3(1, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public static class Time { public static float deltaTime; }

	public enum KeyCode { Escape }

	// The host fills held; a key is down only in the first frame that it is held.
	public static class Input
	{
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> last = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !last.Contains(key); }
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string loadedLevelName;
		internal static string nextLevel;
		public static bool quit_;
		// Sets up a scene's objects; the host fills it.
		public static System.Action<string> onLoad;
		// The scene changes at the end of the frame.
		public static void LoadLevel(string name) { nextLevel = name; }
		public static void Quit() { quit_ = true; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> prefs = new Dictionary<string, int>();
		public static int GetInt(string key) { int v; prefs.TryGetValue(key, out v); return v; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}
}

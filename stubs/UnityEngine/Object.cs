// Stand-in for Unity's engine: the objects, components and messages that the scripts use, run by Engine.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public static Object Instantiate(Object original)
		{
			var o = (GameObject) original;
			// Unlike Unity's Instantiate, the clone has no children and starts active whatever the
			// original's state.
			var c = new GameObject(o.name + "(Clone)") { tag = o.tag };
			c.transform.position = o.transform.position;
			foreach (var k in o.components.Where(k => !(k is Transform)))
				c.Add((Component) k.MemberwiseClone());
			return c;
		}

		public static void Destroy(Object obj, float t)
		{
			Engine.Run(Gone((GameObject) obj, t));
		}

		static IEnumerator Gone(GameObject o, float t)
		{
			yield return new WaitForSeconds(t);
			Engine.objects.Remove(o);
		}
	}

	public class GameObject : Object
	{
		public string name, tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = Add(new Transform());
			Engine.objects.Add(this);
		}

		internal T Add<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component, new() { return Add(new T()); }

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public static GameObject Find(string name)
		{
			// Only the object's own active flag counts here; Unity's Find also skips objects under
			// an inactive parent.
			return Engine.objects.Find(o => o.activeSelf && o.name == name);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value) Engine.Wake(this);
		}

		public void SendMessage(string methodName) { Send(methodName, null); }

		// Calls the method, private ones too, on each script of an active object; one without it is passed over.
		internal void Send(string methodName, object arg)
		{
			foreach (var c in components.ToArray())
			{
				var m = Engine.Method(c, methodName);
				if (activeSelf && m != null) m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component
	{
		internal bool awake_, started_;

		public void StartCoroutine(string methodName)
		{
			Engine.Run((IEnumerator) Engine.Method(this, methodName).Invoke(this, null));
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain field: setting it keeps localPosition, so the world position moves, while
		/// Unity's parent setter keeps the world position.
		/// </summary>
		public Transform parent;
		public Vector3 localPosition, localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void Translate(Vector3 translation) { localPosition = localPosition + translation; }

		public Transform FindChild(string name)
		{
			var o = Engine.objects.Find(c => c.transform.parent == this && c.name == name);
			return o == null ? null : o.transform;
		}
	}

	public class Animation : Component
	{
		// The clip last played, null once stopped.
		public string playing;
		public void Play(string animation) { playing = animation; }
		public void Stop() { playing = null; }
	}

	// Two active objects that both have one meet when they come within Engine.Reach of each other.
	public class Collider : Component { }
}

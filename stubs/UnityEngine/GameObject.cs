// Stand-in for the Unity engine's objects, components and transforms: not Unity, only what the
// scripts call. Messages are found by name, whatever their access, as Unity finds them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		public string name;

		// Removed at the end of the first frame at least t seconds from now.
		public static void Destroy(Object obj, float t = 0)
		{
			Host.destroys.Add((obj, Time.time + t));
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool destroyed;

		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = Attach(new Transform());
			scene.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		T Attach<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		// On an active object Awake and then OnEnable run at once.
		public T AddComponent<T>() where T : Component, new()
		{
			T component = Attach(new T());
			if (activeInHierarchy && component is MonoBehaviour behaviour)
				behaviour.Wake();
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		// Objects that become active in the hierarchy wake their behaviours.
		public void SetActive(bool value)
		{
			List<GameObject> wereActive = Subtree().FindAll(g => g.activeInHierarchy);
			// Only waking happens here: objects that leave the active hierarchy get no OnDisable,
			// which Unity would call.
			activeSelf = value;
			foreach (GameObject g in Subtree())
				if (g.activeInHierarchy && !wereActive.Contains(g))
					foreach (MonoBehaviour behaviour in g.Behaviours())
						behaviour.Wake();
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			// The options argument is ignored, so RequireReceiver logs nothing when no script
			// takes the message, unlike Unity. Because Call matches the parameter count, a message
			// with a value also skips receivers that take no parameter, which Unity would still
			// call.
			if (!activeInHierarchy)
				return;
			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.enabled)
					behaviour.Call(methodName, value);
		}

		public static GameObject Find(string name)
		{
			// Matches the whole name only; Unity's Find also accepts a path such as
			// "Parent/Child".
			return scene.Find(g => g.activeInHierarchy && g.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return scene.FindAll(g => g.activeInHierarchy && g.tag == tag).ToArray();
		}

		internal List<GameObject> Subtree()
		{
			List<GameObject> all = new List<GameObject> { this };
			foreach (Transform child in transform.children)
				all.AddRange(child.gameObject.Subtree());
			return all;
		}

		internal List<MonoBehaviour> Behaviours() { return components.OfType<MonoBehaviour>().ToList(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			gameObject.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }

		// Runs to its first yield now, then one step at each frame's end.
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				Host.coroutines.Add((this, routine));
		}

		internal void Wake()
		{
			if (!awoken)
			{
				awoken = true;
				Call("Awake");
			}
			if (enabled)
				Call("OnEnable");
		}

		// Calls the named method of this script or a base script, if it has one taking these arguments.
		internal void Call(string method, params object[] args)
		{
			for (System.Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
			{
				MethodInfo found = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
				if (found != null)
				{
					found.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
					return;
				}
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// Only position and rotation are kept, and localScale is left as it is, so the
				// world scale changes under a scaled parent; Unity adjusts the local scale to keep
				// the world scale.
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		internal Vector3 scale { get { return parent == null ? localScale : Vector3.Scale(parent.scale, localScale); } }

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.scale, localPosition); }
			set
			{
				if (parent == null)
					localPosition = value;
				else
				{
					Vector3 s = parent.scale;
					localPosition = Vector3.Scale(new Vector3(1 / s.x, 1 / s.y, 1 / s.z), Quaternion.Inverse(parent.rotation) * (value - parent.position));
				}
			}
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}

		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		// Unity 4's overload: turns about the world axis through this object's position, by radians.
		public void RotateAround(Vector3 axis, float angle)
		{
			rotation = Quaternion.AngleAxis(angle / Mathf.Deg2Rad, axis) * rotation;
		}
	}
}

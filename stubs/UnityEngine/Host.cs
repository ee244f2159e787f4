// Not Unity's: this class is the stand-in's own. It lets a host (the example, the tests) do the
// Unity player's and editor's part: register and load scenes, set what is held, step frames, read
// the quit mark and draw gizmos.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		public const float frameTime = 1 / 60f;
		public static bool quit;
		static int frame;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		internal static List<(Object obj, float time)> destroys = new List<(Object, float)>();

		// Unity's build settings: the scenes that LoadLevel can open, each built by its function.
		public static void Register(string name, Action build) { scenes[name] = build; }

		// Starts a run afresh in the named scene: clock at zero, nothing held.
		public static void Load(string name)
		{
			frame = 0;
			Time.time = 0;
			quit = false;
			Hold(Input.mousePosition, false);
			Input.last.Clear();
			Input.mouseLast = false;
			Build(name);
		}

		public static void SetScreen(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		// What the player holds from the next frame on.
		public static void Hold(Vector3 mouse, bool leftButton, params KeyCode[] keys)
		{
			Input.mousePosition = mouse;
			Input.mouseHeld = leftButton;
			Input.held = new HashSet<KeyCode>(keys);
		}

		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++)
			{
				frame++;
				Time.deltaTime = frameTime;
				Time.time = frame * frameTime;
				Each(null);
				Physics.Step(frameTime);
				Each("Update");
				foreach ((MonoBehaviour owner, IEnumerator routine) c in coroutines.ToList())
					if (!c.owner.gameObject.activeInHierarchy || !c.routine.MoveNext())
						coroutines.Remove(c);
				Each("LateUpdate");
				foreach ((Object obj, float time) d in destroys.ToList())
				{
					if (d.time <= Time.time)
					{
						destroys.Remove(d);
						Remove(d.obj);
					}
				}
				if (Application.levelToLoad != null)
					Build(Application.levelToLoad);
				Input.last = new HashSet<KeyCode>(Input.held);
				Input.mouseLast = Input.mouseHeld;
			}
		}

		// The editor's scene view: OnDrawGizmos on every live behaviour, OnDrawGizmosSelected on the selection.
		public static void DrawGizmos(GameObject selected)
		{
			foreach (MonoBehaviour behaviour in Live())
				behaviour.Call("OnDrawGizmos");
			if (selected != null)
				foreach (MonoBehaviour behaviour in selected.Behaviours())
					behaviour.Call("OnDrawGizmosSelected");
		}

		static List<MonoBehaviour> Live()
		{
			return Physics.All<MonoBehaviour>().Where(b => b.enabled).ToList();
		}

		// Start runs before a behaviour's first message; a null message runs the Starts alone.
		static void Each(string message)
		{
			foreach (MonoBehaviour behaviour in Live())
			{
				if (!behaviour.enabled || !behaviour.gameObject.activeInHierarchy)
					continue;
				if (!behaviour.started)
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
				if (message != null)
					behaviour.Call(message);
			}
		}

		static void Build(string name)
		{
			Application.levelToLoad = null;
			foreach (GameObject g in GameObject.scene.ToList())
				Remove(g);
			coroutines.Clear();
			destroys.Clear();
			Application.loadedLevelName = name;
			scenes[name]();
		}

		static void Remove(Object obj)
		{
			if (obj is Component component)
				component.gameObject.components.Remove(component);
			else if (obj is GameObject g)
			{
				g.transform.parent?.children.Remove(g.transform);
				foreach (GameObject part in g.Subtree())
				{
					part.destroyed = true;
					GameObject.scene.Remove(part);
				}
			}
		}
	}
}

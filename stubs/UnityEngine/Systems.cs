// Stand-in for the Unity engine's static systems (time, input, screen, application, physics,
// debug drawing): not Unity, only what the scripts call. Host.cs sets them each frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { A, D, E, Q, S, W, JoystickButton0, JoystickButton1 }

	// Down and Up come from the change since the last frame.
	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), last = new HashSet<KeyCode>();
		internal static bool mouseHeld, mouseLast;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !last.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !held.Contains(key) && last.Contains(key); }
		/// <summary>
		/// Only button 0 is tracked here, so any other button always gives false. Unity also
		/// reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseHeld && !mouseLast; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !mouseHeld && mouseLast; }

		// Unity's default axes, without smoothing: Vertical from W and S, Horizontal from D and A.
		public static float GetAxis(string axisName)
		{
			// Any name other than "Vertical" reads D and A here. Unity throws for an axis that is
			// not set up.
			return axisName == "Vertical" ? Axis(KeyCode.W, KeyCode.S) : Axis(KeyCode.D, KeyCode.A);
		}

		static float Axis(KeyCode plus, KeyCode minus) { return (GetKey(plus) ? 1 : 0) - (GetKey(minus) ? 1 : 0); }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 800;
		public static int height { get; internal set; } = 600;
	}

	public static class Application
	{
		internal static string levelToLoad;

		public static string loadedLevelName { get; internal set; }

		// The scene is built at the end of this frame.
		public static void LoadLevel(string name) { levelToLoad = name; }

		public static void Quit() { Host.quit = true; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);

		internal static List<T> All<T>() where T : Component
		{
			return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();
		}

		// The nearest box that the ray enters within maxDistance; a box that holds the origin is skipped.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (BoxCollider box in All<BoxCollider>())
			{
				if (box.Holds(ray.origin))
					continue;
				Vector3 min = box.min, max = box.max;
				float near = 0, far = maxDistance;
				int nearAxis = -1;
				for (int axis = 0; axis < 3; axis++)
				{
					float o = ray.origin[axis], d = ray.direction[axis];
					if (Math.Abs(d) < 1e-8f)
					{
						if (o < min[axis] || o > max[axis])
							far = -1;
						continue;
					}
					float t1 = (min[axis] - o) / d, t2 = (max[axis] - o) / d;
					if (Math.Min(t1, t2) > near)
					{
						near = Math.Min(t1, t2);
						nearAxis = axis;
					}
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near > far || nearAxis < 0 || near >= hitInfo.distance)
					continue;
				float side = -Math.Sign(ray.direction[nearAxis]);
				hitInfo = new RaycastHit
				{
					point = ray.origin + ray.direction * near,
					normal = new Vector3(nearAxis == 0 ? side : 0, nearAxis == 1 ? side : 0, nearAxis == 2 ? side : 0),
					distance = near,
					collider = box,
				};
			}
			return hitInfo.collider != null;
		}

		// Forces, gravity and velocities of non-kinematic bodies; agents walk; triggers hear OnTriggerStay.
		internal static void Step(float dt)
		{
			foreach (Rigidbody body in All<Rigidbody>())
			{
				if (!body.isKinematic)
				{
					// Bodies move with no collision response, so they pass through boxes and the
					// ground, unlike under Unity's solver.
					body.velocity += body.force * dt + (body.useGravity ? gravity * dt : Vector3.zero);
					body.angularVelocity += body.torque * dt;
					body.transform.position += body.velocity * dt;
					if (body.angularVelocity.magnitude > 0)
						body.transform.rotation = Quaternion.AngleAxis(body.angularVelocity.magnitude * dt / Mathf.Deg2Rad, body.angularVelocity) * body.transform.rotation;
				}
				body.force = body.torque = Vector3.zero;
			}
			foreach (NavMeshAgent agent in All<NavMeshAgent>())
				if (agent.enabled)
					agent.Move(dt);
			List<BoxCollider> boxes = All<BoxCollider>();
			// Any overlapping box counts here, with or without a Rigidbody, and only the trigger's
			// own behaviours are told. Unity needs a Rigidbody on one side.
			foreach (BoxCollider trigger in boxes.Where(c => c.isTrigger))
				foreach (BoxCollider other in boxes)
					if (other != trigger && Overlap(trigger, other))
						foreach (MonoBehaviour behaviour in trigger.gameObject.Behaviours())
							if (behaviour.enabled)
								behaviour.Call("OnTriggerStay", other);
		}

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Vector3 aMin = a.min, aMax = a.max, bMin = b.min, bMax = b.max;
			return aMin.x <= bMax.x && bMin.x <= aMax.x && aMin.y <= bMax.y && bMin.y <= aMax.y && aMin.z <= bMax.z && bMin.z <= aMax.z;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }

		// A renderer is not rebuilt: these draw nothing.
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	// Prints what the editor's scene view would draw.
	public static class Gizmos
	{
		public static Color color = Color.white;

		public static void DrawWireSphere(Vector3 center, float radius)
		{
			Console.WriteLine("Gizmo: wire sphere at {0} radius {1} {2}", center, radius, color);
		}
	}
}

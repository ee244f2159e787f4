// Stand-in for the Unity engine's built-in components: not Unity, only what the scripts call.
// Each holds the state that the scripts and the host read; nothing is rendered or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic;
		public bool useGravity = true;
		internal Vector3 force, torque;

		public void AddForce(Vector3 f) { force += f; }
		public void AddTorque(Vector3 t) { torque += t; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material() };
		/// <summary>
		/// Returns the shared first material itself, whereas Unity's renderer.material gives the
		/// renderer its own copy on first use.
		/// </summary>
		public Material material { get { return materials[0]; } }
	}

	public class Material
	{
		public Color color = Color.white;
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
		public float GetFloat(string propertyName) { return floats.GetValueOrDefault(propertyName); }
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { return offsets.GetValueOrDefault(propertyName); }
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1;
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		public bool mute;
		float endTime;

		/// <summary>
		/// The end time comes from the clip length and ignores pitch; in Unity a pitch of 2 would
		/// halve the playing time.
		/// </summary>
		public bool isPlaying { get { return Time.time < endTime; } }

		public void Play() { endTime = Time.time + clip.length; }
		public void PlayOneShot(AudioClip oneShot) { endTime = Time.time + oneShot.length; }
	}

	public class Animation : Behaviour
	{
		string playing;

		public void CrossFade(string animation) { playing = animation; }
		/// <summary>
		/// Only the last CrossFade name counts and nothing blends; any name reads as playing, even
		/// one with no clip, while Unity reports false for a clip that is not there.
		/// </summary>
		public bool IsPlaying(string name) { return playing == name; }
	}

	public class ParticleSystem : Component
	{
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	// An axis-aligned box about the object's position; center and size follow its scale.
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal Vector3 min { get { return transform.position + Vector3.Scale(transform.scale, center) - half; } }
		internal Vector3 max { get { return transform.position + Vector3.Scale(transform.scale, center) + half; } }
		Vector3 half
		{
			get { Vector3 s = Vector3.Scale(transform.scale, size) / 2; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)); }
		}

		internal bool Holds(Vector3 p)
		{
			Vector3 lo = min, hi = max;
			return p.x >= lo.x && p.x <= hi.x && p.y >= lo.y && p.y <= hi.y && p.z >= lo.z && p.z <= hi.z;
		}
	}

	// The navigation mesh is the flat floor at the agent's height: the agent walks straight there.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3? target;

		public Vector3 destination { get { return target ?? transform.position; } }

		public bool SetDestination(Vector3 position)
		{
			if (!enabled)
				return false;
			target = new Vector3(position.x, transform.position.y, position.z);
			return true;
		}

		internal void Move(float deltaTime)
		{
			Vector3 way = destination - transform.position;
			if (way.magnitude < 1e-4f)
				return;
			// Turns to face the way at once, where a Unity agent turns at its angularSpeed.
			transform.rotation = Quaternion.LookRotation(way);
			transform.position += way.magnitude <= speed * deltaTime ? way : way.normalized * speed * deltaTime;
		}
	}

	// A perspective view over Screen.width x Screen.height.
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera camera = g.GetComponent<Camera>();
					if (camera != null && camera.enabled)
						return camera;
				}
				return null;
			}
		}

		float tan { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }
		float aspect { get { return (float)Screen.width / Screen.height; } }

		Vector3 View(Vector3 screen)
		{
			return new Vector3((screen.x / Screen.width * 2 - 1) * tan * aspect * screen.z, (screen.y / Screen.height * 2 - 1) * tan * screen.z, screen.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position, transform.rotation * View(new Vector3(position.x, position.y, 1)));
		}

		// z is the depth along the camera's forward.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((v.x / (v.z * tan * aspect) + 1) / 2 * Screen.width, (v.y / (v.z * tan) + 1) / 2 * Screen.height, v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + transform.rotation * View(position);
		}
	}

	public class WaitForEndOfFrame
	{
	}
}

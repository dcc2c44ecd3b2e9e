// Stand-in for the Unity engine: the components and services that the game's scripts call. Renderer,
// sound and physics solver are not rebuilt: their parts only keep state. Boxes answer raycasts and
// overlaps. Written from the callers' needs; it is not the engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		/// <summary>The position in screen fractions plus the pixel inset, in pixels from the bottom left.</summary>
		public Rect GetScreenRect()
		{
			var p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition) => GetScreenRect().Contains(screenPosition);
	}

	public struct Matrix4x4
	{
		public static Matrix4x4 identity => new Matrix4x4();
	}

	/// <summary>Immediate-mode drawing is not rebuilt: nothing is drawn.</summary>
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}

	/// <summary>Keeps what a sound device would play; a one-shot is written to the host's output.</summary>
	public class AudioSource : Behaviour
	{
		float level = 1;
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		public bool isPlaying { get; private set; }
		public float volume { get => level; set => level = Mathf.Clamp(value, 0, 1); }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => Host.Output("sound " + clip?.name);
	}

	public enum RigidbodyConstraints { None = 0, FreezeRotationY = 32 }

	/// <summary>Body state only: nothing moves by itself; the host places objects.</summary>
	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool freezeRotation;
		public float mass = 1;
		public float drag;
		public Vector3 centerOfMass;
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
	}

	/// <summary>An axis-aligned box at the object's position plus center.</summary>
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		Vector3 Middle => transform.position + center;

		internal bool Overlaps(Collider other)
		{
			Vector3 d = Middle - other.Middle, reach = (size + other.size) * 0.5f;
			return Math.Abs(d.x) < reach.x && Math.Abs(d.y) < reach.y && Math.Abs(d.z) < reach.z;
		}

		/// <summary>Distance along the ray to the box, or -1 when it misses.</summary>
		internal float Distance(Ray ray)
		{
			float near = 0, far = float.MaxValue;
			Vector3 low = Middle - size * 0.5f, high = Middle + size * 0.5f;
			for (var axis = 0; axis < 3; axis++)
			{
				float o = ray.origin[axis], d = ray.direction[axis];
				if (Math.Abs(d) < 1e-9f)
				{
					if (o < low[axis] || o > high[axis])
						return -1;
					continue;
				}
				float t1 = (low[axis] - o) / d, t2 = (high[axis] - o) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far)
					return -1;
			}
			return near;
		}
	}

	/// <summary>Wheel state only: rpm stays as the host sets it.</summary>
	public class WheelCollider : Collider
	{
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public float radius = 0.5f;
		public float rpm;
	}

	public class Collision
	{
		internal Collision(GameObject other) => gameObject = other;
		public GameObject gameObject { get; }
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity);

		/// <summary>The nearest active box that the ray meets within the distance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			foreach (var collider in Host.Colliders())
			{
				var distance = collider.Distance(ray);
				if (distance >= 0 && distance <= maxDistance && distance < hitInfo.distance)
					hitInfo = new RaycastHit { collider = collider, distance = distance };
			}
			return hitInfo.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5;
		public float fieldOfView = 60;

		/// <summary>The first active camera tagged MainCamera.</summary>
		public static Camera mainCamera => Host.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
			.Select(o => o.camera).FirstOrDefault(c => c != null);

		/// <summary>Half the screen's height spans orthographicSize units, or the half field of view.</summary>
		float Scale(float depth) => orthographic ? orthographicSize : depth * (float)Math.Tan(fieldOfView * Math.PI / 360);

		public Ray ScreenPointToRay(Vector3 position)
		{
			float half = Screen.height / 2f, x = (position.x - Screen.width / 2f) / half, y = (position.y - half) / half;
			var turn = transform.rotation;
			if (orthographic)
				return new Ray(transform.position + turn * new Vector3(x * Scale(1), y * Scale(1), 0), turn * Vector3.forward);
			return new Ray(transform.position, turn * new Vector3(x * Scale(1), y * Scale(1), 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var local = transform.rotation.Inverse() * (position - transform.position);
			float half = Screen.height / 2f, scale = Scale(local.z);
			return new Vector3(Screen.width / 2f + local.x / scale * half, half + local.y / scale * half, local.z);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public sealed class AddComponentMenuAttribute : Attribute
	{
		public AddComponentMenuAttribute(string menuName) { }
	}

	/// <summary>Saved values, kept in memory.</summary>
	public class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	/// <summary>The game's prefabs are not in this repository: each load is a blank placeholder named after the path.</summary>
	public static class Resources
	{
		public static Object Load(string path) => new GameObject(path, false);
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Output(message?.ToString() ?? "Null");
	}
}

// Stand-in for the Unity engine: objects, components, behaviours and transforms, with only the members
// that the game's scripts, the example and the tests call. Written from those callers; it is not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static Object Instantiate(Object original)
		{
			// In this stub only a GameObject can be cloned, and its children are not copied. Unity
			// also accepts a component, returning the cloned component, and clones the hierarchy
			// under the original.
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)");
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			foreach (var component in source.components.Skip(1))
			{
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour behaviour)
					behaviour.awoken = behaviour.started = false;
				copy.components.Add(clone);
			}
			Host.Wake(copy);
			return copy;
		}

		/// <summary>Removes the object at the end of the frame; null is ignored.</summary>
		public static void Destroy(Object obj)
		{
			if (obj != null)
				Host.pendingDestroy.Add(obj);
		}

		/// <summary>
		/// Gives the bare name in this stub, unlike Unity, which adds the type in parentheses.
		/// </summary>
		public override string ToString() => name;
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true;
		internal bool destroyed;
		public string tag = "Untagged";

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			if (inScene)
				Host.objects.Add(this);
		}

		public GameObject gameObject => this;
		public Transform transform => (Transform)components[0];
		public bool activeSelf => self;
		public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public bool active { get => self; set => SetActive(value); }
		public void SetActive(bool value) => Host.SetActive(this, value);

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour && !Host.building && activeInHierarchy && Host.objects.Contains(this))
				Host.Wake(behaviour);
			return component;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public Component[] GetComponents(Type type) => components.Where(type.IsInstanceOfType).ToArray();
		public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));
		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));
		public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
		public Camera camera => (Camera)GetComponent(typeof(Camera));

		/// <summary>Calls the method on each script of this object that has it.</summary>
		public void SendMessage(string methodName)
		{
			if (!Host.Send(this, methodName))
				Host.Output("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Renderer renderer => gameObject.renderer;
		public AudioSource audio => gameObject.audio;
		public Camera camera => gameObject.camera;
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get => on;
			set
			{
				if (on == value)
					return;
				on = value;
				// Disabling calls no OnDisable in this stub, unlike Unity, which calls it on an
				// active behaviour.
				if (value && this is MonoBehaviour behaviour && behaviour.awoken && gameObject.activeInHierarchy)
					Host.Call(behaviour, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) => Host.StartRoutine(this, routine, null);

		public void StartCoroutine(string methodName, object value) =>
			Host.StartRoutine(this, (IEnumerator)Host.Method(GetType(), methodName, 1).Invoke(this, new[] { value }), methodName);

		/// <summary>Stops the coroutines that this behaviour started by that name.</summary>
		public void StopCoroutine(string methodName) => Host.routines.RemoveAll(r => r.owner == this && r.name == methodName);

		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;

		/// <summary>Transforms don't compose with their parent here: local equals world.</summary>
		public Quaternion localRotation { get => rotation; set => rotation = value; }
		public Vector3 localEulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
		public Transform root => parent == null ? this : parent.root;

		/// <summary>Turns about the transform's own axes.</summary>
		public void Rotate(Vector3 eulerAngles) => rotation = rotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));

		public void LookAt(Transform target)
		{
			var d = target.position - position;
			var flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
			rotation = Quaternion.Euler(-Mathf.Atan2(d.y, flat) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

		internal bool IsUnder(Transform ancestor) => this == ancestor || (parent != null && parent.IsUnder(ancestor));
	}
}

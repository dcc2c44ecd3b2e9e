// Stand-in for the Unity engine: scenes, the frame loop, messages, coroutines, box overlaps, input and
// time. Host is the part a host program drives: register scene builders, load a scene, set the input
// and run frames. Written from what the game's scripts need; it is not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Where Debug.Log lines, scene loads and one-shot sounds are written.</summary>
		public static Action<string> Output = Console.WriteLine;
		/// <summary>How far every scene has streamed, 0..1; nothing streams here, so 1 unless the host says otherwise.</summary>
		public static float StreamProgress = 1;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<int> pendingLoads = new List<int>();
		internal static int pendingLoad = -1;
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static bool building;
		internal static double clock;
		static int frameCount;
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		public static IEnumerable<GameObject> Objects => objects.ToArray();

		public static void Register(int index, Action build) => scenes[index] = build;

		/// <summary>Removes every scene object and builds scene index in their place.</summary>
		public static void Load(int index)
		{
			foreach (var o in objects)
				o.destroyed = true;
			objects.Clear();
			routines.Clear();
			contacts.Clear();
			pendingLoad = -1;
			pendingLoads.Clear();
			Application.loadedLevel = index;
			Build(index);
		}

		static void Build(int index)
		{
			var first = objects.Count;
			building = true;
			try { scenes[index](); }
			finally { building = false; }
			Output("scene " + index);
			foreach (var o in objects.Skip(first).ToArray())
				if (o.activeInHierarchy)
					Wake(o);
		}

		public static void SetTouches(params Touch[] touches) => Input.Set(touches);
		public static void SetButton(string name, bool held) { if (held) Input.buttons.Add(name); else Input.buttons.Remove(name); }
		public static void SetAxis(string name, float value) => Input.axes[name] = value;

		/// <summary>Runs one frame with the touches set for it, then clears them.</summary>
		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = Time.smoothDeltaTime = 0.02f * Time.timeScale;
			clock += Time.deltaTime;
			if (Time.timeScale != 0)
			{
				Dispatch("FixedUpdate");
				Overlaps();
			}
			MouseMessage();
			Dispatch("Update");
			Resume();
			Dispatch("LateUpdate");
			Dispatch("OnGUI");
			foreach (var obj in pendingDestroy.ToArray())
				Remove(obj);
			pendingDestroy.Clear();
			if (pendingLoad >= 0)
				Load(pendingLoad);
			var additive = pendingLoads.ToArray();
			pendingLoads.Clear();
			foreach (var index in additive)
				Build(index);
			Input.EndFrame();
		}

		internal static void SetActive(GameObject target, bool value)
		{
			if (target.self == value)
				return;
			var below = Below(target);
			var wasActive = below.Where(o => o.activeInHierarchy).ToList();
			target.self = value;
			if (building)
				return;
			if (value)
				foreach (var o in below.Where(o => o.activeInHierarchy && !wasActive.Contains(o)))
					Wake(o);
			else
				routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
		}

		/// <summary>Awake once, then OnEnable, for each script of an object that has become active.</summary>
		internal static void Wake(GameObject o)
		{
			foreach (var behaviour in o.components.OfType<MonoBehaviour>().ToArray())
				if (o.activeInHierarchy)
					Wake(behaviour);
		}

		internal static void Wake(MonoBehaviour behaviour)
		{
			if (!behaviour.awoken)
			{
				behaviour.awoken = true;
				Call(behaviour, "Awake");
			}
			if (behaviour.enabled)
				Call(behaviour, "OnEnable");
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			foreach (var o in objects.ToArray())
				foreach (var component in o.components.ToArray())
					if (component is MonoBehaviour behaviour && behaviour.enabled && !o.destroyed && o.activeInHierarchy)
						yield return behaviour;
		}

		static void Dispatch(string message)
		{
			foreach (var behaviour in Running())
				Start(behaviour);
			foreach (var behaviour in Running())
			{
				Start(behaviour);
				Call(behaviour, message);
			}
		}

		static void Start(MonoBehaviour behaviour)
		{
			if (behaviour.started)
				return;
			behaviour.started = true;
			Call(behaviour, "Start");
		}

		internal static MethodInfo Method(Type type, string name, int arguments)
		{
			if (!methods.TryGetValue((type, name, arguments), out var method))
				methods[(type, name, arguments)] = method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == arguments);
			return method;
		}

		/// <summary>Calls a message by name, as the engine does; an exception is reported and the frame goes on.</summary>
		internal static bool Call(MonoBehaviour behaviour, string message, params object[] arguments)
		{
			var method = Method(behaviour.GetType(), message, arguments.Length);
			if (method == null)
				return false;
			try { method.Invoke(behaviour, arguments); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
			return true;
		}

		static void Report(Exception e) => Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);

		/// <summary>Calls the message on each script of the object; false when none has it.</summary>
		internal static bool Send(GameObject o, string message, params object[] arguments)
		{
			var received = false;
			foreach (var behaviour in o.components.OfType<MonoBehaviour>().ToArray())
				received |= Call(behaviour, message, arguments);
			return received;
		}

		static List<GameObject> Below(GameObject target) => objects.Where(o => o.transform.IsUnder(target.transform)).ToList();

		internal class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public double until;
			public int frame;
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body, string name)
		{
			var routine = new Routine { owner = owner, body = body, name = name };
			if (Step(routine))
				routines.Add(routine);
		}

		static bool Step(Routine routine)
		{
			try
			{
				if (!routine.body.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				Report(e);
				return false;
			}
			routine.frame = frameCount;
			routine.until = routine.body.Current is WaitForSeconds wait ? clock + wait.seconds : -1;
			return true;
		}

		/// <summary>WaitForSeconds counts scaled time; anything else waits one frame.</summary>
		static void Resume()
		{
			foreach (var routine in routines.ToArray())
			{
				if (!routines.Contains(routine))
					continue;
				if (routine.until >= 0 ? clock < routine.until - 1e-4 : routine.frame == frameCount)
					continue;
				if (!Step(routine))
					routines.Remove(routine);
			}
		}

		static void Remove(Object obj)
		{
			if (obj is GameObject target)
			{
				foreach (var o in Below(target))
				{
					o.destroyed = true;
					objects.Remove(o);
				}
				routines.RemoveAll(r => r.owner.gameObject.destroyed);
			}
			else if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
				routines.RemoveAll(r => r.owner == component);
			}
		}

		/// <summary>OnMouseDown and OnMouseUp go to the last visible GUITexture that holds the mouse.</summary>
		static void MouseMessage()
		{
			var message = Input.down ? "OnMouseDown" : Input.up ? "OnMouseUp" : null;
			if (message == null)
				return;
			var hit = objects.Where(o => o.activeInHierarchy).Select(o => (GUITexture)o.GetComponent(typeof(GUITexture)))
				.LastOrDefault(g => g != null && g.enabled && g.HitTest(Input.mousePosition));
			if (hit != null)
				foreach (var behaviour in hit.gameObject.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToArray())
					Call(behaviour, message);
		}

		internal static IEnumerable<Collider> Colliders() =>
			objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => !(c is WheelCollider));

		/// <summary>
		/// Box colliders that start to overlap: a body's collider meeting a trigger sends OnTriggerEnter,
		/// a non-kinematic body's collider meeting a solid one sends OnCollisionEnter, to both objects.
		/// </summary>
		static void Overlaps()
		{
			var all = Colliders().ToArray();
			var now = new HashSet<(Collider, Collider)>();
			for (var i = 0; i < all.Length; i++)
				for (var j = i + 1; j < all.Length; j++)
				{
					Collider a = all[i], b = all[j];
					var trigger = (a.isTrigger && b.rigidbody != null) || (b.isTrigger && a.rigidbody != null);
					var solid = !a.isTrigger && !b.isTrigger && (Moving(a) || Moving(b));
					if (!(trigger || solid) || !a.Overlaps(b))
						continue;
					now.Add((a, b));
					if (contacts.Contains((a, b)))
						continue;
					if (trigger)
					{
						Send(a.gameObject, "OnTriggerEnter", b);
						Send(b.gameObject, "OnTriggerEnter", a);
					}
					else
					{
						Send(a.gameObject, "OnCollisionEnter", new Collision(b.gameObject));
						Send(b.gameObject, "OnCollisionEnter", new Collision(a.gameObject));
					}
				}
			contacts = now;
		}

		static bool Moving(Collider c) => c.rigidbody != null && !c.rigidbody.isKinematic;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(int index) => Host.pendingLoad = index;
		public static void LoadLevelAdditive(int index) => Host.pendingLoads.Add(index);

		/// <summary>Nothing streams here: every scene is ready unless the host sets Host.StreamProgress.</summary>
		public static float GetStreamProgressForLevel(int levelIndex) => Host.StreamProgress;
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime = 0.02f;
		public static float smoothDeltaTime = 0.02f;
		public static float time => (float)Host.clock;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 800;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;

		public Touch(int fingerId, Vector2 position, TouchPhase phase)
		{
			this.fingerId = fingerId;
			this.position = position;
			this.phase = phase;
			deltaPosition = new Vector2(0, 0);
		}
	}

	/// <summary>The host's touches for this frame; the first finger also drives the mouse.</summary>
	public static class Input
	{
		public static bool multiTouchEnabled;
		public static Vector3 mousePosition;
		internal static bool down, held, up;
		internal static readonly HashSet<string> buttons = new HashSet<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static Touch[] current = new Touch[0], last = new Touch[0];

		/// <summary>Each finger's delta is measured from where it was in the last frame.</summary>
		internal static void Set(params Touch[] touches)
		{
			for (var i = 0; i < touches.Length; i++)
			{
				var before = last.Where(t => t.fingerId == touches[i].fingerId).ToArray();
				if (touches[i].phase != TouchPhase.Began && before.Length > 0)
					touches[i].deltaPosition = touches[i].position - before[0].position;
			}
			current = touches;
			down = touches.Length > 0 && touches[0].phase == TouchPhase.Began;
			up = touches.Length > 0 && touches[0].phase >= TouchPhase.Ended;
			held = touches.Length > 0 && !up;
			if (touches.Length > 0)
				mousePosition = touches[0].position;
		}

		internal static void EndFrame()
		{
			last = current;
			Set();
		}

		public static int touchCount => current.Length;
		public static Touch[] touches => (Touch[])current.Clone();
		public static Touch GetTouch(int index) => current[index];
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;
	}
}

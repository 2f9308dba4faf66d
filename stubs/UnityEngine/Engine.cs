// Stand-in for the Unity engine's player loop and scene loading. Not part of Unity's API: the
// host-facing part that the example and the tests drive (scenes, frames, keys, finding objects).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs frames over the scene's objects: Awake on activation, Start before the first Update,
	/// Update each frame, then coroutines and invokes in scaled time, then due destroys.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly List<(GameObject obj, float at)> doomed = new List<(GameObject, float)>();
		static string nextScene;
		static bool loading;
		static int frameCount;

		public static string loadedScene { get; private set; }
		public static IReadOnlyList<GameObject> Objects => scene;

		/// <summary>
		/// Registers the code that builds the named scene for SceneManager to load.
		/// </summary>
		public static void AddScene(string name, Action build)
		{
			builders[name] = build;
		}

		/// <summary>
		/// Input.GetKeyDown sees the key during the next frame.
		/// </summary>
		public static void PressKey(KeyCode key)
		{
			keys.Add(key);
		}

		public static GameObject Find(string name) => scene.Find(obj => obj.name == name);

		/// <summary>
		/// Keeps an object and its children out of the running scene, to be instantiated.
		/// </summary>
		public static GameObject Prefab(GameObject obj)
		{
			Drop(obj, false);
			return obj;
		}

		public static void Frame(float deltaTime = 1f / 64f)
		{
			if (nextScene != null)
				Build();
			frameCount++;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			// Scripts that a Start turns on start in the same frame, before any Update.
			bool starting = true;
			while (starting)
			{
				starting = false;
				Each(behaviour => { if (!behaviour.started) { behaviour.started = starting = true; Call(behaviour, "Start"); } });
			}
			Each(behaviour => { if (behaviour.started) Call(behaviour, "Update"); });
			foreach (Timer timer in timers.ToArray())
				Tick(timer);
			timers.RemoveAll(timer => timer.done);
			foreach ((GameObject obj, float at) death in doomed.ToArray())
				if (Time.time >= death.at)
				{
					doomed.Remove(death);
					death.obj.transform.parent = null;
					Drop(death.obj, true);
				}
			keys.Clear();
		}

		public static void Run(float seconds, float deltaTime = 1f / 64f)
		{
			for (int i = 0; i < Math.Round(seconds / deltaTime); i++)
				Frame(deltaTime);
		}

		internal static void Load(string name)
		{
			nextScene = name;
		}

		static void Build()
		{
			string name = nextScene;
			nextScene = null;
			foreach (GameObject obj in scene)
				obj.destroyed = true;
			scene.Clear();
			timers.Clear();
			doomed.Clear();
			loading = true;
			builders[name]();
			loading = false;
			loadedScene = name;
			foreach (GameObject obj in scene.ToArray())
				if (obj.transform.parent == null)
					Wake(obj);
		}

		static void Each(Action<MonoBehaviour> act)
		{
			foreach (GameObject obj in scene.ToArray())
				foreach (Component component in obj.components.ToArray())
					if (component is MonoBehaviour behaviour && behaviour.enabled && obj.activeInHierarchy && !obj.destroyed)
						act(behaviour);
		}

		/// <summary>
		/// Calls Awake once on each script of an active object and its children.
		/// </summary>
		internal static void Wake(GameObject obj)
		{
			if (loading || !obj.activeInHierarchy)
				return;
			foreach (Component component in obj.components.ToArray())
				if (component is MonoBehaviour behaviour && !behaviour.awoken)
				{
					behaviour.awoken = true;
					Call(behaviour, "Awake");
				}
			foreach (Transform child in obj.transform.children.ToArray())
				Wake(child.gameObject);
		}

		/// <summary>
		/// Calls a method by name, private or public, if the target has it; exceptions pass through.
		/// </summary>
		internal static void Call(object target, string name, object argument = null)
		{
			(Type, string) key = (target.GetType(), name);
			if (!methods.TryGetValue(key, out MethodInfo method))
				methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			object[] arguments = argument == null || method?.GetParameters().Length == 0 ? null : new[] { argument };
			method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}

		internal static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			copy.SetActive(original.activeSelf);
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.eulerAngles = original.transform.eulerAngles;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component component in original.components)
				if (!(component is Transform))
				{
					Component clone = component.Clone();
					clone.gameObject = copy;
					if (clone is MonoBehaviour behaviour)
						behaviour.awoken = behaviour.started = false;
					copy.components.Add(clone);
				}
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, copy.transform);
			return copy;
		}

		internal static void Destroy(GameObject obj, float delay)
		{
			doomed.Add((obj, Time.time + delay));
		}

		static void Drop(GameObject obj, bool destroy)
		{
			obj.destroyed |= destroy;
			scene.Remove(obj);
			foreach (Transform child in obj.transform.children)
				Drop(child.gameObject, destroy);
		}

		/// <summary>
		/// A coroutine, or a repeated invoke of a method by name, owned by a script.
		/// </summary>
		internal class Timer
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public string method;
			public float at, repeat;
			public int frame;
			public bool done;
		}

		internal static void StartTimer(Timer timer)
		{
			timers.Add(timer);
			if (timer.routine != null)
				Step(timer);
		}

		internal static void CancelTimers(MonoBehaviour owner, string method)
		{
			foreach (Timer timer in timers)
				if (timer.owner == owner && timer.method == method)
					timer.done = true;
		}

		// Runs a coroutine to its next yield: WaitForSeconds waits scaled time, anything else a frame.
		static void Step(Timer timer)
		{
			if (!timer.routine.MoveNext())
			{
				timer.done = true;
				return;
			}
			timer.frame = frameCount + 1;
			timer.at = Time.time + (timer.routine.Current is WaitForSeconds wait ? wait.seconds : 0f);
		}

		// A coroutine stops with its object's deactivation; both stop when the object is destroyed.
		static void Tick(Timer timer)
		{
			GameObject owner = timer.owner.gameObject;
			if (owner.destroyed || (timer.routine != null && !owner.activeInHierarchy))
				timer.done = true;
			while (!timer.done && frameCount >= timer.frame && Time.time >= timer.at)
			{
				if (timer.routine != null)
					Step(timer);
				else
				{
					Call(timer.owner, timer.method);
					timer.at += timer.repeat;
				}
			}
		}
	}
}

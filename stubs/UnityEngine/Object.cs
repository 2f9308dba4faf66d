// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour): only the members the game's scripts call. Engine.cs runs it.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Base of what a scene holds: a name, and Instantiate and Destroy for the scripts.
	/// </summary>
	public class Object
	{
		public string name { get; set; }

		/// <summary>
		/// Copies a GameObject (a prefab or a scene object) and its components into the scene.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject copy = Engine.Copy(original as GameObject, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake(copy);
			return copy as T;
		}

		/// <summary>
		/// Removes a GameObject after t seconds of scaled time, at the end of that frame.
		/// </summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			Engine.Destroy((GameObject)obj, t);
		}
	}

	/// <summary>
	/// An object of the scene: a tag, an active flag, a transform and its components.
	/// </summary>
	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.scene.Add(this);
		}

		public bool activeSelf => active;

		/// <summary>
		/// An object under an inactive parent does not run.
		/// </summary>
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
			Engine.Wake(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			Engine.Wake(this);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
				if (component is T found)
					return found;
			return default;
		}

		/// <summary>
		/// This object first, then its active children, depth first.
		/// </summary>
		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
				if (found == null && child.gameObject.activeSelf)
					found = child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		/// <summary>
		/// Calls the named method, private or public, on each component that has it.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToArray())
				Engine.Call(component, methodName, value);
		}
	}

	/// <summary>
	/// A part of a GameObject.
	/// </summary>
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		internal Component Clone() => (Component)MemberwiseClone();
	}

	/// <summary>
	/// Position (local to the parent, which only offsets it), Euler angles and scale.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 eulerAngles;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public Quaternion rotation
		{
			get => new Quaternion(eulerAngles);
			set => eulerAngles = value.eulerAngles;
		}

		/// <summary>
		/// Setting the parent keeps the world position.
		/// </summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				parentTransform?.children.Add(this);
				position = world;
			}
		}

		/// <summary>
		/// Turns forward (local z) toward the target, with no roll.
		/// </summary>
		public void LookAt(Transform target)
		{
			Vector3 to = target.position - position;
			float flat = Mathf.Sqrt(to.x * to.x + to.z * to.z);
			eulerAngles = new Vector3(Mathf.Atan2(-to.y, flat) * Mathf.Rad2Deg, Mathf.Atan2(to.x, to.z) * Mathf.Rad2Deg, 0f);
		}

		// Exact for turns about one local axis of an object with no roll, as the tyres do.
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			eulerAngles += new Vector3(xAngle, yAngle, zAngle);
		}

		/// <summary>
		/// Turns a local direction into world space: roll about z, then pitch about x, then yaw about y.
		/// </summary>
		public Vector3 TransformDirection(float x, float y, float z)
		{
			Vector3 angle = eulerAngles * Mathf.Deg2Rad;
			float cx = Mathf.Cos(angle.x), sx = Mathf.Sin(angle.x), cy = Mathf.Cos(angle.y), sy = Mathf.Sin(angle.y), cz = Mathf.Cos(angle.z), sz = Mathf.Sin(angle.z);
			Vector3 rolled = new Vector3(x * cz - y * sz, x * sz + y * cz, z);
			Vector3 pitched = new Vector3(rolled.x, rolled.y * cx - rolled.z * sx, rolled.y * sx + rolled.z * cx);
			return new Vector3(pitched.x * cy + pitched.z * sy, pitched.y, pitched.z * cy - pitched.x * sy);
		}
	}

	/// <summary>
	/// A component that can be turned off.
	/// </summary>
	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	/// <summary>
	/// A script: its Awake, Start and Update messages are called by name, and it runs coroutines
	/// and repeated invokes in scaled time.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartTimer(new Engine.Timer { owner = this, routine = routine });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.StartTimer(new Engine.Timer { owner = this, method = methodName, at = Time.time + time, repeat = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.CancelTimers(this, methodName);
		}
	}
}

// Stand-in for the Unity engine's built-in components and assets that the scripts use (camera,
// audio, animation, particles, rigidbody, colliders, collisions, navigation, sprites). They
// keep what the scripts set; only the NavMeshAgent moves anything.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		/// <summary>
		/// A ray from the camera along its forward; the viewport point is not used.
		/// </summary>
		public Ray ViewportPointToRay(Vector3 position) => new Ray(transform.position, transform.TransformDirection(0f, 0f, 1f));
	}

	public enum AudioRolloffMode { Logarithmic, Linear }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute, isPlaying;
		public AudioRolloffMode rolloffMode;

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class AudioListener : Behaviour { }

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	/// <summary>
	/// What OnCollisionEnter receives: the other object.
	/// </summary>
	public class Collision
	{
		public readonly GameObject gameObject;
		public Transform transform => gameObject.transform;

		public Collision(GameObject other)
		{
			gameObject = other;
		}
	}

	/// <summary>
	/// Moves its transform straight toward the destination at speed each frame unless stopped;
	/// there is no path-finding. A script here, so that the engine updates it.
	/// </summary>
	public class NavMeshAgent : MonoBehaviour
	{
		public float speed = 3.5f;
		public bool isStopped;
		Vector3? destination;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		public void Stop()
		{
			isStopped = true;
		}

		public void Resume()
		{
			isStopped = false;
		}

		void Update()
		{
			if (destination != null && !isStopped)
				transform.position = Vector3.MoveTowards(transform.position, destination.Value, speed * Time.deltaTime);
		}
	}

	public class NavMeshPath { }

	/// <summary>
	/// A blank placeholder image; only its name counts.
	/// </summary>
	public class Sprite : Object { }
}

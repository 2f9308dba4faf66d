// Stand-in for the Unity engine's value types and maths (Vector3, Quaternion, Color, Mathf,
// Random, Ray, RaycastHit, Physics): only the members the game's scripts call.
using System;

namespace UnityEngine
{
	/// <summary>
	/// A point or direction in space.
	/// </summary>
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0f, 0f, 0f);
		public static Vector3 one => new Vector3(1f, 1f, 1f);
		public float magnitude => Mathf.Sqrt(x * x + y * y + z * z);
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

		/// <summary>
		/// Moves current toward target by at most maxDistanceDelta.
		/// </summary>
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 to = target - current;
			float distance = to.magnitude;
			return distance <= maxDistanceDelta ? target : current + to * (maxDistanceDelta / distance);
		}
	}

	/// <summary>
	/// A rotation, kept as the Euler angles that Transform uses.
	/// </summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		internal Quaternion(Vector3 eulerAngles)
		{
			this.eulerAngles = eulerAngles;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red => new Color(1f, 0f, 0f, 1f);
		public static Color blue => new Color(0f, 0f, 1f, 1f);
		public static Color white => new Color(1f, 1f, 1f, 1f);
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180f;
		public const float Rad2Deg = 180f / MathF.PI;

		public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
		public static float Sqrt(float f) => MathF.Sqrt(f);
		public static float Sin(float f) => MathF.Sin(f);
		public static float Cos(float f) => MathF.Cos(f);
		public static float Atan2(float y, float x) => MathF.Atan2(y, x);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>
		/// An integer from min up to, not including, max.
		/// </summary>
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	/// <summary>
	/// Ray casts only; there is no physics simulation.
	/// </summary>
	public static class Physics
	{
		/// <summary>
		/// Finds the nearest enabled collider of an active object that the ray enters, each collider
		/// a box of its transform's scale at its position. A box holding the ray's origin is passed.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default;
			float nearest = float.MaxValue;
			foreach (GameObject obj in Engine.scene)
			{
				Collider collider = obj.GetComponent<Collider>();
				float distance = collider != null && collider.enabled && obj.activeInHierarchy ? Enter(ray, obj.transform) : -1f;
				if (distance >= 0f && distance < nearest)
				{
					nearest = distance;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider != null;
		}

		static float Enter(Ray ray, Transform box)
		{
			float near = float.MinValue, far = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float origin = ray.origin[i], direction = ray.direction[i], centre = box.position[i], half = Math.Abs(box.localScale[i]) / 2f;
				if (Math.Abs(direction) < 1e-6f)
				{
					if (Math.Abs(origin - centre) > half)
						return -1f;
					continue;
				}
				float t1 = (centre - half - origin) / direction, t2 = (centre + half - origin) / direction;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far && near >= 0f ? near : -1f;
		}
	}
}

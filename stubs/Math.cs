// Stands in for Unity's math types (UnityEngine): vectors, rotation about z, Mathf and Random.
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public float magnitude { get { return MathF.Sqrt (x * x + y * y); } }
		public Vector2 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }
		public static Vector2 operator - (Vector2 a) { return new Vector2 (-a.x, -a.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
		public static Vector2 operator / (Vector2 a, float d) { return new Vector2 (a.x / d, a.y / d); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }

		public static float Distance (Vector2 a, Vector2 b) { return (a - b).magnitude; }
		public static Vector2 MoveTowards (Vector2 current, Vector2 target, float maxDistanceDelta) {
			return Vector3.MoveTowards (current, target, maxDistanceDelta);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public float magnitude { get { return MathF.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }

		public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta || m == 0 ? target : current + d * (maxDistanceDelta / m);
		}
	}

	// A rotation about the z axis only, in degrees.
	public struct Quaternion {
		internal float z;
		internal Quaternion (float z) { this.z = z; }

		public static Quaternion identity { get { return new Quaternion (0); } }
		/// <summary>
		/// Keeps only the z angle and drops x and y, where Unity's Euler rotates about all three
		/// axes.
		/// </summary>
		public static Quaternion Euler (Vector3 euler) { return new Quaternion (euler.z); }
		/// <summary>
		/// x and y always read back 0 here; z is wrapped into 0 to 360 as in Unity.
		/// </summary>
		public Vector3 eulerAngles { get { return new Vector3 (0, 0, z - MathF.Floor (z / 360) * 360); } }

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			float r = q.z * Mathf.Deg2Rad, c = MathF.Cos (r), s = MathF.Sin (r);
			return new Vector3 (v.x * c - v.y * s, v.x * s + v.y * c, v.z);
		}
	}

	public static class Mathf {
		public const float Rad2Deg = 180 / MathF.PI, Deg2Rad = MathF.PI / 180;
		public static float Floor (float f) { return MathF.Floor (f); }
		public static float Abs (float f) { return MathF.Abs (f); }
		public static float Atan2 (float y, float x) { return MathF.Atan2 (y, x); }
		public static float Clamp (float value, float min, float max) { return Math.Clamp (value, min, max); }
	}

	public static class Random {
		static System.Random random = new System.Random ();
		public static void InitState (int seed) { random = new System.Random (seed); }
		public static float value { get { return (float)random.NextDouble (); } }
		public static int Range (int min, int max) { return min < max ? random.Next (min, max) : min; }
		public static float Range (float min, float max) { return min + value * (max - min); }
		public static Vector3 onUnitSphere {
			get {
				float z = Range (-1f, 1f), a = Range (0f, 2 * MathF.PI), r = MathF.Sqrt (1 - z * z);
				return new Vector3 (r * MathF.Cos (a), r * MathF.Sin (a), z);
			}
		}
	}
}

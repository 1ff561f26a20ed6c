// Stand-in for the Unity engine (not Unity itself): vectors, rotations, time, keys and random
// numbers, with only the members that the game's scripts and the start call.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {
	/// <summary>
	/// Vectors, rotations, game time, key state and random numbers for the stubbed engine, with
	/// both Range overloads drawn from System.Random.
	/// </summary>
	public enum Space { World, Self }

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		internal float magnitude => MathF.Sqrt (x * x + y * y + z * z);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator - (Vector3 a) => new Vector3 (-a.x, -a.y, -a.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 operator * (float d, Vector3 a) => a * d;
		public static Vector3 operator / (Vector3 a, float d) => new Vector3 (a.x / d, a.y / d, a.z / d);

		internal static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp (t, 0f, 1f);

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 toTarget = target - current;
			float distance = toTarget.magnitude;
			return distance <= maxDistanceDelta || distance == 0 ? target : current + toTarget / distance * maxDistanceDelta;
		}

		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;

		public override string ToString () => string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	public struct Quaternion {
		public float x, y, z, w;

		Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 axis = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Vector3.Cross (axis, v) * 2;
			return v + t * q.w + Vector3.Cross (axis, t);
		}

		internal static Quaternion Inverse (Quaternion q) => new Quaternion (-q.x, -q.y, -q.z, q.w);

		internal static Quaternion AngleAxis (float degrees, Vector3 axis) {
			if (axis.magnitude == 0) {
				return identity;
			}
			float half = degrees * MathF.PI / 360;
			Vector3 a = axis / axis.magnitude * MathF.Sin (half);
			return new Quaternion (a.x, a.y, a.z, MathF.Cos (half));
		}

		// The rotation that turns forward (z) toward the direction, keeping up (y) as near the world's up as it can.
		internal static Quaternion LookRotation (Vector3 forward) {
			Vector3 f = forward / forward.magnitude;
			Vector3 r = Vector3.Cross (Vector3.up, f);
			r = r.magnitude < 1e-6f ? new Vector3 (1, 0, 0) : r / r.magnitude;
			Vector3 u = Vector3.Cross (f, r);
			float trace = r.x + u.y + f.z;
			if (trace > 0) {
				float s = MathF.Sqrt (trace + 1) * 2;
				return new Quaternion ((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z) {
				float s = MathF.Sqrt (1 + r.x - u.y - f.z) * 2;
				return new Quaternion (s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z) {
				float s = MathF.Sqrt (1 + u.y - r.x - f.z) * 2;
				return new Quaternion ((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float t = MathF.Sqrt (1 + f.z - r.x - u.y) * 2;
			return new Quaternion ((f.x + r.z) / t, (f.y + u.z) / t, t / 4, (r.y - u.x) / t);
		}
	}

	public static class Time {
		public static float time => Engine.frame / 60f;
		/// <summary>
		/// A fixed step, where Unity's deltaTime is the measured length of the last frame and
		/// varies, so game time here moves 1/60 s per Engine.Frame.
		/// </summary>
		public static float deltaTime => 1f / 60;
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Input {
		internal static readonly HashSet<string> held = new HashSet<string> ();
		internal static readonly Dictionary<string, int> pressedOn = new Dictionary<string, int> ();
		internal static readonly Dictionary<string, int> releasedOn = new Dictionary<string, int> ();

		public static bool GetKey (string key) => held.Contains (key);
		public static bool GetKeyDown (string key) => pressedOn.TryGetValue (key, out int frame) && frame == Engine.frame;
		public static bool GetKeyUp (string key) => releasedOn.TryGetValue (key, out int frame) && frame == Engine.frame;
	}

	public static class Random {
		static System.Random generator = new System.Random ();

		public static void InitState (int seed) {
			generator = new System.Random (seed);
		}

		/// <summary>
		/// Never returns b, since NextDouble stays below 1, unlike Unity's float Range, which can
		/// return either bound.
		/// </summary>
		public static float Range (float a, float b) => a + (float)generator.NextDouble () * (b - a);

		// The larger bound is never returned, whichever order the two come in.
		public static int Range (int a, int b) => Math.Min (a, b) + generator.Next (Math.Abs (b - a));

		public static Vector3 onUnitSphere {
			get {
				float z = Range (-1f, 1f);
				float angle = Range (0f, 2 * MathF.PI);
				float r = MathF.Sqrt (1 - z * z);
				return new Vector3 (r * MathF.Cos (angle), r * MathF.Sin (angle), z);
			}
		}
	}
}

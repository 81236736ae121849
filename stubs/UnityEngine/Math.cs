// Stand-in for the Unity engine, not Unity's code: vectors, rotations and numbers as Unity defines
// them (left-handed; Euler angles in degrees, applied Z, then X, then Y). The quaternion work is
// System.Numerics'.
using System;
using System.Globalization;
using Numerics = System.Numerics;

namespace UnityEngine {

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward {
			get { return new Vector3 (0, 0, 1); }
		}

		public static Vector3 one {
			get { return new Vector3 (1, 1, 1); }
		}

		public float magnitude {
			get { return (float)Math.Sqrt (x * x + y * y + z * z); }
		}

		public static float Distance (Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion {

		public float x, y, z, w;

		/// <summary>
		/// Internal here, while Unity's Quaternion.identity is public, so scripts can't read it in
		/// this stub.
		/// </summary>
		internal static readonly Quaternion identity = new Quaternion (Numerics.Quaternion.Identity);
		const double Radians = Math.PI / 180;

		Quaternion (Numerics.Quaternion q) {
			x = q.X;
			y = q.Y;
			z = q.Z;
			w = q.W;
		}

		Numerics.Quaternion value {
			get { return new Numerics.Quaternion (x, y, z, w); }
		}

		public static Quaternion Euler (float x, float y, float z) {
			return new Quaternion (Numerics.Quaternion.CreateFromYawPitchRoll ((float)(y * Radians), (float)(x * Radians), (float)(z * Radians)));
		}

		// Degrees from 0 to 360, read back from where the rotation takes the axes.
		public Vector3 eulerAngles {
			get {
				Vector3 f = this * Vector3.forward, r = this * new Vector3 (1, 0, 0), u = this * new Vector3 (0, 1, 0);
				return new Vector3 (Degrees (Math.Asin (Math.Clamp (-f.y, -1, 1))), Degrees (Math.Atan2 (f.x, f.z)), Degrees (Math.Atan2 (r.y, u.y)));
			}
		}

		static float Degrees (double angle) {
			return ((float)(angle / Radians) % 360 + 360) % 360;
		}

		public static Quaternion LookRotation (Vector3 forward) {
			float length = forward.magnitude;
			if (length == 0)
				return identity;
			return Euler (Degrees (Math.Asin (-forward.y / length)), Degrees (Math.Atan2 (forward.x, forward.z)), 0);
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			return new Quaternion (Numerics.Quaternion.Slerp (a.value, b.value, Math.Clamp (t, 0, 1)));
		}

		/// <summary>
		/// Internal here, while Unity's Quaternion.Inverse is public.
		/// </summary>
		internal static Quaternion Inverse (Quaternion q) {
			return new Quaternion (Numerics.Quaternion.Inverse (q.value));
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Numerics.Vector3 p = Numerics.Vector3.Transform (new Numerics.Vector3 (v.x, v.y, v.z), q.value);
			return new Vector3 (p.X, p.Y, p.Z);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (a.value * b.value);
		}
	}

	public static class Mathf {

		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Math.Clamp (t, 0, 1);
		}

		// Lerps the short way round.
		public static float LerpAngle (float a, float b, float t) {
			float delta = ((b - a) % 360 + 360) % 360;
			if (delta > 180)
				delta -= 360;
			return a + delta * Math.Clamp (t, 0, 1);
		}

		public static float Abs (float f) {
			return Math.Abs (f);
		}
	}

	public struct Color {

		public float r, g, b, a;

		public static Color white {
			get { return new Color { r = 1, g = 1, b = 1, a = 1 }; }
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public static class Random {

		static System.Random random = new System.Random ();

		// The maximum is excluded.
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}
}

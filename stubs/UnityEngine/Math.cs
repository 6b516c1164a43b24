// Stands in for the Unity 4 engine (UnityEngine), which can't be had here: its vectors, rotations and screen values, as the scripts call them.
using N = System.Numerics;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 down { get { return new Vector3 (0, -1, 0); } }
		public static Vector3 left { get { return new Vector3 (-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }

		public static Vector3 operator * (Vector3 v, float f) { return new Vector3 (v.x * f, v.y * f, v.z * f); }
		public static implicit operator N.Vector3 (Vector3 v) { return new N.Vector3 (v.x, v.y, v.z); }
		public static implicit operator Vector3 (N.Vector3 v) { return new Vector3 (v.X, v.Y, v.Z); }
		public override string ToString () { return string.Format ("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;

		public static Quaternion identity { get { return new N.Quaternion (0, 0, 0, 1); } }

		// Unity turns about z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) {
			const float rad = System.MathF.PI / 180;
			return N.Quaternion.CreateFromAxisAngle (N.Vector3.UnitY, y * rad) * N.Quaternion.CreateFromAxisAngle (N.Vector3.UnitX, x * rad) * N.Quaternion.CreateFromAxisAngle (N.Vector3.UnitZ, z * rad);
		}

		public Vector3 eulerAngles {
			get {
				float ex = System.MathF.Asin (System.Math.Clamp (-2 * (y * z - w * x), -1, 1));
				float ey = System.MathF.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				float ez = System.MathF.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3 (Degrees (ex), Degrees (ey), Degrees (ez));
			}
			set { this = Euler (value.x, value.y, value.z); }
		}

		static float Degrees (float radians) {
			float d = radians * 180 / System.MathF.PI;
			return d < 0 ? d + 360 : d;
		}

		// The rotation whose forward is forward and whose up leans to upwards, as Unity's left-handed look rotation.
		public static Quaternion LookRotation (Vector3 forward, Vector3 upwards) {
			N.Vector3 f = N.Vector3.Normalize (forward);
			N.Vector3 u = (N.Vector3)upwards - N.Vector3.Dot (upwards, f) * f;
			if (u.LengthSquared () < 1e-12f)
				return identity;
			u = N.Vector3.Normalize (u);
			N.Vector3 r = N.Vector3.Cross (u, f);
			return N.Quaternion.CreateFromRotationMatrix (new N.Matrix4x4 (r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) { return (N.Quaternion)a * (N.Quaternion)b; }
		public static Vector3 operator * (Quaternion q, Vector3 v) { return N.Vector3.Transform (v, q); }
		public static implicit operator N.Quaternion (Quaternion q) { return new N.Quaternion (q.x, q.y, q.z, q.w); }
		public static implicit operator Quaternion (N.Quaternion q) { return new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W }; }
	}

	public static class Mathf {
		public static float Clamp (float value, float min, float max) { return value < min ? min : value > max ? max : value; }
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x; this.y = y; this.width = width; this.height = height;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public static Color red { get { return new Color { r = 1, a = 1 }; } }
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 800 by 600 here, where Unity reports the actual screen or window size.
		/// </summary>
		public static int width = 800;
		public static int height = 600;
	}
}

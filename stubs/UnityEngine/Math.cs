// Stand-in for Unity's engine (UnityEngine): vectors, rotations, matrices, colours, rectangles and random numbers.
using System;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
		public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public override string ToString () { return string.Format("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		static Quaternion Axis (Vector3 axis, float degrees) {
			double half = degrees * Math.PI / 360.0;
			float s = (float)Math.Sin(half);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
		}

		// Unity's order: z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) {
			return Axis(Vector3.up, y) * Axis(Vector3.right, x) * Axis(Vector3.forward, z);
		}

		public static Quaternion Euler (Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

		public static Quaternion LookRotation (Vector3 forward) { return LookRotation(forward, Vector3.up); }

		public static Quaternion LookRotation (Vector3 forward, Vector3 upwards) {
			Vector3 f = forward.normalized;
			// A zero forward vector gives identity here without the "Look rotation viewing vector
			// is zero" message that Unity logs.
			if (f.sqrMagnitude < 1e-10f)
				return identity;
			Vector3 r = Vector3.Cross(upwards, f).normalized;
			if (r.sqrMagnitude < 1e-10f)
				r = Vector3.Cross(Vector3.forward, f).normalized;
			Vector3 u = Vector3.Cross(f, r);
			// Rotation matrix columns r, u, f to a quaternion.
			float trace = r.x + u.y + f.z;
			if (trace > 0f) {
				float s = (float)Math.Sqrt(trace + 1f) * 2f;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, 0.25f * s);
			}
			if (r.x > u.y && r.x > f.z) {
				float s = (float)Math.Sqrt(1f + r.x - u.y - f.z) * 2f;
				return new Quaternion(0.25f * s, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z) {
				float s = (float)Math.Sqrt(1f + u.y - r.x - f.z) * 2f;
				return new Quaternion((u.x + r.y) / s, 0.25f * s, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float t = (float)Math.Sqrt(1f + f.z - r.x - u.y) * 2f;
			return new Quaternion((f.x + r.z) / t, (f.y + u.z) / t, 0.25f * t, (r.y - u.x) / t);
		}

		public static Quaternion Inverse (Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp01(t);
			float cos = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (cos < 0f) {
				b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
				cos = -cos;
			}
			float wa = 1f - t, wb = t;
			if (cos < 0.9995f) {
				double angle = Math.Acos(cos), sin = Math.Sin(angle);
				wa = (float)(Math.Sin((1 - t) * angle) / sin);
				wb = (float)(Math.Sin(t * angle) / sin);
			}
			Quaternion q = new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2f * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}
	}

	public struct Matrix4x4 {
		float[] m;

		float[] Values { get { return m ?? new float[16]; } }

		public float this [int row, int column] {
			get { return Values[row * 4 + column]; }
			set { m = (float[])Values.Clone(); m[row * 4 + column] = value; }
		}

		public static Matrix4x4 Scale (Vector3 v) {
			Matrix4x4 s = new Matrix4x4();
			s[0, 0] = v.x;
			s[1, 1] = v.y;
			s[2, 2] = v.z;
			s[3, 3] = 1f;
			return s;
		}

		public static Matrix4x4 operator * (Matrix4x4 a, Matrix4x4 b) {
			Matrix4x4 p = new Matrix4x4();
			for (int r = 0; r < 4; r++)
				for (int c = 0; c < 4; c++) {
					float sum = 0f;
					for (int k = 0; k < 4; k++)
						sum += a[r, k] * b[k, c];
					p[r, c] = sum;
				}
			return p;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b) : this(r, g, b, 1f) {}
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color black { get { return new Color(0f, 0f, 0f); } }
		public static Color white { get { return new Color(1f, 1f, 1f); } }
		public static Color red { get { return new Color(1f, 0f, 0f); } }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x; this.y = y; this.width = width; this.height = height;
		}

		public override string ToString () { return string.Format("(x:{0:0.00}, y:{1:0.00}, width:{2:0.00}, height:{3:0.00})", x, y, width, height); }
	}

	public static class Mathf {
		public static float Abs (float f) { return Math.Abs(f); }
		public static float Max (float a, float b) { return Math.Max(a, b); }
		public static float Clamp01 (float f) { return f < 0f ? 0f : f > 1f ? 1f : f; }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static int RoundToInt (float f) { return (int)Math.Round(f); }
	}

	public static class Random {
		static readonly System.Random source = new System.Random();

		// The maximum is excluded.
		public static int Range (int min, int max) { return max <= min ? min : source.Next(min, max); }
		// The maximum is included.
		public static float Range (float min, float max) {
			return min + (float)(source.Next(int.MaxValue) / (double)(int.MaxValue - 1)) * (max - min);
		}
	}
}

// Part of the stand-in for the Unity engine (not the real engine): values and math.
using System;
using static System.FormattableString;

namespace UnityEngine;

public struct Vector2
{
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static readonly Vector2 zero = new(0, 0), one = new(1, 1), up = new(0, 1), right = new(1, 0);
}

public struct Vector3
{
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public Vector3(float x, float y) : this(x, y, 0) { }
	public static readonly Vector3 zero = new(0, 0, 0), one = new(1, 1, 1), forward = new(0, 0, 1),
		up = new(0, 1, 0), left = new(-1, 0, 0), right = new(1, 0, 0);
	public float this[int i] {
		get => i == 0 ? x : i == 1 ? y : z;
		set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; }
	}
	public float sqrMagnitude => x * x + y * y + z * z;
	public float magnitude => (float)Math.Sqrt(sqrMagnitude);
	public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator -(Vector3 a) => new(-a.x, -a.y, -a.z);
	public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
	public static Vector3 operator *(float f, Vector3 a) => a * f;
	public static Vector3 operator /(Vector3 a, float f) => new(a.x / f, a.y / f, a.z / f);
	public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 1e-10f;
	public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
	public override bool Equals(object o) => o is Vector3 v && x == v.x && y == v.y && z == v.z;
	public override int GetHashCode() => HashCode.Combine(x, y, z);
	public override string ToString() => Invariant($"({x:F1}, {y:F1}, {z:F1})");
	public static Vector3 Cross(Vector3 a, Vector3 b) => new(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
	public static Vector3 MoveTowards(Vector3 a, Vector3 b, float d)
	{
		Vector3 v = b - a;
		float m = v.magnitude;
		return m <= d || m == 0 ? b : a + v / m * d;
	}
	public static Vector3 SmoothDamp(Vector3 a, Vector3 b, ref Vector3 v, float t) =>
		new(Mathf.SmoothDamp(a.x, b.x, ref v.x, t), Mathf.SmoothDamp(a.y, b.y, ref v.y, t), Mathf.SmoothDamp(a.z, b.z, ref v.z, t));
}

public struct Quaternion
{
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static readonly Quaternion identity = new(0, 0, 0, 1);
	// Unity's order: about z, then about x, then about y.
	public static Quaternion Euler(float ex, float ey, float ez)
	{
		double a = ex * Math.PI / 360, b = ey * Math.PI / 360, c = ez * Math.PI / 360;
		return new Quaternion(0, (float)Math.Sin(b), 0, (float)Math.Cos(b)) * new Quaternion((float)Math.Sin(a), 0, 0, (float)Math.Cos(a))
			* new Quaternion(0, 0, (float)Math.Sin(c), (float)Math.Cos(c));
	}
	public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
	public static Quaternion Inverse(Quaternion q) => new(-q.x, -q.y, -q.z, q.w);
	public static Quaternion operator *(Quaternion a, Quaternion b) => new(
		a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
		a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
		a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
		a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	public static Vector3 operator *(Quaternion q, Vector3 v)
	{
		Vector3 u = new(q.x, q.y, q.z), t = 2 * Vector3.Cross(u, v);
		return v + q.w * t + Vector3.Cross(u, t);
	}
	public Vector3 eulerAngles {
		get {
			double m12 = 2 * (y * z - w * x), ax = Math.Asin(Math.Clamp(-m12, -1, 1));
			return Math.Abs(m12) < 0.99999
				? new Vector3(D(ax), D(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))), D(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))))
				: new Vector3(D(ax), D(Math.Atan2(2 * (w * y - x * z), 1 - 2 * (y * y + z * z))), 0);
		}
	}
	static float D(double r) { float d = (float)(r * 180 / Math.PI) % 360; return d < 0 ? d + 360 : d + 0f; }
}

public struct Matrix4x4
{
	public float m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23, m30, m31, m32, m33;
	float[] A() => new[] { m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23, m30, m31, m32, m33 };
	static Matrix4x4 M(float[] a) => new() {
		m00 = a[0], m01 = a[1], m02 = a[2], m03 = a[3], m10 = a[4], m11 = a[5], m12 = a[6], m13 = a[7],
		m20 = a[8], m21 = a[9], m22 = a[10], m23 = a[11], m30 = a[12], m31 = a[13], m32 = a[14], m33 = a[15] };
	public float this[int row, int col] => A()[row * 4 + col];
	public static readonly Matrix4x4 identity = new() { m00 = 1, m11 = 1, m22 = 1, m33 = 1 };
	public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
	{
		float[] p = a.A(), q = b.A(), r = new float[16];
		for (int i = 0; i < 64; i++) r[i / 16 * 4 + i % 4] += p[i / 16 * 4 + i / 4 % 4] * q[i / 4 % 4 * 4 + i % 4];
		return M(r);
	}
	public Vector3 MultiplyPoint3x4(Vector3 v) => MultiplyVector(v) + new Vector3(m03, m13, m23);
	public Vector3 MultiplyVector(Vector3 v) => new(m00 * v.x + m01 * v.y + m02 * v.z, m10 * v.x + m11 * v.y + m12 * v.z, m20 * v.x + m21 * v.y + m22 * v.z);
	public Vector3 MultiplyPoint(Vector3 v) => MultiplyPoint3x4(v) / (m30 * v.x + m31 * v.y + m32 * v.z + m33);
	public static Matrix4x4 TRS(Vector3 t, Quaternion q, Vector3 s)
	{
		Vector3 X = q * new Vector3(s.x, 0, 0), Y = q * new Vector3(0, s.y, 0), Z = q * new Vector3(0, 0, s.z);
		return new() { m00 = X.x, m10 = X.y, m20 = X.z, m01 = Y.x, m11 = Y.y, m21 = Y.z, m02 = Z.x, m12 = Z.y, m22 = Z.z, m03 = t.x, m13 = t.y, m23 = t.z, m33 = 1 };
	}
	// Gauss-Jordan elimination; a singular matrix gives zeros.
	public Matrix4x4 inverse {
		get {
			float[] a = A();
			double[,] m = new double[4, 8];
			for (int i = 0; i < 16; i++) m[i / 4, i % 4] = a[i];
			for (int r = 0; r < 4; r++) m[r, 4 + r] = 1;
			for (int c = 0; c < 4; c++) {
				int p = c;
				for (int r = c + 1; r < 4; r++) if (Math.Abs(m[r, c]) > Math.Abs(m[p, c])) p = r;
				if (Math.Abs(m[p, c]) < 1e-12) return new Matrix4x4();
				double d = m[p, c];
				for (int k = 0; k < 8; k++) (m[c, k], m[p, k]) = (m[p, k], m[c, k]);
				for (int k = 0; k < 8; k++) m[c, k] /= d;
				for (int r = 0; r < 4; r++) {
					double f = m[r, c];
					for (int k = 0; r != c && k < 8; k++) m[r, k] -= f * m[c, k];
				}
			}
			float[] o = new float[16];
			for (int i = 0; i < 16; i++) o[i] = (float)m[i / 4, 4 + i % 4];
			return M(o);
		}
	}
}

public static class Mathf
{
	public const float PI = (float)Math.PI, Infinity = float.PositiveInfinity, Deg2Rad = PI / 180;
	public static float Abs(float f) => Math.Abs(f);
	public static float Min(float a, float b) => Math.Min(a, b);
	public static float Max(float a, float b) => Math.Max(a, b);
	public static float Clamp(float v, float a, float b) => v < a ? a : v > b ? b : v;
	public static int Clamp(int v, int a, int b) => v < a ? a : v > b ? b : v;
	public static float Clamp01(float v) => Clamp(v, 0, 1);
	public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
	public static float MoveTowards(float a, float b, float d) => Math.Abs(b - a) <= d ? b : a + Math.Sign(b - a) * d;
	public static float Tan(float f) => (float)Math.Tan(f);
	public static int RoundToInt(float f) => (int)Math.Round(f);
	public static float SmoothDamp(float a, float b, ref float v, float t) => SmoothDamp(a, b, ref v, t, Infinity, Time.deltaTime);
	// A critically damped spring towards b that never overshoots it.
	public static float SmoothDamp(float a, float b, ref float v, float t, float max, float dt)
	{
		if (dt <= 0) return a;
		t = Math.Max(0.0001f, t);
		float w = 2 / t, k = w * dt, e = 1 / (1 + k + 0.48f * k * k + 0.235f * k * k * k);
		float d = Clamp(a - b, -max * t, max * t), s = (v + w * d) * dt, o = a - d + (d + s) * e;
		v = (v - w * s) * e;
		if (b - a > 0 == o > b) { o = b; v = 0; }
		return o;
	}
}

public static class Random
{
	/// <summary>
	/// This starts from a fixed seed of 1, so every run gives the same sequence, whereas Unity
	/// seeds its generator differently on each launch.
	/// </summary>
	static System.Random r = new(1);
	public static int seed { set => r = new System.Random(value); }
	public static int Range(int a, int b) => a < b ? r.Next(a, b) : a;
}

public struct Rect
{
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	public static Rect MinMaxRect(float a, float b, float c, float d) => new(a, b, c - a, d - b);
	public float xMax => x + width;
	public float yMax => y + height;
	public bool Contains(Vector2 p) => p.x >= x && p.x < xMax && p.y >= y && p.y < yMax;
}

public struct Color
{
	public float r, g, b, a;
	public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static readonly Color white = new(1, 1, 1), black = new(0, 0, 0), red = new(1, 0, 0), yellow = new(1, 0.92f, 0.016f);
}

public struct Ray
{
	public Vector3 origin, direction;
	public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
}

public struct RaycastHit
{
	public Vector3 point, normal;
	internal Collider col;
	public Collider collider => col;
	public Transform transform => col?.transform;
	public Rigidbody rigidbody => col?.attachedRigidbody;
}

public struct LayerMask
{
	int m;
	public static implicit operator int(LayerMask l) => l.m;
	public static implicit operator LayerMask(int i) => new() { m = i };
}

public struct Bounds
{
	public Vector3 center, extents;
	public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
	public Vector3 min => center - extents;
	public Vector3 max => center + extents;
	public bool Contains(Vector3 p) => Intersects(new Bounds(p, Vector3.zero));
	public bool Intersects(Bounds b) => min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
}

public enum KeyCode
{
	Escape = 27, N = 110
}
public enum RuntimePlatform { Android = 11 }
public enum TextAnchor { UpperLeft, MiddleCenter = 4 }
public enum FontStyle { Normal }
public enum CollisionFlags { None = 0 }
public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }

/// <summary>
/// The menu path is discarded here, whereas Unity keeps it and uses it to place the component in
/// the editor's Add Component menu.
/// </summary>
public class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }

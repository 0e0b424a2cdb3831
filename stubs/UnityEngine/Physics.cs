// Part of the stand-in for the Unity engine (not the real engine): colliders, casts, cameras.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Collider : Component
{
	public bool enabled = true, isTrigger;
	public virtual Bounds bounds => new(transform.position, Vector3.zero);
	public Rigidbody attachedRigidbody {
		get {
			for (Transform t = transform; t is not null; t = t.par) if (t.go.GetComponent<Rigidbody>() is Rigidbody r) return r;
			return null;
		}
	}
	internal bool Live => enabled && !dead && go.activeInHierarchy;
}

public class BoxCollider : Collider
{
	public Vector3 size = Vector3.one;
	// The world box around the turned and scaled local box.
	public override Bounds bounds {
		get {
			Matrix4x4 m = transform.localToWorldMatrix;
			Vector3 h = size * 0.5f, e = default;
			for (int i = 0; i < 3; i++) e[i] = Math.Abs(m[i, 0]) * h.x + Math.Abs(m[i, 1]) * h.y + Math.Abs(m[i, 2]) * h.z;
			return new Bounds(m.MultiplyPoint3x4(Vector3.zero), e * 2);
		}
	}
}

public class CharacterController : Collider
{
	public float radius = 0.5f;
	List<Collider> inside = new();
	public override Bounds bounds => new(transform.TransformPoint(Vector3.zero), new Vector3(radius * 2, Math.Max(2, radius * 2), radius * 2));
	internal override void Cloned() => inside = new();

	// Moves without blocking; entering a trigger box tells both sides.
	public CollisionFlags Move(Vector3 motion)
	{
		// This always returns CollisionFlags.None, whereas Unity reports which sides of the
		// controller were hit.
		transform.position += motion;
		Bounds b = bounds;
		inside.RemoveAll(x => !x.Live);
		foreach (Component c in Host.comps.ToArray()) {
			if (c is not Collider k || !k.isTrigger || !k.Live || k.transform.IsChildOf(transform)) continue;
			bool now = b.Intersects(k.bounds);
			if (now == inside.Exists(x => ReferenceEquals(x, k))) continue;
			if (!now) { inside.Cut(k); continue; }
			inside.Add(k);
			Host.Message(go, "OnTriggerEnter", k);
			Host.Message(k.go, "OnTriggerEnter", this);
		}
		return CollisionFlags.None;
	}
}

public class Rigidbody : Component
{
	/// <summary>
	/// This does nothing here, whereas Unity puts the body to sleep.
	/// </summary>
	public void Sleep() { }
	/// <summary>
	/// This shifts the position by a hundredth of the force, with no mass, velocity or torque,
	/// whereas Unity feeds the force into the physics simulation.
	/// </summary>
	public void AddForceAtPosition(Vector3 f, Vector3 p) => transform.position += f * 0.01f;
}

public static class Physics
{
	public const int DefaultRaycastLayers = -5;
	public static bool Raycast(Ray r, out RaycastHit hit, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) => Cast(r.origin, r.direction, 0, out hit, distance, layerMask);
	public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hit, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) =>
		Cast(origin, direction, radius, out hit, distance, layerMask);

	// The nearest box (grown by the radius) that the ray enters from outside.
	static bool Cast(Vector3 o, Vector3 dir, float rad, out RaycastHit hit, float max, int mask)
	{
		hit = default;
		Vector3 d = dir.normalized;
		foreach (Component c in Host.comps)
			if (c is Collider k && k.Live && ((1 << k.go.layer) & mask) != 0) {
				Bounds b = k.bounds;
				b.extents += new Vector3(rad, rad, rad);
				if (Enter(b, o, d, out float t, out Vector3 n) && t <= max) {
					max = t;
					hit = new RaycastHit { point = o + d * t - n * rad, normal = n, col = k };
				}
			}
		return hit.col is not null;
	}
	static bool Enter(Bounds b, Vector3 o, Vector3 d, out float t, out Vector3 n)
	{
		float lo = float.NegativeInfinity, hi = float.PositiveInfinity;
		int ax = -1;
		Vector3 mn = b.min, mx = b.max;
		t = 0;
		n = Vector3.zero;
		for (int i = 0; i < 3; i++) {
			if (Math.Abs(d[i]) < 1e-8f) {
				if (o[i] < mn[i] || o[i] > mx[i]) return false;
				continue;
			}
			float a = (mn[i] - o[i]) / d[i], c = (mx[i] - o[i]) / d[i];
			if (a > c) (a, c) = (c, a);
			if (a > lo) { lo = a; ax = i; }
			hi = Math.Min(hi, c);
		}
		if (ax < 0 || lo > hi || lo < 0) return false;
		t = lo;
		n[ax] = d[ax] > 0 ? -1 : 1;
		return true;
	}
}

// A plain perspective along the camera's own +z axis (its rotation is ignored); screen origin at the bottom left.
public class Camera : Behaviour
{
	public float fieldOfView = 60;
	public static Camera main => Host.comps.OfType<Camera>().FirstOrDefault(c => c.enabled && !c.dead && c.go.activeInHierarchy && c.go.tag == "MainCamera");
	float F => Screen.height / 2f / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
	public Vector3 WorldToScreenPoint(Vector3 p)
	{
		Vector3 d = p - transform.position;
		return new Vector3(Screen.width / 2f + d.x / d.z * F, Screen.height / 2f + d.y / d.z * F, d.z);
	}
	public Vector3 ScreenToWorldPoint(Vector3 s) => transform.position + new Vector3((s.x - Screen.width / 2f) * s.z / F, (s.y - Screen.height / 2f) * s.z / F, s.z);
	public Ray ScreenPointToRay(Vector3 s) => new(transform.position, new Vector3((s.x - Screen.width / 2f) / F, (s.y - Screen.height / 2f) / F, 1));
	// The screen box (top-left origin) of the box corners in front of the camera, and whether it overlaps the screen.
	internal bool Sees(Bounds b, out Rect r)
	{
		float x0 = float.MaxValue, y0 = float.MaxValue, x1 = float.MinValue, y1 = float.MinValue;
		Vector3 mn = b.min, mx = b.max;
		r = default;
		for (int i = 0; i < 8; i++) {
			Vector3 s = WorldToScreenPoint(new Vector3((i & 1) == 0 ? mn.x : mx.x, (i & 2) == 0 ? mn.y : mx.y, (i & 4) == 0 ? mn.z : mx.z));
			if (s.z < 0.3f || s.z > 1000) continue;
			x0 = Math.Min(x0, s.x); x1 = Math.Max(x1, s.x); y0 = Math.Min(y0, s.y); y1 = Math.Max(y1, s.y);
		}
		if (x0 > x1) return false;
		r = Rect.MinMaxRect(x0, Screen.height - y1, x1, Screen.height - y0);
		return x1 >= 0 && x0 <= Screen.width && y1 >= 0 && y0 <= Screen.height;
	}
}

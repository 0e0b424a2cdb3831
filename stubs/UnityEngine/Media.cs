// Part of the stand-in for the Unity engine (not the real engine): meshes, sound, animation.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Texture : Object { }

public class Texture2D : Texture
{
	internal Texture2D() { }
}

public class Material : Object { }

public class Mesh : Object
{
	public Vector3[] vertices = new Vector3[0], normals = new Vector3[0];
	public Vector2[] uv = new Vector2[0];
	List<int[]> subs = new() { new int[0] };
	public int[] triangles { get => subs.SelectMany(t => t).ToArray(); set => subs = new() { value }; }
	public int subMeshCount => subs.Count;
	public int[] GetTriangles(int i) => subs[i];
}

public class MeshFilter : Component
{
	public Mesh sharedMesh;
	public Mesh mesh { get => sharedMesh; set => sharedMesh = value; }
}

public class Renderer : Component
{
	public bool enabled = true;
	internal bool seen;
	Material[] mats = new Material[0];
	public Material[] sharedMaterials { get => mats; set => mats = value; }
	/// <summary>
	/// Reads and writes the first slot of the shared array. Unity's Renderer.material instead gives
	/// the renderer its own copy of the material.
	/// </summary>
	public Material material {
		get => mats.Length > 0 ? mats[0] : null;
		set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; }
	}
	public Material sharedMaterial => material;
	internal Bounds bounds => go.GetComponent<Collider>() is Collider c ? c.bounds : new Bounds(transform.position, Vector3.zero);
	internal override void Cloned() => seen = false;
}

public class MeshRenderer : Renderer { }

public class AudioClip : Object
{
	/// <summary>
	/// Every clip lasts one second in this stub; in Unity, length is the clip's real duration.
	/// </summary>
	public float length { get; } = 1;
}

// No sound: only whether it plays, on game time.
public class AudioSource : Behaviour
{
	public AudioClip clip;
	public bool loop;
	public float pitch = 1;
	bool on;
	double end, shotEnd = -1;
	public bool isPlaying => on && (loop || Time.clock < end) || Time.clock < shotEnd;
	public void Play()
	{
		on = clip is not null;
		end = Time.clock + (on ? clip.length : 0);
	}
	public void Stop() { on = false; shotEnd = -1; }
	/// <summary>
	/// Pause also clears one-shots and loses the position, as Stop does. Unity's Pause keeps the
	/// position for UnPause.
	/// </summary>
	public void Pause() => Stop();
	public void PlayOneShot(AudioClip c) { if (c is not null) shotEnd = Math.Max(shotEnd, Time.clock + c.length); }
	internal override void Cloned() => Stop();
}

// A clip is as long as its longest curve.
public class AnimationCurve
{
	internal float end;
	public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd) => new AnimationCurve { end = timeEnd };
}

public class AnimationClip : Object
{
	public float length { get; private set; }
	public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve) => length = Math.Max(length, curve.end);
}

public class AnimationState
{
	public string name;
	public float length, time, speed = 1;
	internal bool on;
	public float normalizedTime => length > 0 ? time / length : 0;
}

// Named states with a length, not looping, advanced by game time times their speed.
public class Animation : Behaviour
{
	List<AnimationState> states = new();
	public AnimationClip clip;
	public void AddClip(AnimationClip clip, string newName)
	{
		states.RemoveAll(s => s.name == newName);
		states.Add(new AnimationState { name = newName, length = clip.length });
		this.clip ??= new AnimationClip { nm = newName };
	}
	public AnimationState this[string name] => states.Find(s => s.name == name);
	public bool isPlaying => states.Exists(s => s.on);
	public bool IsPlaying(string name) => this[name]?.on == true;
	public bool Play() => clip is not null && Play(clip.nm);
	public bool Play(string name)
	{
		AnimationState p = this[name];
		if (p == null) return false;
		foreach (AnimationState s in states) s.on &= s == p;
		if (!p.on) { p.time = 0; p.on = true; }
		return true;
	}
	public void Stop()
	{
		foreach (AnimationState s in states) { s.on = false; s.time = 0; }
	}
	internal void Advance(float dt)
	{
		foreach (AnimationState s in states.Where(s => s.on))
			if ((s.time += dt * s.speed) >= s.length || s.time < 0) { s.on = false; s.time = 0; }
	}
	internal override void Cloned() => states = states.Select(s => new AnimationState { name = s.name, length = s.length, speed = s.speed }).ToList();
}

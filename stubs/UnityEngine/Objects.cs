// Part of the stand-in for the Unity engine (not the real engine): objects, components, transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine;

public class Object
{
	internal bool dead;
	internal string nm = "";
	public string name {
		get => this is Component c ? c.go.nm : nm;
		set { if (this is Component c) c.go.nm = value; else nm = value; }
	}
	public override string ToString() => name + " (" + GetType().FullName + ")";
	// Unity's null: a destroyed object equals null.
	public override bool Equals(object o) => o is Object x ? this == x : o is null && dead;
	public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);
	public static implicit operator bool(Object o) => o is not null && !o.dead;
	public static bool operator ==(Object a, Object b) => !a || !b ? !a && !b : ReferenceEquals(a, b);
	public static bool operator !=(Object a, Object b) => !(a == b);

	public static void Destroy(Object o)
	{
		if (o) Host.doomed.Add(o);
	}
	public static void DontDestroyOnLoad(Object o)
	{
		GameObject g = o as GameObject ?? (o as Component)?.go;
		// This stub marks the root of the object's tree, whereas Unity applies DontDestroyOnLoad
		// only to root objects and otherwise logs a warning and does nothing.
		if (g is not null) g.tr.root.go.keep = true;
	}
	public static Object Instantiate(Object o) => Clone(o, false, default, default);
	public static Object Instantiate(Object o, Vector3 p, Quaternion r) => Clone(o, true, p, r);
	public static Object FindObjectOfType(Type t) => Host.Live(t).FirstOrDefault();
	public static Object[] FindObjectsOfType(Type t) => Host.Live(t).ToArray();

	static readonly Dictionary<Type, FieldInfo[]> fields = new();

	// Copies the whole tree, then points every reference into the tree (also in arrays and lists) at the copies.
	static Object Clone(Object o, bool at, Vector3 p, Quaternion r)
	{
		GameObject src = o as GameObject ?? (o as Component)?.go;
		var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
		var gos = new List<GameObject>();
		Host.Tree(src, gos);
		foreach (GameObject g in gos) {
			map[g] = g.MemberwiseClone();
			foreach (Component c in g.comps) map[c] = c.MemberwiseClone();
		}
		foreach (object x in map.Values) Remap(x, map);
		var news = gos.Select(g => (GameObject)map[g]).ToList();
		Transform t = news[0].tr;
		t.par = null;
		t.go.nm = src.nm + "(Clone)";
		t.lp = at ? p : src.tr.position;
		t.lr = at ? r : src.tr.rotation;
		t.go.self |= src.prefab;
		foreach (GameObject g in news) {
			g.keep = g.prefab = false;
			Host.objs.Add(g);
			foreach (Component c in g.comps) {
				c.awoken = c.started = false;
				c.Cloned();
				Host.Register(c);
			}
		}
		foreach (GameObject g in news)
			foreach (Component c in g.comps.ToArray())
				if (!Host.building && !c.awoken && g.activeInHierarchy) Host.Wake(c);
		return (Object)map[o];
	}

	static void Remap(object obj, Dictionary<object, object> map)
	{
		Type t = obj.GetType();
		if (!fields.TryGetValue(t, out FieldInfo[] fs)) {
			var l = new List<FieldInfo>();
			for (Type x = t; x != null; x = x.BaseType)
				l.AddRange(x.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
			fields[t] = fs = l.ToArray();
		}
		object M(object v) => v is Object && map.TryGetValue(v, out object n) ? n : v;
		foreach (FieldInfo f in fs) {
			object v = f.GetValue(obj);
			if (v is Object) f.SetValue(obj, M(v));
			else if (v is Array a && a.Rank == 1) {
				Array b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++) b.SetValue(M(b.GetValue(i)), i);
				f.SetValue(obj, b);
			} else if (v is IList l && v.GetType().GetConstructor(Type.EmptyTypes) != null) {
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in l) n.Add(M(e));
				f.SetValue(obj, n);
			}
		}
	}
}

public sealed class GameObject : Object
{
	internal List<Component> comps = new();
	internal Transform tr;
	internal bool self = true, keep, prefab;
	public string tag = "Untagged";
	public int layer;

	public GameObject() : this("New Game Object") { }
	public GameObject(string name)
	{
		nm = name;
		tr = new Transform { go = this, awoken = true };
		comps.Add(tr);
		Host.objs.Add(this);
		Host.comps.Add(tr);
	}
	public Transform transform => tr;
	public bool activeSelf => self;
	public bool activeInHierarchy => self && (tr.par is null || tr.par.go.activeInHierarchy);
	public void SetActive(bool v)
	{
		bool was = activeInHierarchy;
		self = v;
		if (was != activeInHierarchy) Host.Toggle(this, v);
	}

	public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
	public Component AddComponent(string type) => AddComponent(Host.TypeNamed(type));
	public Component AddComponent(Type t)
	{
		Component c = (Component)Activator.CreateInstance(t, true);
		c.go = this;
		comps.Add(c);
		if (!prefab) {
			Host.Register(c);
			if (!Host.building && activeInHierarchy) Host.Wake(c);
		}
		return c;
	}
	public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
	public Component GetComponent(Type t) => comps.Find(t.IsInstanceOfType);
	public Component GetComponent(string type) => comps.Find(c => Host.Named(c.GetType(), type));
	public T[] GetComponentsInChildren<T>(bool all = false) where T : Component => GetComponentsInChildren(typeof(T), all).Cast<T>().ToArray();
	public Component[] GetComponentsInChildren(Type t, bool all = false)
	{
		var l = new List<Component>();
		if (all || activeInHierarchy) Collect(t, all, l);
		return l.ToArray();
	}
	void Collect(Type t, bool all, List<Component> l)
	{
		if (!all && !self) return;
		l.AddRange(comps.Where(t.IsInstanceOfType));
		foreach (Transform k in tr.kids) k.go.Collect(t, all, l);
	}
	public void SendMessage(string method, object value = null)
	{
		// With no receiver this stub only writes a plain log line, whereas Unity's SendMessage
		// reports an error by default.
		if (!Host.Message(this, method, value)) Debug.Log("SendMessage " + method + " has no receiver!");
	}
	public Renderer renderer => GetComponent<Renderer>();
	public Collider collider => GetComponent<Collider>();
	public Rigidbody rigidbody => GetComponent<Rigidbody>();
	public AudioSource audio => GetComponent<AudioSource>();
	public Animation animation => GetComponent<Animation>();

	static GameObject First(Func<GameObject, bool> f) => Host.objs.FirstOrDefault(g => !g.dead && g.activeInHierarchy && f(g));
	/// <summary>
	/// Only an exact match on the object's own name is found here, whereas Unity's GameObject.Find
	/// also accepts a slash-separated path.
	/// </summary>
	public static GameObject Find(string name) => First(g => g.nm == name);
}

public class Component : Object
{
	internal GameObject go;
	internal bool awoken, started, held;
	public GameObject gameObject => go;
	public Transform transform => go.tr;
	public string tag => go.tag;
	public bool CompareTag(string t) => go.tag == t;
	public T GetComponent<T>() where T : Component => go.GetComponent<T>();
	public Component GetComponent(Type t) => go.GetComponent(t);
	public Component GetComponent(string type) => go.GetComponent(type);
	public T[] GetComponentsInChildren<T>(bool all = false) where T : Component => go.GetComponentsInChildren<T>(all);
	public Component[] GetComponentsInChildren(Type t, bool all = false) => go.GetComponentsInChildren(t, all);
	public Renderer renderer => go.renderer;
	public Collider collider => go.collider;
	public Rigidbody rigidbody => go.rigidbody;
	public AudioSource audio => go.audio;
	public Animation animation => go.animation;
	internal virtual void Cloned() { }
}

public class Transform : Component
{
	internal Vector3 lp, ls = Vector3.one;
	internal Quaternion lr = Quaternion.identity;
	internal Transform par;
	internal List<Transform> kids = new();

	public Vector3 localPosition { get => lp; set => lp = value; }
	public Quaternion localRotation { get => lr; set => lr = value; }
	public Vector3 localScale { get => ls; set => ls = value; }
	public Vector3 position {
		get => par is null ? lp : par.localToWorldMatrix.MultiplyPoint3x4(lp);
		set => lp = par is null ? value : par.worldToLocalMatrix.MultiplyPoint3x4(value);
	}
	public Quaternion rotation {
		get => par is null ? lr : par.rotation * lr;
		set => lr = par is null ? value : Quaternion.Inverse(par.rotation) * value;
	}
	public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
	public Vector3 forward => rotation * Vector3.forward;
	// Keeps the world position and rotation, as Unity does.
	public Transform parent {
		get => par;
		set {
			if (ReferenceEquals(value, par)) return;
			Vector3 p = position;
			Quaternion r = rotation;
			par?.kids.Cut(this);
			par = value;
			value?.kids.Add(this);
			position = p;
			rotation = r;
		}
	}
	public Transform root => par is null ? this : par.root;
	public int childCount => kids.Count;
	public Transform GetChild(int i) => kids[i];
	/// <summary>
	/// Only direct children whose name matches exactly are searched, whereas Unity's Transform.Find
	/// also takes slash-separated paths to deeper descendants.
	/// </summary>
	public Transform Find(string name) => kids.Find(k => k.go.nm == name);
	internal bool IsChildOf(Transform p) => ReferenceEquals(this, p) || par is not null && par.IsChildOf(p);
	public Matrix4x4 localToWorldMatrix => (par is null ? Matrix4x4.identity : par.localToWorldMatrix) * Matrix4x4.TRS(lp, lr, ls);
	public Matrix4x4 worldToLocalMatrix => localToWorldMatrix.inverse;
	public Vector3 TransformPoint(Vector3 p) => localToWorldMatrix.MultiplyPoint3x4(p);
}

public class Behaviour : Component
{
	bool on = true;
	public bool enabled {
		get => on;
		// Setting the flag only stores it here, whereas Unity also calls OnEnable or OnDisable on
		// the behaviour.
		set => on = value;
	}
}

public class MonoBehaviour : Behaviour
{
	public static void print(object message) => Debug.Log(message);
	public Coroutine StartCoroutine(IEnumerator routine) => Host.Start(this, routine);
	public void StopAllCoroutines() { foreach (Coroutine c in Host.routines) if (ReferenceEquals(c.o, this)) c.done = true; }
	public void InvokeRepeating(string method, float time, float rate) => Host.invs.Add(new Host.Inv { o = this, m = method, at = Time.clock + time, rate = rate });
	public void CancelInvoke(string method) { foreach (Host.Inv i in Host.invs) if (ReferenceEquals(i.o, this) && i.m == method) i.gone = true; }
}

public class YieldInstruction { }
public class WaitForSeconds : YieldInstruction { internal float t; public WaitForSeconds(float seconds) { t = seconds; } }
public sealed class Coroutine : YieldInstruction
{
	internal MonoBehaviour o;
	internal Stack<IEnumerator> s = new();
	internal double wait;
	internal int frame;
	internal Coroutine on;
	internal bool done;
}

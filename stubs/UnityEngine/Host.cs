// Part of the stand-in for the Unity engine (not the real engine): the frame loop and static services.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Host
{
	public class Draw
	{
		public string Kind, Text;
		public Rect Rect;
	}
	internal class Inv { internal MonoBehaviour o; internal string m; internal double at; internal float rate; internal bool gone; }

	public static Dictionary<string, Action> Scenes = new();
	public static List<Draw> Draws = new();
	public static List<string> Log = new(), JavaCalls = new();
	public static IEnumerable<KeyValuePair<string, object>> Prefs => PlayerPrefs.d;

	internal static List<GameObject> objs = new(), protos = new();
	internal static List<Component> comps = new(), pending = new();
	internal static List<Coroutine> routines = new();
	internal static List<Inv> invs = new();
	internal static List<Object> doomed = new();
	internal static bool building;
	internal static string next;
	static int frame;
	const double Eps = 1e-6;
	static readonly Dictionary<(Type, string), MethodInfo> methods = new();

	static Host() => CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

	public static void Reset()
	{
		foreach (GameObject g in objs.Concat(protos)) Mark(g);
		objs.Clear(); protos.Clear(); comps.Clear(); pending.Clear(); routines.Clear(); invs.Clear(); doomed.Clear();
		building = false; next = null; frame = 0;
		Time.clock = 0; Time.timeScale = 1; Time.deltaTime = 0.02f;
		Input.down = Input.held = false; Input.keys.Clear();
		Input.mousePosition = Input.acceleration = Vector3.zero; Input.multiTouchEnabled = true;
		PlayerPrefs.d.Clear(); Resources.cache.Clear(); Draws = new(); Log.Clear(); JavaCalls.Clear();
		GUI.Begin(); Application.loadedLevelName = ""; Screen.sleepTimeout = SleepTimeout.SystemSetting; Random.seed = 1;
	}
	static void Mark(GameObject g)
	{
		g.dead = true;
		foreach (Component c in g.comps) c.dead = true;
		foreach (Transform k in g.tr.kids) Mark(k.go);
	}

	public static void LoadScene(string name)
	{
		if (!Scenes.TryGetValue(name, out Action build)) {
			Debug.Log("No scene " + name);
			return;
		}
		foreach (GameObject g in objs.ToArray()) if (g.tr.par is null && !g.keep) Kill(g);
		Compact();
		Application.loadedLevelName = name;
		building = true;
		try { build(); } catch (Exception e) { Fail(e); }
		building = false;
		Component[] p = pending.ToArray();
		pending.Clear();
		foreach (Component c in p) c.held = false;
		foreach (Component c in p) if (!c.awoken && !c.dead && !c.go.prefab && c.go.activeInHierarchy) Wake(c);
	}

	public static void Frame()
	{
		frame++;
		// Each frame here lasts exactly 0.02 seconds times timeScale, and FixedUpdate runs once
		// per frame unless timeScale is 0. Unity takes deltaTime from real frame time and may run
		// FixedUpdate zero or several times in a frame.
		Time.deltaTime = 0.02f * Time.timeScale;
		Time.clock += Time.deltaTime;
		for (int i = 0; i < comps.Count; i++)
			if (comps[i] is MonoBehaviour m && m.awoken && !m.started && Ready(m)) { m.started = true; Call(m, "Start"); }
		if (Time.timeScale != 0) Each("FixedUpdate");
		Each("Update");
		foreach (Coroutine c in routines.ToArray())
			if (c.done) continue;
			else if (c.o.dead || !c.o.go.activeInHierarchy) c.done = true;
			else if (c.frame < frame && Time.clock + Eps >= c.wait && (c.on == null || c.on.done)) Step(c);
		foreach (Inv i in invs.ToArray()) {
			if (i.gone || i.o.dead || Time.clock + Eps < i.at) continue;
			i.at += i.rate;
			if (!Call(i.o, i.m)) Debug.Log("Invoke: no method " + i.m);
		}
		foreach (Animation a in Alive<Animation>()) if (a.enabled) a.Advance(Time.deltaTime);
		var cams = Alive<Camera>().Where(k => k.enabled).ToList();
		foreach (Renderer r in comps.OfType<Renderer>().ToArray()) {
			bool v = r.enabled && !r.dead && r.go.activeInHierarchy && cams.Exists(k => k.Sees(r.bounds, out _));
			if (v != r.seen && !r.dead) { r.seen = v; Message(r.go, v ? "OnBecameVisible" : "OnBecameInvisible", null); }
		}
		Draws = new();
		foreach (GUIText t in Alive<GUIText>())
			if (t.enabled) {
				Vector3 p = t.transform.position;
				Draws.Add(new Draw { Kind = "text", Text = t.text, Rect = new Rect(p.x * Screen.width, (1 - p.y) * Screen.height, 0, 0) });
			}
		Each("OnGUI");
		while (doomed.Count > 0) {
			Object[] d = doomed.ToArray();
			doomed.Clear();
			foreach (Object o in d) Kill(o);
		}
		Compact();
		if (next != null) {
			string n = next;
			next = null;
			LoadScene(n);
		}
	}

	public static void Run(float seconds)
	{
		for (int i = Math.Max((int)Math.Round(seconds / 0.02), seconds > 0 ? 1 : 0); i > 0; i--) Frame();
	}
	public static void Tap(float x, float y) => Hold(x, y, 0);
	public static void Hold(float x, float y, float seconds)
	{
		Input.mousePosition = new Vector3(x, Screen.height - y);
		Input.down = Input.held = true;
		for (int i = Math.Max(1, (int)Math.Round(seconds / 0.02)); i > 0; i--) { Frame(); Input.down = false; }
		Input.held = false;
		Frame();
	}
	public static void Back()
	{
		Input.keys.Add(KeyCode.Escape);
		Frame();
		Input.keys.Clear();
		Frame();
	}
	public static void Tilt(float x) => Input.acceleration = new Vector3(x, 0, 0);

	public static List<KeyValuePair<GameObject, Rect>> Seen(Camera cam)
	{
		var l = new List<KeyValuePair<GameObject, Rect>>();
		foreach (GameObject g in objs)
			if (!g.dead && g.activeInHierarchy && g.comps.OfType<Collider>().FirstOrDefault(c => c.enabled) is Collider c && cam.Sees(c.bounds, out Rect r))
				l.Add(new(g, r));
		return l;
	}
	public static GameObject MakePrefab(GameObject go)
	{
		go.tr.par?.kids.Cut(go.tr);
		go.tr.par = null;
		var all = new List<GameObject>();
		Tree(go, all);
		foreach (GameObject g in all) {
			g.prefab = true;
			objs.Cut(g);
			foreach (Component c in g.comps) { comps.Cut(c); c.held = false; }
		}
		routines.RemoveAll(c => c.o.go.prefab);
		invs.RemoveAll(i => i.o.go.prefab);
		protos.Add(go);
		return go;
	}
	public static GameObject FindAny(string name) => objs.FirstOrDefault(g => !g.dead && g.nm == name);
	public static void Send(string objectName, string method, string arg)
	{
		GameObject g = GameObject.Find(objectName);
		if (g is null) Debug.Log("Send: no " + objectName);
		else g.SendMessage(method, arg);
	}

	// ---- used by the other classes of the stand-in ----
	static bool Ready(MonoBehaviour m) => !m.dead && m.enabled && m.go.activeInHierarchy;
	static void Each(string message)
	{
		foreach (Component c in comps.ToArray()) if (c is MonoBehaviour m && m.started && Ready(m)) { GUI.Begin(); Call(m, message); }
		GUI.Begin();
	}
	static T[] Alive<T>() => comps.Where(c => !c.dead && c.go.activeInHierarchy).OfType<T>().ToArray();
	internal static void Cut<T>(this List<T> l, T x) where T : class => l.RemoveAll(y => ReferenceEquals(x, y));
	internal static void Tree(GameObject g, List<GameObject> l)
	{
		l.Add(g);
		foreach (Transform k in g.tr.kids) Tree(k.go, l);
	}
	internal static IEnumerable<Object> Live(Type t) => (t == typeof(GameObject) ? objs.Cast<Object>() : comps)
		.Where(o => !o.dead && t.IsInstanceOfType(o) && (o as GameObject ?? ((Component)o).go).activeInHierarchy);
	internal static void Register(Component c)
	{
		comps.Add(c);
		c.held = building;
		if (building) pending.Add(c);
	}
	// Awake once.
	internal static void Wake(Component c)
	{
		if (c.held || c.dead || c.go.prefab) return;
		if (!c.awoken && (c.awoken = true) && c is MonoBehaviour a) Call(a, "Awake");
	}
	internal static void Toggle(GameObject g, bool on)
	{
		foreach (Component c in g.comps.ToArray())
			if (c.dead || g.prefab) continue;
			else if (on) Wake(c);
			else if (c is MonoBehaviour m) m.StopAllCoroutines();
		foreach (Transform k in g.tr.kids.ToArray()) if (k.go.self) Toggle(k.go, on);
	}
	internal static void Kill(Object o)
	{
		if (!o) return;
		if (o is GameObject g) {
			g.tr.par?.kids.Cut(g.tr);
			Drop(g);
		} else if (o is Component c && c is not Transform) {
			c.dead = true;
			c.go.comps.Cut(c);
		} else o.dead = o is not Transform;
	}
	static void Drop(GameObject g)
	{
		foreach (Component c in g.comps) c.dead = true;
		g.dead = true;
		foreach (Transform k in g.tr.kids.ToArray()) Drop(k.go);
	}
	static void Compact()
	{
		objs.RemoveAll(g => g.dead);
		comps.RemoveAll(c => c.dead);
		routines.RemoveAll(c => c.done || c.o.dead);
		invs.RemoveAll(i => i.gone || i.o.dead);
	}

	// Messages are found by name on any access level, cached per type.
	internal static MethodInfo Method(Type t, string n)
	{
		if (methods.TryGetValue((t, n), out MethodInfo mi)) return mi;
		for (Type x = t; mi == null && x != typeof(MonoBehaviour); x = x.BaseType)
			mi = x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
				.FirstOrDefault(m => m.Name == n && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition);
		return methods[(t, n)] = mi;
	}
	// An exception inside a message is logged and the frame goes on.
	internal static bool Call(MonoBehaviour m, string n, object a = null)
	{
		MethodInfo mi = Method(m.GetType(), n);
		if (mi == null) return false;
		ParameterInfo[] ps = mi.GetParameters();
		try {
			object r = mi.Invoke(m, ps.Length == 0 ? null : new[] { a ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) });
			if (r is IEnumerator e) m.StartCoroutine(e);
		} catch (TargetInvocationException e) {
			Fail(e.InnerException);
		} catch (Exception e) {
			Fail(e);
		}
		return true;
	}
	internal static bool Message(GameObject g, string n, object a)
	{
		bool found = false;
		if (!g.dead && g.activeInHierarchy)
			foreach (Component c in g.comps.ToArray()) if (c is MonoBehaviour m && !m.dead) found |= Call(m, n, a);
		return found;
	}
	internal static void Fail(Exception e) => Debug.Log(e.GetType().Name + ": " + e.Message);
	internal static void Print(string s)
	{
		Log.Add(s);
		Console.Out.WriteLine(s);
	}
	internal static Type TypeNamed(string n) => AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return Type.EmptyTypes; } })
		.FirstOrDefault(x => x.Name == n && typeof(Component).IsAssignableFrom(x));
	internal static bool Named(Type t, string n) => t != typeof(Component) && (t.Name == n || Named(t.BaseType, n));

	internal static Coroutine Start(MonoBehaviour m, IEnumerator e)
	{
		if (!m.go.activeInHierarchy) {
			Debug.Log("Coroutine not started: " + m.name + " is inactive");
			return null;
		}
		var c = new Coroutine { o = m };
		c.s.Push(e);
		routines.Add(c);
		Step(c);
		return c;
	}
	// Runs a coroutine to its next yield; a yielded IEnumerator runs nested in it.
	static void Step(Coroutine c)
	{
		while (!c.done) {
			IEnumerator e = c.s.Peek();
			bool more;
			try { more = e.MoveNext(); } catch (Exception x) { Fail(x); c.done = true; return; }
			if (c.done) return;
			if (!more) {
				c.s.Pop();
				c.done = c.s.Count == 0;
				continue;
			}
			if (e.Current is IEnumerator n) { c.s.Push(n); continue; }
			c.frame = frame;
			c.wait = e.Current is WaitForSeconds w ? Time.clock + w.t : 0;
			c.on = e.Current as Coroutine;
			return;
		}
	}
}

public static class Time
{
	internal static double clock;
	public static float time => (float)clock;
	public static float deltaTime { get; internal set; } = 0.02f;
	/// <summary>
	/// No smoothing is done here; Unity averages deltaTime over recent frames.
	/// </summary>
	public static float smoothDeltaTime => deltaTime;
	public static float timeScale { get; set; } = 1;
}

public static class Input
{
	internal static bool down, held;
	internal static readonly HashSet<KeyCode> keys = new();
	public static Vector3 mousePosition { get; internal set; }
	public static Vector3 acceleration { get; internal set; }
	public static bool multiTouchEnabled { get; set; } = true;
	public static bool GetMouseButtonDown(int b) => b == 0 && down;
	public static bool GetMouseButton(int b) => b == 0 && held;
	/// <summary>
	/// This is true for every frame the key stays in the set, not only the frame it was pressed as
	/// in Unity; Back removes it after one frame.
	/// </summary>
	public static bool GetKeyDown(KeyCode k) => keys.Contains(k);
}

public static class Screen
{
	/// <summary>
	/// Fixed at 960 by 640, where Unity reports the real screen.
	/// </summary>
	public static int width => 960;
	public static int height => 640;
	public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
}

public static class Application
{
	/// <summary>
	/// Always Android and never the editor, whatever the machine.
	/// </summary>
	public static RuntimePlatform platform => RuntimePlatform.Android;
	public static bool isEditor => false;
	public static string loadedLevelName { get; internal set; } = "";
	public static void LoadLevel(string name) => Host.next = name;
	/// <summary>
	/// Only logs the address; Unity opens it.
	/// </summary>
	public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
}

public static class Debug
{
	public static void Log(object message) => Host.Print(message == null ? "Null" : message.ToString());
}

public static class PlayerPrefs
{
	/// <summary>
	/// Prefs live only in memory, are cleared by Host.Reset and only ints can be stored, while
	/// Unity keeps them between runs.
	/// </summary>
	internal static readonly SortedDictionary<string, object> d = new(StringComparer.Ordinal);
	static T Get<T>(string key, T def) => d.TryGetValue(key, out object v) && v is T t ? t : def;
	public static int GetInt(string key) => Get(key, 0);
	public static void SetInt(string key, int value) => d[key] = value;
	public static bool HasKey(string key) => d.ContainsKey(key);
}

// Missing art and sound: a load gives a placeholder named by its path.
public static class Resources
{
	internal static readonly Dictionary<(string, Type), Object> cache = new();
	public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
	public static Object Load(string path, Type t)
	{
		if (!cache.TryGetValue((path, t), out Object o)) {
			// Unity returns null when nothing is at the path; here any path succeeds, and an
			// abstract type, Object or Texture is given a Texture2D.
			cache[(path, t)] = o = (Object)Activator.CreateInstance(t.IsAbstract || t == typeof(Object) || t == typeof(Texture) ? typeof(Texture2D) : t, true);
			o.nm = path;
		}
		return o;
	}
}

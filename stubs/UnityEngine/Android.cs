// Part of the stand-in for the Unity engine (not the real engine): Java calls, only recorded.
using System;
using System.Linq;

namespace UnityEngine;

public class AndroidJavaObject : IDisposable
{
	internal string cls;
	public AndroidJavaObject(string className, params object[] args) { cls = className; }
	public void Call(string method, params object[] args) => Line(method + "(" + string.Join(", ", args.Select(Text)) + ")");
	public T Call<T>(string method, params object[] args) { Call(method, args); return Answer<T>(); }
	public void CallStatic(string method, params object[] args) => Call(method, args);
	public T CallStatic<T>(string method, params object[] args) => Call<T>(method, args);
	public T GetStatic<T>(string field) { Line(field); return Answer<T>(); }
	public void Dispose() { }

	void Line(string call)
	{
		Host.JavaCalls.Add(cls + "." + call);
		Host.Print("[java] " + cls + "." + call);
	}
	static string Text(object o) => o switch {
		null => "null",
		AndroidJavaObject j => j.cls,
		IFormattable f => f.ToString(null, System.Globalization.CultureInfo.InvariantCulture),
		_ => o.ToString()
	};
	// default(T) for values and strings, a new object of the same class for Java objects.
	T Answer<T>() => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(cls) : default;
}

public class AndroidJavaClass : AndroidJavaObject
{
	public AndroidJavaClass(string className) : base(className) { }
}

// Part of the stand-in for the Unity engine (not the real engine): the GUI, recorded not rendered.
using System.Collections.Generic;

namespace UnityEngine;

public static class GUI
{
	public static bool enabled = true;
	public static Matrix4x4 matrix = Matrix4x4.identity;
	// Open groups: their origin in GUI space and their clip rect on screen.
	static readonly List<(float x, float y, Rect clip)> groups = new();

	internal static void Begin()
	{
		enabled = true;
		matrix = Matrix4x4.identity;
		groups.Clear();
	}
	static Rect Place(Rect r, out bool shown)
	{
		var (ox, oy, c) = groups.Count > 0 ? groups[^1] : (0, 0, default);
		Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x + ox, r.y + oy)), b = matrix.MultiplyPoint3x4(new Vector3(r.xMax + ox, r.yMax + oy));
		Rect s = Rect.MinMaxRect(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y), Mathf.Max(a.x, b.x), Mathf.Max(a.y, b.y));
		if (groups.Count > 0) s = Rect.MinMaxRect(Mathf.Max(s.x, c.x), Mathf.Max(s.y, c.y), Mathf.Min(s.xMax, c.xMax), Mathf.Min(s.yMax, c.yMax));
		shown = groups.Count == 0 || s.width > 0 && s.height > 0;
		return s;
	}
	static bool Put(string kind, string text, Rect r, bool pressed)
	{
		Rect s = Place(r, out bool shown);
		if (!shown) return false;
		Host.Draws.Add(new Host.Draw { Kind = kind, Text = text ?? "", Rect = s });
		Vector3 m = Input.mousePosition;
		return pressed && enabled && s.Contains(new Vector2(m.x, Screen.height - m.y));
	}
	static string Name(Texture t) => t is null ? "" : t.nm;

	public static void DrawTexture(Rect r, Texture t) => Put("image", Name(t), r, false);
	/// <summary>
	/// Here a click counts in the frame the mouse goes down inside the rect; Unity's button reports
	/// it when the mouse is released over it.
	/// </summary>
	public static bool Button(Rect r, string text) => Put("button", text, r, Input.GetMouseButtonDown(0));
	/// <summary>
	/// Every overload that takes a style ignores it, so font, colour and alignment never change
	/// what is recorded; Unity draws with the given style.
	/// </summary>
	public static bool Button(Rect r, string text, GUIStyle style) => Button(r, text);
	public static bool RepeatButton(Rect r, string text) => Put("button", text, r, Input.GetMouseButton(0));
	public static bool RepeatButton(Rect r, string text, GUIStyle style) => RepeatButton(r, text);
	public static void Label(Rect r, string text) => Put("label", text, r, false);
	public static void Label(Rect r, string text, GUIStyle style) => Label(r, text);
	public static void BeginGroup(Rect r)
	{
		var (ox, oy, _) = groups.Count > 0 ? groups[^1] : (0, 0, default);
		groups.Add((ox + r.x, oy + r.y, Place(r, out _)));
	}
	public static void BeginGroup(Rect r, string text) => BeginGroup(r);
	public static void EndGroup()
	{
		if (groups.Count > 0) groups.RemoveAt(groups.Count - 1);
	}
}

public class GUIStyleState
{
	public Color textColor = Color.black;
}

public class GUIStyle
{
	public int fontSize;
	public FontStyle fontStyle;
	public TextAnchor alignment;
	public GUIStyleState normal = new();
	public static GUIStyle none => new();
}

public class GUIText : Behaviour
{
	public string text = "";
}

public class TextMesh : Component
{
	public string text = "";
}

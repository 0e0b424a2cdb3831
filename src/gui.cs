/*
 * Immediate-mode drawing helpers for the virtual screen. Textures are looked up under Resources by
 * their IMAGE_TYPE name and cached. Image buttons draw their picture first and put an empty
 * GUI.Button over it. Contains_POS maps the live mouse into the same space, so a held button can
 * show its active image. setGUIScale must run in OnGUI before these calls for the rects to land
 * where given.
 */
using UnityEngine;
using System.Collections.Generic;

// The 960x640 GUI: every rect is in that space, GUI.matrix scales it to the screen.
public static class gui
{
	public static bool isBackKeyPressed;
	/// <summary>
	/// The cache is keyed by the enum. A missing resource is stored as null too, so TryGetValue
	/// finds it and it is never loaded again.
	/// </summary>
	static Dictionary<IMAGE_TYPE, Texture2D> images = new Dictionary<IMAGE_TYPE, Texture2D> ();

	static Texture2D Image (IMAGE_TYPE type)
	{
		Texture2D image;
		if (!images.TryGetValue (type, out image)) {
			image = Resources.Load<Texture2D> (type.ToString ());
			images [type] = image;
		}
		return image;
	}

	public static void setGUIScale ()
	{
		// A 1920x1280 screen gives a scale of 2 on both axes. A 1920x1080 screen gives 2 and
		// 1.6875, which stretches the GUI rather than letterboxing it.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 960f, Screen.height / 640f, 1f));
	}

	public static void DrawTexture (float x, float y, float w, float h, IMAGE_TYPE type)
	{
		GUI.DrawTexture (new Rect (x, y, w, h), Image (type));
	}

	public static bool Contains_POS (float x, float y, float w, float h)
	{
		Vector3 pointer = Input.mousePosition;
		// Mouse y counts up from the bottom and GUI y counts down from the top, so on a 1920x1080
		// screen a pointer at (960, 540) becomes (480, 320). The result is false whenever the left
		// button is up.
		return Input.GetMouseButton (0) && new Rect (x, y, w, h).Contains (new Vector2 (pointer.x * 960f / Screen.width, 640f - pointer.y * 640f / Screen.height));
	}

	// isSelected shows the active image even when not pressed; a null style draws no text background.
	public static bool Button (float x, float y, float w, float h, IMAGE_TYPE normal, IMAGE_TYPE active, bool isSelected)
	{
		return Button (x, y, w, h, normal, active, isSelected, null, "");
	}

	public static bool Button (float x, float y, float w, float h, IMAGE_TYPE normal, IMAGE_TYPE active, bool isSelected, GUIStyle style, string text)
	{
		Rect rect = new Rect (x, y, w, h);
		GUI.DrawTexture (rect, Image (isSelected || Contains_POS (x, y, w, h) ? active : normal));
		// The image is drawn before the button, so the GUIStyle.none button sits on top and takes
		// the click.
		return GUI.Button (rect, text, style ?? GUIStyle.none);
	}

	public static bool Button (float x, float y, float w, float h, string text, GUIStyle style)
	{
		return GUI.Button (new Rect (x, y, w, h), text, style);
	}

	public static bool RepeatButton (float x, float y, float w, float h, IMAGE_TYPE normal, IMAGE_TYPE active, string text)
	{
		Rect rect = new Rect (x, y, w, h);
		GUI.DrawTexture (rect, Image (Contains_POS (x, y, w, h) ? active : normal));
		// RepeatButton reports true on every frame the press lasts, not only on release.
		return GUI.RepeatButton (rect, text, GUIStyle.none);
	}

	public static void Label (float x, float y, float w, float h, string text)
	{
		GUI.Label (new Rect (x, y, w, h), text);
	}

	public static void Label (float x, float y, float w, float h, string text, int fontSize)
	{
		Label (x, y, w, h, text, fontSize, Color.white);
	}

	public static void Label (float x, float y, float w, float h, string text, int fontSize, Color color)
	{
		Label (x, y, w, h, text, fontSize, color, TextAnchor.UpperLeft);
	}

	public static void Label (float x, float y, float w, float h, string text, int fontSize, Color color, TextAnchor alignment)
	{
		Label (x, y, w, h, text, fontSize, (int)FontStyle.Normal, color, alignment);
	}

	public static void Label (float x, float y, float w, float h, string text, int fontSize, int fontStyle, Color color, TextAnchor alignment)
	{
		GUIStyle style = new GUIStyle ();
		style.fontSize = fontSize;
		style.fontStyle = (FontStyle)fontStyle;
		style.normal.textColor = color;
		style.alignment = alignment;
		GUI.Label (new Rect (x, y, w, h), text, style);
	}

	public static void BeginGroup (float x, float y, float w, float h)
	{
		GUI.BeginGroup (new Rect (x, y, w, h));
	}

	public static void BeginGroup (float x, float y, float w, float h, string text)
	{
		GUI.BeginGroup (new Rect (x, y, w, h), text);
	}

	public static void EndGroup ()
	{
		GUI.EndGroup ();
	}
}

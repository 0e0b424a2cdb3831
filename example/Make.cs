using UnityEngine;

// Small helpers the scene builders share: an object at a place, a box on it, clips of a length on an Animation.
public static class Make
{
	/// <summary>
	/// The position is set after the parent, so it is a world position whether or not a parent is
	/// given.
	/// </summary>
	public static GameObject Obj (string name, Vector3 position, Transform parent = null)
	{
		GameObject go = new GameObject (name);
		if (parent != null) {
			go.transform.parent = parent;
		}
		go.transform.position = position;
		return go;
	}

	public static BoxCollider Box (GameObject go, Vector3 size, bool isTrigger, string tag = null)
	{
		BoxCollider box = go.AddComponent<BoxCollider> ();
		box.size = size;
		box.isTrigger = isTrigger;
		if (tag != null) {
			go.tag = tag;
		}
		return box;
	}

	/// <summary>
	/// An existing Animation on the object is reused. Each name adds one clip of the given length.
	/// </summary>
	public static Animation Clips (GameObject go, float length, params string[] names)
	{
		Animation animation = go.GetComponent<Animation> ();
		if (animation == null) {
			animation = go.AddComponent<Animation> ();
		}
		foreach (string name in names) {
			AnimationClip clip = new AnimationClip ();
			// The curve holds m_Enabled at 1 from 0 to length, so the clip changes nothing visible
			// and only gives the clip its duration.
			clip.SetCurve ("", typeof(Animation), "m_Enabled", AnimationCurve.Linear (0f, 1f, length, 1f));
			animation.AddClip (clip, name);
		}
		return animation;
	}
}

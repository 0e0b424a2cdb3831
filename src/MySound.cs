/*
 * Plays clips named by SOUND_CLIP on an AudioSource of a given object, adding one if missing;
 * clips load from Resources by the enum's name and are cached in a static dictionary. The
 * component persists across loads and can pause all playing sources.
 */
using UnityEngine;
using System.Collections.Generic;

public class MySound : MonoBehaviour
{
	private static MySound _instance= null;
	public static MySound SharedInstance{
		get{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(MySound)) as MySound;
			}
			return _instance;
		}
	}

	static Dictionary<SOUND_CLIP, AudioClip> clips = new Dictionary<SOUND_CLIP, AudioClip> ();

	void Awake ()
	{
		DontDestroyOnLoad (gameObject);
	}

	static AudioClip Clip (SOUND_CLIP clip)
	{
		AudioClip audioClip;
		if (!clips.TryGetValue (clip, out audioClip)) {
			audioClip = Resources.Load<AudioClip> (clip.ToString ());
			// A clip that fails to load is cached as null too, so it isn't looked up again.
			clips [clip] = audioClip;
		}
		return audioClip;
	}

	static AudioSource Source (Transform target)
	{
		AudioSource source = target.audio;
		if (source == null) {
			source = target.gameObject.AddComponent<AudioSource> ();
		}
		return source;
	}

	public static void playSound (SOUND_CLIP clip, Transform target, bool loop = false)
	{
		AudioSource source = Source (target);
		source.clip = Clip (clip);
		source.loop = loop;
		source.Play ();
	}

	public static void StopSound (SOUND_CLIP clip, Transform target)
	{
		AudioSource source = Source (target);
		// Only stops the source if this clip is its set clip; a one-shot never sets it.
		if (source.clip == Clip (clip)) {
			source.Stop ();
		}
	}

	public static void playSoundOneShot (SOUND_CLIP clip, Transform target)
	{
		Source (target).PlayOneShot (Clip (clip));
	}

	public void PauseSound ()
	{
		foreach (AudioSource source in FindObjectsOfType (typeof(AudioSource))) {
			if (source.isPlaying) {
				source.Pause ();
			}
		}
	}
}

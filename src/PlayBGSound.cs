/*
 * Persists across loads and, on Start, loops the BG clip on its own object's AudioSource through
 * MySound.
 */
using UnityEngine;

public class PlayBGSound : MonoBehaviour
{
	private static PlayBGSound _instance= null;
	public static PlayBGSound SharedInstance{
		get{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(PlayBGSound)) as PlayBGSound;
			}
			return _instance;
		}
	}

	public Transform myBGSound;

	void Awake ()
	{
		DontDestroyOnLoad (gameObject);
		myBGSound = transform;
	}

	void Start ()
	{
		MySound.playSound (SOUND_CLIP.BG, myBGSound, true);
	}
}

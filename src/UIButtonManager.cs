/*
 * Keeps one object alive across scene loads that holds the UI camera and the menu boards;
 * SharedInstance finds it on first use by searching the scene.
 */
using UnityEngine;

public class UIButtonManager : MonoBehaviour
{
	private static UIButtonManager _instance= null;
	public static UIButtonManager SharedInstance{
		get{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(UIButtonManager)) as UIButtonManager;
			}
			return _instance;
		}
	}

	public Camera UICamera;
	public GameObject[] currentBoard;

	void Awake ()
	{
		DontDestroyOnLoad (gameObject);
	}
}

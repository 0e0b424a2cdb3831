using UnityEngine;

// The locked door to Salman's right: he can't walk right while he stands in it; GameManager opens it with the key.
public class KeyLock2 : MonoBehaviour
{
	private static KeyLock2 _instance= null;
	public static KeyLock2 SharedInstance{
		get{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(KeyLock2)) as KeyLock2;
			}
			return _instance;
		}
	}

	void Update ()
	{
		// Recomputed every frame, so the flag is true only while Salman stands inside this door's
		// collider bounds.
		InGameController.SharedInstance.isDoorKeyLock2 = collider.bounds.Contains (Salman.SharedInstance.transform.position);
	}
}

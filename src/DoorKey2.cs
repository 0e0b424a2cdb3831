/*
 * While its key lies uncollected, reports each frame whether Salman stands in its box; once
 * collected, raises the key GUI flag and deactivates itself, which ends its Update.
 */
using UnityEngine;

public class DoorKey2 : MonoBehaviour
{
	private static DoorKey2 _instance= null;
	public static DoorKey2 SharedInstance{
		get{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(DoorKey2)) as DoorKey2;
			}
			return _instance;
		}
	}

	public bool isKeyCollected;

	void Update ()
	{
		if (isKeyCollected) {
			InGameController.SharedInstance.isGUiKeyShowing = true;
			gameObject.SetActive (false);
		} else {
			InGameController.SharedInstance.isDoorKey2 = collider.bounds.Contains (Salman.SharedInstance.transform.position);
		}
	}
}

/*
 * While its key lies uncollected, reports each frame whether Salman stands in its box; once
 * collected, raises the key GUI flag and deactivates itself, which ends its Update.
 */
using UnityEngine;

public class DoorKey1 : MonoBehaviour
{
	private static DoorKey1 _instance= null;
	public static DoorKey1 SharedInstance{
		get{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(DoorKey1)) as DoorKey1;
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
			InGameController.SharedInstance.isDoorKey1 = collider.bounds.Contains (Salman.SharedInstance.transform.position);
		}
	}
}

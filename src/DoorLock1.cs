using UnityEngine;

// The locked door to Salman's left, with its letter pad: while it is active (locked) and he stands in it,
// he can't walk left and the action shows the password note.
public class DoorLock1 : MonoBehaviour
{
	private static DoorLock1 _instance= null;
	public static DoorLock1 SharedInstance{
		get{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(DoorLock1)) as DoorLock1;
			}
			return _instance;
		}
	}

	void Update ()
	{
		// One containment test drives both the letter-pad prompt and the block on moving left.
		bool isInside = collider.bounds.Contains (Salman.SharedInstance.transform.position);
		InGameController.SharedInstance.isLetterPad = isInside;
		InGameController.SharedInstance.isDoorKeyLock1 = isInside;
	}
}

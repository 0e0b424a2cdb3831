using UnityEngine;

// The computer: once its password is known, the action switches the security cameras off.
public class HackingCamera : MonoBehaviour
{
	private static HackingCamera _instance= null;
	public static HackingCamera SharedInstance{
		get{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(HackingCamera)) as HackingCamera;
			}
			return _instance;
		}
	}

	public GameObject[] securityCameras;

	public void setCameraOff ()
	{
		foreach (GameObject securityCamera in securityCameras) {
			securityCamera.SetActive (false);
		}
	}

	void Update ()
	{
		// Written every frame, so the flag is true only while Salman's position lies inside this
		// object's collider bounds.
		InGameController.SharedInstance.isComputerPassword = collider.bounds.Contains (Salman.SharedInstance.transform.position);
	}
}

/*
 * Slides the UI camera held by UIButtonManager between a menu position and a screen position.
 * setCurrentStateTo picks the target, and Update moves the camera toward it at moveSpeed units per
 * second.
 */
using UnityEngine;

public class UICameraController : MonoBehaviour
{
	private static UICameraController _instance= null;
	public static UICameraController SharedInstance{
		get{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(UICameraController)) as UICameraController;
			}
			return _instance;
		}
	}

	public GameObject myBackGround;
	public Vector3 menuView;
	public Vector3 screenView;
	public float moveSpeed = 60f;
	Vector3 targetView;

	void Awake ()
	{
		DontDestroyOnLoad (gameObject);
		// Until a state is set, the camera heads for the menu view.
		targetView = menuView;
	}

	// The UI camera's local position: the menu view or the screen view.
	public void setCurrentStateTo (UICAMERA_STATES state)
	{
		switch (state) {
		case UICAMERA_STATES.MAINMENU_TO_SCREEN:
			targetView = screenView;
			break;
		case UICAMERA_STATES.SCREEN_TO_MAINMENU:
			targetView = menuView;
			break;
		case UICAMERA_STATES.SHOW_SCREEN:
			targetView = screenView;
			// SHOW_SCREEN jumps there at once instead of sliding.
			UIButtonManager.SharedInstance.UICamera.transform.localPosition = screenView;
			break;
		}
	}

	void Update ()
	{
		Transform cameraTransform = UIButtonManager.SharedInstance.UICamera.transform;
		// MoveTowards never overshoots. At 60 units per second and 1/60 s per frame, each step is
		// at most 1 unit.
		cameraTransform.localPosition = Vector3.MoveTowards (cameraTransform.localPosition, targetView, moveSpeed * Time.deltaTime);
	}
}

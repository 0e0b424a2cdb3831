using UnityEngine;

// The password note (GameManager.showLetterPadPopup) and the 3rd level's computer letter pad.
public class LetterPopup : MonoBehaviour
{
	private static LetterPopup _instance= null;
	public static LetterPopup SharedInstance{
		get{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(LetterPopup)) as LetterPopup;
			}
			return _instance;
		}
	}

	public bool isPopupShow;
	public bool isComputerpopup;

	void Update ()
	{
		// Same per-frame bounds check as the other level objects; true only while Salman is
		// inside.
		InGameController.SharedInstance.isLetterPad3rdLevel = collider.bounds.Contains (Salman.SharedInstance.transform.position);
		// Update runs before OnGUI: the tap that opened the note can't close it.
		if (isPopupShow && Input.GetMouseButtonDown (0)) {
			isPopupShow = false;
			InGameController.SharedInstance.showLetterPadPopup = false;
			// Closing the computer's note is what grants password access, and it does so only once
			// per opening.
			if (isComputerpopup) {
				isComputerpopup = false;
				InGameController.SharedInstance.isComputerPasswordAccessGranted = true;
			}
		}
	}

	void OnGUI ()
	{
		if (isPopupShow) {
			gui.setGUIScale ();
			GameManager.SharedInstance.showLetterPadPopup ();
		}
	}
}

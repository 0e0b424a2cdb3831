/*
 * Records the back key each frame and runs GameManager's current state method as this object's
 * OnGUI.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour
{
	void Update ()
	{
		gui.isBackKeyPressed = Input.GetKeyDown (KeyCode.Escape);
	}

	void OnGUI ()
	{
		if (GameManager.SharedInstance._currentState != null) {
			GameManager.SharedInstance._currentState ();
		}
	}
}

using UnityEngine;

public class GUIManager : MonoBehaviour
{
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			gui.isBackKeyPressed = true;
		}
	}

	void OnGUI ()
	{
		if (GameManager.SharedInstance._currentState != null) {
			GameManager.SharedInstance._currentState ();
		}
	}
}

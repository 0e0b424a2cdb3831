/*
 * Holds the level result and popup flags and persists across loads. A tap hides the objective
 * board; OnGUI draws the robbery's result screen once isLevelClear or isLevelFailed is set, and
 * resetValue clears every flag.
 */
using UnityEngine;

public class PopUpManager : MonoBehaviour
{
	private static PopUpManager _instance= null;
	public static PopUpManager SharedInstance{
		get{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(PopUpManager)) as PopUpManager;
			}
			return _instance;
		}
	}

	public bool isLevelClearBike;
	public bool isLevelFailedBike;
	public bool isGamePopUp;
	public bool isLevelClear;
	public bool isLevelFailed;

	void Awake ()
	{
		DontDestroyOnLoad (gameObject);
	}

	// The robbery objective board closes on a tap.
	void Update ()
	{
		if (isGamePopUp && Input.GetMouseButtonDown (0)) {
			hideGamePopUp ();
		}
	}

	void hideGamePopUp ()
	{
		isGamePopUp = false;
		// The board is only deactivated; LeanTweenManager.setCurrentTween shows it again.
		LeanTweenManager.SharedInstance.boards [(int)LEANTWEEN_STATES.GAME_POPUP].gameObject.SetActive (false);
	}

	// The robbery's result over the level; its Menu button does what the pause menu's does.
	void OnGUI ()
	{
		if (!isLevelClear && !isLevelFailed) {
			return;
		}
		gui.setGUIScale ();
		// Turned on in case GUI.enabled was left false, so the Menu button can be pressed.
		GUI.enabled = true;
		gui.DrawTexture (0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_FADE);
		gui.Label (0f, 200f, 960f, 100f, isLevelClear ? "Level Cleared" : "Level Failed", 40, 2, Color.white, TextAnchor.MiddleCenter);
		if (gui.Button (345f, 398f, 271f, 62, IMAGE_TYPE.BTN_MENU_NORMAL, IMAGE_TYPE.BTN_MENU_ACTIVE, false)) {
			GameManager.SharedInstance.goToMenu ();
		}
	}

	public void resetValue ()
	{
		isLevelClearBike = false;
		isLevelFailedBike = false;
		// Only closes the board when it is open, as hiding also goes through LeanTweenManager.
		if (isGamePopUp) {
			hideGamePopUp ();
		}
		isLevelClear = false;
		isLevelFailed = false;
	}
}

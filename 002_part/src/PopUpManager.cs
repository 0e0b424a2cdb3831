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
			isGamePopUp = false;
			LeanTweenManager.SharedInstance.boards [(int)LEANTWEEN_STATES.GAME_POPUP].gameObject.SetActive (false);
		}
	}

	public void resetValue ()
	{
		isLevelClearBike = false;
		isLevelFailedBike = false;
		isGamePopUp = false;
		isLevelClear = false;
		isLevelFailed = false;
	}
}

/*
 * The clock ticks once a second through InvokeRepeating, noise rises as Salman walks and falls
 * while he idles, and robbed tables fill the money bar; the clock running out or a third red alarm
 * fails the level.
 */
using UnityEngine;

// The robbery level: its clock, money, noise and alarms, and the flags the level objects and GameManager share.
public class InGameController : MonoBehaviour
{
	private static InGameController _instance= null;
	public static InGameController SharedInstance{
		get{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(InGameController)) as InGameController;
			}
			return _instance;
		}
	}

	public int levelTime = 180;
	public int[] tableMoney;
	public float startTime = 2f;
	public float noiseFallSpeed = 20f;

	public int currentLevelNo;
	public int minutes, seconds;
	public string timeText = "00:00";
	public int moneyEarned;
	public float moneyfillupbarsize;
	public float noiseValue;
	public int redAlarmCount;

	public POPUPTYPE currentPopup = POPUPTYPE.NONE;
	public bool isShowHelpPopup;
	public bool robPopupShow;
	public bool avoidCameraPopup;
	public bool goInsidePopup;

	public bool isRobProgressBarShow;
	public bool pressBtnOnce;
	public bool actionforUpordownPressed;
	public bool isLazer;
	public bool backgroundGamePaused;
	public bool isObjectiveCameraPanning;
	public bool isSearching;
	public bool isSearchingKeyGot;
	public bool isGUiKeyShowing;
	public bool showLetterPadPopup;

	public bool isDoorKey1;
	public bool isDoorKey2;
	public bool isDoorKeyLock1;
	public bool isDoorKeyLock2;
	public bool isButtonSwitch;
	public bool isComputerPassword;
	public bool isComputerPasswordAccessGranted;
	public bool isLetterPad;
	public bool isLetterPad3rdLevel;
	public bool insideLocker;

	private int totalMoney;

	void Start ()
	{
		// Any scene but Level3 counts as level 2.
		currentLevelNo = Application.loadedLevelName == "Level3" ? 3 : 2;
		foreach (int money in tableMoney) {
			totalMoney += money;
		}
		// 180 seconds gives 3 minutes 0 seconds, shown as 03:00.
		minutes = levelTime / 60;
		seconds = levelTime % 60;
		timeText = minutes.ToString ("00") + ":" + seconds.ToString ("00");
		InvokeRepeating ("updateTime", 1f, 1f);
	}

	void updateTime ()
	{
		// not while the tutorial overlay (a pause) or the objective board is up
		if (GameManager.SharedInstance.isGamePause || PopUpManager.SharedInstance.isGamePopUp) {
			return;
		}
		// From 03:00 this gives 179, shown as 02:59.
		int timeLeft = minutes * 60 + seconds - 1;
		minutes = timeLeft / 60;
		seconds = timeLeft % 60;
		timeText = minutes.ToString ("00") + ":" + seconds.ToString ("00");
		// The count passes 30 only once, so the warning starts once.
		if (timeLeft == 30) {
			GameManager.SharedInstance.startBlinking ();
		}
		if (timeLeft == 0) {
			levelFailed ();
		}
	}

	void Update ()
	{
		if (Salman.SharedInstance.currentState == SALMAN_STATES.STANDINGIDLE) {
			// With noiseFallSpeed 20, a full 149 drains in about 7.5 seconds of standing; it never
			// goes below 0.
			noiseValue = Mathf.Max (0f, noiseValue - noiseFallSpeed * Time.deltaTime);
		}
		// Reaching 149 resets the noise and counts one red alarm; the third fails the level.
		if (noiseValue >= 149f) {
			noiseValue = 0f;
			redAlarmCount++;
			if (redAlarmCount == 3) {
				levelFailed ();
			}
		}
		// The rob help shows the first time he stands at any table; robPopupShow is never cleared
		// here, so it shows once per level.
		if (!robPopupShow && Salman.SharedInstance.currentTableNo != -1) {
			robPopupShow = true;
			currentPopup = POPUPTYPE.ROB_POPUP;
			isShowHelpPopup = true;
		}
	}

	public void addMoney (int money)
	{
		moneyEarned += money;
		// Bar width out of 151: on level 2 the six tables hold 200, 300, 400, 500, 200 and 300,
		// 1900 in all, so 200 earned gives about 15.9.
		moneyfillupbarsize = 151f * moneyEarned / totalMoney;
	}

	public void checkAfterCompletion ()
	{
		foreach (bool isRobbed in Salman.SharedInstance.TablesMoneyEarnedOrNot) {
			if (!isRobbed) {
				return;
			}
		}
		// A KeyLock2 that is gone or inactive doesn't hold the clear back, as FindObjectOfType
		// skips inactive objects.
		if (KeyLock2.SharedInstance && KeyLock2.SharedInstance.gameObject.activeSelf) {
			return;
		}
		CancelInvoke ("updateTime");
		GameManager.SharedInstance.isGamePause = true;
		PopUpManager.SharedInstance.isLevelClear = true;
	}

	void levelFailed ()
	{
		CancelInvoke ("updateTime");
		GameManager.SharedInstance.isGamePause = true;
		PopUpManager.SharedInstance.isLevelFailed = true;
	}
}

/*
 * A persistent singleton behaviour that drives the game's screen flow. It registers one handler
 * per GAME_STATE with GameStates, runs a timed intro that ends on the main menu, and handles the
 * robbery level's HUD and touch controls, the pause menu and the loading screen. Every scene
 * change goes through LoadInGame, which only records the target and switches to LOADING; Update
 * then advances a progress value, sceneDownload loads the scene once, and when it is loaded the
 * state held in currentState is restored. Menu taps are raycast from the UI camera and dispatched
 * by collider tag in GetCurrentUIButton, while shared flags such as isGamePause and
 * isCutScenePlaying gate input on every path.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager : MonoBehaviour
{
		/// <summary>
		/// Signature every state handler must match; RegisterGameStates wraps each handler method
		/// in this delegate.
		/// </summary>
		public delegate void CurrentState ();

		/// <summary>
		/// State to switch to once a pending scene load finishes, because sceneDownload passes it
		/// to GameStates. It is not the live state, which GameStates.currentState holds. Level
		/// taps, playCutScene and goToMenu set it.
		/// </summary>
		public GAME_STATE currentState;
		public CurrentState _currentState;
		public Transform myTransform;
		/// <summary>
		/// Shared pause flag: ButtonClick ignores input while it is true, and the in-game handlers
		/// disable GUI controls. The intro, Loading, the pause menu and the robbery tutorial
		/// overlay set it.
		/// </summary>
		public bool isGamePause = false;
		public bool isSoundPause = false;
		public bool isResult;
		public int loadLevelNum;
		/// <summary>
		/// Start overwrites any Inspector values of both bounds with 21.28 and -6.25.
		/// </summary>
		public float rightBounds;
		public float leftBounds;
		public int totalGameCoins;
		public int levelUnlock;
		public int noOfStars;
		/// <summary>
		/// Filled with nine tips in Start; Loading shows the entry chosen by loadRanMass.
		/// </summary>
		public string[] loadingMassage;
		public GameObject[] starEffect;	
		public bool isBlinking=false;
		/// <summary>
		/// Backing field for SharedInstance. It is separate from current, which Awake uses to
		/// detect duplicate instances.
		/// </summary>
		static GameManager _instance;
		public static GameManager current = null;
		
		private string currentLevelName = string.Empty;
		/// <summary>
		/// Random tip index chosen per load, 0 to 8, because Random.Range with int arguments
		/// excludes its upper bound.
		/// </summary>
		private int loadRanMass;
		/// <summary>
		/// While true, Update calls sceneDownload every frame.
		/// </summary>
		private bool isLoading = false;
		/// <summary>
		/// Fake load progress from 0 to 1. It is also the fraction of the loading bar that is
		/// drawn.
		/// </summary>
		private float download = 0;
		/// <summary>
		/// Whether the game popup should open when the current load completes, copied from
		/// LoadInGame's argument.
		/// </summary>
		private bool isgamePopUP;
		public bool showandHideTime;
		public bool isCutScenePlaying;
		public bool showallPopus;
		public bool isPopupshowingTimer;
		/// <summary>
		/// Guards Application.LoadLevel so it is requested only once per load, even though
		/// sceneDownload keeps running until the scene name matches.
		/// </summary>
		private bool iscallonce;
		/// <summary>
		/// Object hit by the last menu raycast. It is set before GetCurrentUIButton runs, and the
		/// cases play their animation on it.
		/// </summary>
		private GameObject btnNameObj;
		private bool isConection;
		/// <summary>
		/// Lazy accessor: if nothing was assigned, it searches the scene for a GameManager. It
		/// stays null if none exists, so callers still depend on one being present.
		/// </summary>
		public static GameManager SharedInstance {
				get {
						if (_instance == null) {
								_instance = FindObjectOfType (typeof(GameManager)) as GameManager;
						}
						return _instance;
				}
				set {
						_instance = value;
				}
		}

		/// <summary>
		/// Ads are initialised first. In ad mode the "Auto" scene loads and the method returns
		/// before the singleton is set up, so current stays unset and Start also bails out.
		/// </summary>
		public void Awake ()
		{
				AutoInterface.intAds ();
				if (AutoInterface.isAd) {
						Application.LoadLevel ("Auto");
						return;
				}
				// The first instance survives scene loads; any later copy, for example from
				// reloading a scene that contains one, destroys itself.
				if (current != null && current != this) {
						Destroy (gameObject);
						return;
				} else {
						DontDestroyOnLoad (gameObject);
						current = this;
						myTransform = transform;
				}
				// Ensures a GUIManager sits on the same object, adding one only when none is
				// present.
				if (myTransform.gameObject.GetComponent<GUIManager> () == null) {
						myTransform.gameObject.AddComponent<GUIManager> ();
				}
				
		   // Only one touch drives input, which matches the single-pointer mouse checks used by
		   // ButtonClick and the GUI buttons.
		   Input.multiTouchEnabled = false;

		}

		void Start ()
		{
				// Same guard as Awake, so an ad-mode or duplicate instance never registers states
				// or starts the intro.
				if (AutoInterface.isAd || current != this) {
						return;
				}
				RegisterGameStates ();
				StartCoroutine (waitForMainMenu ());
				rightBounds = 21.28f;
				leftBounds = -6.25f;
				
				// setPlayerPref must run before getPlayerPref so that a first launch reads the
				// defaults it just wrote.
				setLoadingMassage ();
				setPlayerPref ();
				getPlayerPref ();
				// Logs a main-menu analytics event and requests the interstitial that
				// waitForMainMenu shows after the intro.
				FlurryIntegration.SharedInstance.LogEventsFlurry ("MAINMENU");
				VenisoIntegration.SharedInstance.requestPuzzleInterstitial ();
		}

		/// <summary>
		/// Writes first-launch defaults once, guarded by the SetPlayerPref key. Upgrade levels
		/// start at 1, bike nitro and acceleration start at 3, levelUnlock starts at 1, and the
		/// coin, tutorial and robbed-money keys start at 0.
		/// </summary>
		void setPlayerPref ()
		{
				if (PlayerPrefs.GetInt ("SetPlayerPref") == 0) {
						PlayerPrefs.SetInt ("totalGameCoins", 0);
						PlayerPrefs.SetInt ("upgradeCycle_nitroSpeed", 1);
						PlayerPrefs.SetInt ("upgradeCycle_maxBikeSpeed", 1);
						PlayerPrefs.SetInt ("upgradeCycle_accelerationValue", 1);
						PlayerPrefs.SetInt ("upgradeCycle_maxHealth", 1);

						PlayerPrefs.SetInt ("isBikeActive", 0);
						PlayerPrefs.SetInt ("upgradeBike_nitroSpeed", 3);
						PlayerPrefs.SetInt ("upgradeBike_maxBikeSpeed", 1);
						PlayerPrefs.SetInt ("upgradeBike_accelerationValue", 3);
						PlayerPrefs.SetInt ("upgradeBike_maxHealth", 1);

						PlayerPrefs.SetInt ("levelUnlock", 1);

						PlayerPrefs.SetInt ("tutorial", 0);
						PlayerPrefs.SetInt ("tutorialRobbery", 0);
						PlayerPrefs.SetInt ("moneyrobbedlevel1", 0);
						PlayerPrefs.SetInt ("moneyrobbedlevel2", 0);
						PlayerPrefs.SetInt ("moneyrobbedlevel3", 0);
						// Zeroes one key per bonus, named by bonusID converted to a string.
						// UIBikeUpgradeController.SharedInstance must already exist at Start, and
						// bonusID must be at least as long as bonusPurchased.
						for (int i=0; i<UIBikeUpgradeController.SharedInstance.bonusPurchased.Length; i++) {
								PlayerPrefs.SetInt ("" + UIBikeUpgradeController.SharedInstance.bonusID [i], 0);
								
						}
						
						// The flag is written last; if anything above throws, the next launch
						// writes the defaults again.
						PlayerPrefs.SetInt ("SetPlayerPref", 1);

				}
		}
		
		/// <summary>
		/// Caches coins and unlocked level in fields; Store later copies totalGameCoins into the
		/// store UI.
		/// </summary>
		void getPlayerPref ()
		{
				
				totalGameCoins = PlayerPrefs.GetInt ("totalGameCoins");
				levelUnlock = PlayerPrefs.GetInt ("levelUnlock");
      }
		
		void setLoadingMassage ()
		{
				// Nine entries to match the 0 to 8 range drawn in LoadInGame.
				loadingMassage = new String[9];
				loadingMassage [0] = "Don't make too much noise while robbing.";
				loadingMassage [1] = "You will lose a star if you get detected at least once.";
				loadingMassage [2] = "Upgrade your vehicle in store.";
				loadingMassage [3] = "Purchase bonuses in store.";
				loadingMassage [4] = "Purchase bonuses in store.";
				loadingMassage [5] = "You will lose a star if you don't rob all the money.";
				loadingMassage [6] = "When your presence is suspected, security camera lights will turn yellow.";
				loadingMassage [7] = "When you are detected, security camera lights will turn red.";
				loadingMassage [8] = "When you are detected, security camera lights will turn red.";
		}
		
		/// <summary>
		/// Maps each GAME_STATE to its handler. A state that is not listed here has no handler from
		/// this class.
		/// </summary>
		public void RegisterGameStates ()
		{
				//Register all states here
				GameStates.RegisterStates (GAME_STATE.SPLASHSCREEN, new CurrentState (SplashScreen));
				GameStates.RegisterStates (GAME_STATE.NIF_SCREEN, new CurrentState (NicScreen));
				GameStates.RegisterStates (GAME_STATE.MAINMENU, new CurrentState (MainMenu));
				GameStates.RegisterStates (GAME_STATE.LOADING, new CurrentState (Loading));
				GameStates.RegisterStates (GAME_STATE.LEVELSELECTION, new CurrentState (LevelSelection));
				GameStates.RegisterStates (GAME_STATE.INGAME, new CurrentState (InGame));
				GameStates.RegisterStates (GAME_STATE.INGAMEROBERY, new CurrentState (InGameRobery));
				GameStates.RegisterStates (GAME_STATE.PAUSEMENU, new CurrentState (PauseMenu));
				GameStates.RegisterStates (GAME_STATE.CREDITS, new CurrentState (Credits));
				GameStates.RegisterStates (GAME_STATE.HELP, new CurrentState (Helps));
				GameStates.RegisterStates (GAME_STATE.STORE, new CurrentState (Store));
				GameStates.RegisterStates (GAME_STATE.EXIT, new CurrentState (Exit));
		}

		/// <summary>
		/// Intro sequence: pausing keeps ButtonClick idle for the whole 9 seconds, 3 on the splash
		/// and 6 on the second screen. Then the interstitial is shown, input is unpaused and the
		/// main-menu state and tween start. WaitForSeconds follows Time.timeScale, so a zero scale
		/// would stall it.
		/// </summary>
		IEnumerator waitForMainMenu ()
		{
				isGamePause = true;
				//change state to splashscreen
				GameStates.SetCurrent_State_TO (GAME_STATE.SPLASHSCREEN);
				//wait for 3 secs
				yield return new WaitForSeconds (3f);
				//change state to second intro screen
				GameStates.SetCurrent_State_TO (GAME_STATE.NIF_SCREEN);
				//wait for 6 secs
				yield return new WaitForSeconds (6f);
				//change state to mainmenu
				VenisoIntegration.SharedInstance.showFullScreenAdPuzzle ();
				isGamePause = false;
				
				GameStates.SetCurrent_State_TO (GAME_STATE.MAINMENU);
				LeanTweenManager.SharedInstance.setCurrentTween (LEANTWEEN_STATES.MAIN_MENU);
	   }

		
		/// <summary>
		/// Both intro screens fill the 960 by 640 area that every other handler lays out against.
		/// </summary>
		public void NicScreen ()
		{
				gui.DrawTexture (0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_DALTEBEX);
		}

		public void SplashScreen ()
		{
				gui.DrawTexture (0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_INGAME_SPLASH);
		}

		/// <summary>
		/// Menu-like states only poll ButtonClick; their screens are 3D objects picked by raycast
		/// rather than drawn here.
		/// </summary>
		public void MainMenu ()
		{
				ButtonClick ();
		}

		public void Credits ()
		{
				ButtonClick ();
		}

		public void Exit ()
		{
				ButtonClick ();
		}

		public void Helps ()
		{
				ButtonClick ();
		}

		/// <summary>
		/// Refreshes the coin label on each call from the cached totalGameCoins, skipping it when
		/// the upgrade controller is absent.
		/// </summary>
		public void Store ()
		{
				ButtonClick ();
                if (UIBikeUpgradeController.SharedInstance != null) {
			     UIBikeUpgradeController.SharedInstance.TotalCoin.text=totalGameCoins.ToString();
				}
				
				
		}
		
		public void InGame ()
		{
				// Disabled GUI greys out and blocks the pause button while paused.
				if (isGamePause) {
						GUI.enabled = false;
				} else {
						GUI.enabled = true;
				}
				// Because && binds tighter than ||, the pause button always counts, while the back
				// key counts only when neither the bike level-clear nor the level-failed popup is
				// up. The back key is cleared only when a pause actually happens.
				if (gui.Button (904, 5, 54, 49, IMAGE_TYPE.BTN_PAUSE_NORMAL, IMAGE_TYPE.BTN_PAUSE_ACTIVE, false) || gui.isBackKeyPressed&&!PopUpManager.SharedInstance.isLevelClearBike && !PopUpManager.SharedInstance.isLevelFailedBike) {
						if (!isGamePause) {
								isGamePause = true;
								gui.isBackKeyPressed = false;
								GameStates.SetCurrent_State_TO (GAME_STATE.PAUSEMENU);
								
						}
				}
		}

		
		/// <summary>
		/// Robbery HUD and controls: a top strip, then movement and action buttons, pause, money,
		/// noise and timer readouts, siren lamps and the one-time tutorial overlay.
		/// </summary>
		public void InGameRobery ()
		{
				if (isGamePause) {
						GUI.enabled = false;
				} else {
						GUI.enabled = true;
				}
				gui.setGUIScale ();
				gui.DrawTexture (0f, 0f, 960f, 58f, IMAGE_TYPE.TEXT_BLACKSTRIP);
				
				// Controls appear only when no drag controller exists, the locker password entry
				// is closed and the game popup is not showing.
				if (DragController.SharedInstance == null && !PasswordController.SharedInstance.isLokerPassword && !PopUpManager.SharedInstance.isGamePopUp) {
						// RepeatButton fires on every frame it is held, so movement continues
						// while pressed. Left movement is blocked by isDoorKeyLock1 and right
						// movement by isDoorKeyLock2, plus the shared action, panning and pause
						// flags.
						if (gui.RepeatButton (24.79f, 535.06f, 89f, 89f, IMAGE_TYPE.BTN_ARROW_LEFT_NORMAL, IMAGE_TYPE.BTN_ARROW_LEFT_ACTIVE, string.Empty)) {
								InGameController.SharedInstance.isRobProgressBarShow = false;
								if (!InGameController.SharedInstance.pressBtnOnce && !InGameController.SharedInstance.isLazer && !InGameController.SharedInstance.isDoorKeyLock1 && !Salman.SharedInstance.isEnemyColliding && !InGameController.SharedInstance.backgroundGamePaused && !InGameController.SharedInstance.actionforUpordownPressed && !InGameController.SharedInstance.isObjectiveCameraPanning) {
										Salman.SharedInstance.moveLeft ();
								}
								
						} 
						
		
						if (gui.RepeatButton (133.7f, 535.06f, 89f, 89f, IMAGE_TYPE.BTN_ARROW_RIGHT_NORMAL, IMAGE_TYPE.BTN_ARROW_RIGHT_ACTIVE, string.Empty)) {
								InGameController.SharedInstance.isRobProgressBarShow = false;
								if (!InGameController.SharedInstance.pressBtnOnce && !InGameController.SharedInstance.isLazer && !InGameController.SharedInstance.isDoorKeyLock2 && !Salman.SharedInstance.isEnemyColliding && !InGameController.SharedInstance.backgroundGamePaused && !InGameController.SharedInstance.actionforUpordownPressed && !InGameController.SharedInstance.isObjectiveCameraPanning) {
										Salman.SharedInstance.moveRight ();
								}
						} 
						// Returns the character to idle when movement is not blocked and the
						// pointer is over none of the three control rectangles, so releasing an
						// arrow stops the walk.
						if (!InGameController.SharedInstance.pressBtnOnce && !InGameController.SharedInstance.isLazer && !InGameController.SharedInstance.isDoorKeyLock2 && !Salman.SharedInstance.isEnemyColliding && !InGameController.SharedInstance.backgroundGamePaused && !InGameController.SharedInstance.actionforUpordownPressed && !InGameController.SharedInstance.isObjectiveCameraPanning && Salman.SharedInstance && !gui.Contains_POS (133.7f, 535.06f, 89f, 89f) && !gui.Contains_POS (24.79f, 535.06f, 89f, 89f) && !gui.Contains_POS (845.2f, 535.06f, 89f, 89f)) {
								Salman.SharedInstance.setCurrentStateTo (SALMAN_STATES.STANDINGIDLE);
								}
						if (Salman.SharedInstance) {
								// A table number other than -1 turns the action button into a held
								// rob button; otherwise it acts as a single-tap interaction
								// button.
								if (Salman.SharedInstance.currentTableNo != -1) {
										if (gui.RepeatButton (845.2f, 535.06f, 89f, 89f, IMAGE_TYPE.BTN_ACTION_BUTTON_NORMAL, IMAGE_TYPE.BTN_ACTION_BUTTON_ACTIVE, string.Empty)) {
												if (InGameController.SharedInstance.insideLocker) {
														PasswordController.SharedInstance.setLockerPassword ();
														InGameController.SharedInstance.insideLocker = false;
												}
												if (Salman.SharedInstance.currentTableNo != -1) {
														Salman.SharedInstance.turnTheSalman ();
														if (InGameController.SharedInstance.currentLevelNo == 3) {
																// On level 3, tables 16 and 17 are robbable only
																// until the search key is found, and they mark
																// searching as started. Table numbers are one-based,
																// so table 16 reads TablesMoneyEarnedOrNot[15], and
																// a table already robbed is skipped.
																if (Salman.SharedInstance.currentTableNo == 16 || Salman.SharedInstance.currentTableNo == 17) {
																		if (!InGameController.SharedInstance.isSearchingKeyGot) {
																				InGameController.SharedInstance.isSearching = true;
																				if (!Salman.SharedInstance.TablesMoneyEarnedOrNot [Salman.SharedInstance.currentTableNo - 1]) {
																						Salman.SharedInstance.robTheMoney (InGameController.SharedInstance.startTime);
																				}
																				
																		}
																		
																		
																} else {
																		if (!Salman.SharedInstance.TablesMoneyEarnedOrNot [Salman.SharedInstance.currentTableNo - 1]) {
																				Salman.SharedInstance.robTheMoney (InGameController.SharedInstance.startTime);
																		}
																}
														} else {
																if (!Salman.SharedInstance.TablesMoneyEarnedOrNot [Salman.SharedInstance.currentTableNo - 1]) {
																		Salman.SharedInstance.robTheMoney (InGameController.SharedInstance.startTime);
																}
														}
												}
												// Pressing action also dismisses a help popup and
												// restores the time scale that showHelpPopups froze.
												if (InGameController.SharedInstance.isShowHelpPopup) {
														Time.timeScale = 1f;
														InGameController.SharedInstance.isShowHelpPopup = false;
												}
										}
								} else if (gui.Button (845.2f, 535.06f, 89f, 89f, IMAGE_TYPE.BTN_ACTION_BUTTON_NORMAL, IMAGE_TYPE.BTN_ACTION_BUTTON_ACTIVE, false)) {
										if (Salman.SharedInstance.isEnemyColliding && Salman.SharedInstance.currentState != SALMAN_STATES.PUNCH) {
												Salman.SharedInstance.setCurrentStateTo (SALMAN_STATES.PUNCH);
										}
										if (InGameController.SharedInstance.isDoorKey1) {
												
												InGameController.SharedInstance.isDoorKey1 = false;
												DoorKey1.SharedInstance.isKeyCollected = true;
										}
										if (InGameController.SharedInstance.isButtonSwitch) {
												CameraPan1stLevel.SharedInstance.setMovingflagTrue ();
												InGameController.SharedInstance.isObjectiveCameraPanning = true;
												InGameController.SharedInstance.isButtonSwitch = false;
										}
										if (InGameController.SharedInstance.isComputerPassword && InGameController.SharedInstance.isComputerPasswordAccessGranted) {
												HackingCamera.SharedInstance.setCameraOff ();
										}
										if (InGameController.SharedInstance.isDoorKeyLock2) {
												InGameController.SharedInstance.isDoorKeyLock2 = false;
												KeyLock2.SharedInstance.gameObject.SetActive (false);
												InGameController.SharedInstance.isGUiKeyShowing = false;
												InGameController.SharedInstance.checkAfterCompletion ();
										}
										if (InGameController.SharedInstance.isDoorKey2) {	
												InGameController.SharedInstance.isDoorKey2 = false;
												DoorKey2.SharedInstance.isKeyCollected = true;
										}
										if (InGameController.SharedInstance.isLetterPad) {
												InGameController.SharedInstance.isLetterPad = false;
												if (DoorLock1.SharedInstance.gameObject.activeSelf) {
														// A password is generated only when none exists, so
														// repeated taps show the same password.
														if (PasswordController.passwordGenrator == string.Empty) {
																PasswordController.SharedInstance.setLockerPassword ();
														}
														InGameController.SharedInstance.showLetterPadPopup = true;
														
												}
										}
										if (InGameController.SharedInstance.isLetterPad3rdLevel) {
												LetterPopup.SharedInstance.isComputerpopup = true;
												InGameController.SharedInstance.isLetterPad3rdLevel = false;
												if (PasswordController.passwordGenrator == string.Empty) {
														PasswordController.SharedInstance.setLockerPassword ();
												}
												InGameController.SharedInstance.showLetterPadPopup = true;
										}
										if (InGameController.SharedInstance.insideLocker) {
												InGameController.SharedInstance.insideLocker = false;
												if (PasswordController.passwordGenrator == string.Empty) {
														PasswordController.SharedInstance.setLockerPassword ();
												}
												InGameController.SharedInstance.showLetterPadPopup = true;
										}
										// findCurrentDoor must run before canMoveDown and
										// currentfloorNo are read. Setting pressBtnOnce allows
										// only one floor move per press and also blocks the arrow
										// buttons until it is cleared elsewhere.
										Salman.SharedInstance.findCurrentDoor ();
										if (Salman.SharedInstance.canMoveDown) {
												if (Salman.SharedInstance.currentfloorNo != -1 && !InGameController.SharedInstance.pressBtnOnce) {
														InGameController.SharedInstance.pressBtnOnce = true;
														InGameController.SharedInstance.actionforUpordownPressed = true;
														Salman.SharedInstance.moveDown ();
												}
										} else {
												if (Salman.SharedInstance.currentfloorNo != -1 && !InGameController.SharedInstance.pressBtnOnce) {
														InGameController.SharedInstance.actionforUpordownPressed = true;
														InGameController.SharedInstance.pressBtnOnce = true;
														Salman.SharedInstance.moveUp ();
												}
										}
										if (InGameController.SharedInstance.isShowHelpPopup) {
												Time.timeScale = 1f;
												InGameController.SharedInstance.isShowHelpPopup = false;
										}
								}
						} 
				}
				// Unlike InGame, the back key here is cleared only when the pause goes through, so
				// it stays pending while a level-clear or level-failed popup is up.
				if (gui.Button (789, 5, 54, 49, IMAGE_TYPE.BTN_PAUSE_INGAME_NORMAL, IMAGE_TYPE.BTN_PAUSE_INGAME_ACTIVE, false) || gui.isBackKeyPressed) {
						if (!PopUpManager.SharedInstance.isLevelClear && !PopUpManager.SharedInstance.isLevelFailed && !isGamePause) {
								gui.isBackKeyPressed = false;
								isGamePause = true;
								GameStates.SetCurrent_State_TO (GAME_STATE.PAUSEMENU);
						}
				}
				
				if (InGameController.SharedInstance) {
						
						// Money readout drawn only while the in-game controller exists.
						gui.DrawTexture (0, 65f, 118f, 33, IMAGE_TYPE.TEX_COINTEXTBG);
						gui.Label (5f, 65, 100, 100, InGameController.SharedInstance.moneyEarned + "$");
						if (InGameController.SharedInstance.isGUiKeyShowing && !PopUpManager.SharedInstance.isLevelClear && !PopUpManager.SharedInstance.isLevelFailed) {
								gui.DrawTexture (865, 5, 73, 49, IMAGE_TYPE.TEXT_KEYBG);
								gui.DrawTexture (865, 4, 64, 45, IMAGE_TYPE.TEX_KEY);
						}
				}
				
				gui.DrawTexture (673, 5, 103, 50, IMAGE_TYPE.TEXT_DIGITAL_CLOCK);
				gui.DrawTexture (17, 5, 199, 45, IMAGE_TYPE.TEXT_CASH_COLLECTBG);
				gui.DrawTexture (228, 3, 206, 61, IMAGE_TYPE.TEXT_ROBBERTSOUNDBG);
				
				if (InGameController.SharedInstance) {
						// The group clips the full 151-wide bar texture to moneyfillupbarsize. A
						// value of 75.5, for example, shows half the bar. The noise bar works the
						// same way with its 149-wide texture and noiseValue.
						gui.BeginGroup (56.84f, 28.92f, InGameController.SharedInstance.moneyfillupbarsize, 14f);
						gui.DrawTexture (0f, 0f, 151f, 14f, IMAGE_TYPE.TEXT_CASHCOLLECTBAR);
						gui.EndGroup ();
						gui.BeginGroup (278f, 36.50f, InGameController.SharedInstance.noiseValue, 12f);
						gui.DrawTexture (0f, 0f, 149f, 12f, IMAGE_TYPE.TEXT_ROBBERTSOUNDBAR);
						gui.EndGroup ();
						// Drawn after EndGroup, so these coordinates are in screen space rather
						// than inside a bar group.
						gui.DrawTexture (150f, 0f, 11f, 46f, IMAGE_TYPE.TEXT_ROBLIMIT);
		
						// Three siren lamps light by threshold. A redAlarmCount of 2 turns the
						// first two on and leaves the third off, and 3 or more lights all three.
						if (InGameController.SharedInstance.redAlarmCount >= 1) {
								gui.DrawTexture (467f, 0f, 43f, 56f, IMAGE_TYPE.TEXT_CYREN_ON);
						} else {
								gui.DrawTexture (467f, 0f, 43f, 56f, IMAGE_TYPE.TEXT_CYREN_OFF);
						}
		
						if (InGameController.SharedInstance.redAlarmCount >= 2) {
								gui.DrawTexture (521f, 0f, 43f, 56f, IMAGE_TYPE.TEXT_CYREN_ON);
						} else {
								gui.DrawTexture (521f, 0f, 43f, 56f, IMAGE_TYPE.TEXT_CYREN_OFF);
						}
		
						if (InGameController.SharedInstance.redAlarmCount >= 3) {
								gui.DrawTexture (575f, 0f, 43f, 56f, IMAGE_TYPE.TEXT_CYREN_ON);
						} else {
								gui.DrawTexture (575f, 0f, 43f, 56f, IMAGE_TYPE.TEXT_CYREN_OFF);
						}
		
						gui.Label (692f, 10, 120f, 60, "" + InGameController.SharedInstance.timeText, 21);
						
						// Under 30 seconds on the last minute the timer is drawn again in red on
						// top of the normal one. Blink toggles showandHideTime every half second,
						// which makes the red copy flash.
						if (InGameController.SharedInstance && InGameController.SharedInstance.minutes <= 0 && InGameController.SharedInstance.seconds <= 30 && showandHideTime) {
								gui.Label (692f, 10, 120f, 60, "" + InGameController.SharedInstance.timeText, 21, Color.red);
						}
		
						if (InGameController.SharedInstance.isShowHelpPopup) {
								showHelpPopups ();
						}
						// Only forwards the request; LetterPopup does the drawing.
						if (InGameController.SharedInstance.showLetterPadPopup) {
								LetterPopup.SharedInstance.isPopupShow = true;
						}
						
				}
				
				// Tutorial overlay while the pref is 0. It re-pauses on every frame and forces
				// GUI.enabled back on, because the disable at the top of this method would
				// otherwise block the full-screen tap button. The tap marks the tutorial as seen
				// and opens the game popup.
				if (PlayerPrefs.GetInt ("tutorialRobbery") == 0) {
						isGamePause = true;
						gui.DrawTexture (0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_FADE);
						gui.DrawTexture (80f, 105f, 811f, 419f, IMAGE_TYPE.TEX_HELP_ROBERY);
						GUI.enabled = true;
						gui.Label (0f, 520f, 960f, 100f, "Tap to continue", 32, 2, Color.white, TextAnchor.MiddleCenter);
						if (gui.Button (0, 0, 960f, 640, "", GUIStyle.none) || gui.isBackKeyPressed) {
								gui.isBackKeyPressed = false;
								PlayerPrefs.SetInt ("tutorialRobbery", 1);
								LeanTweenManager.SharedInstance.setCurrentTween (LEANTWEEN_STATES.GAME_POPUP);
								PopUpManager.SharedInstance.isGamePopUp = true;
								isGamePause = false;
						}
				} 
				
		}
		
		/// <summary>
		/// Waits one frame at a time until the animation stops, and isCutScenePlaying keeps
		/// ButtonClick idle meanwhile. It then queues the "BIKE1" scene and sets INGAME as the
		/// state to enter once loaded.
		/// </summary>
		IEnumerator playCutScene (Animation cutScene)
		{
				isCutScenePlaying = true;
				cutScene.Play ();
				while (cutScene.isPlaying) {
						yield return null;
				}
				isCutScenePlaying = false;
				currentState = GAME_STATE.INGAME;
				StartCoroutine (LoadInGame ("BIKE1", 0.1f, false));
		}

		public void startBlinking ()
		{
				
				StartCoroutine (Blink (30f));
		}
		
		/// <summary>
		/// Alternates showandHideTime every 0.5 seconds until waitTime has passed, so the 30
		/// seconds from startBlinking gives about 30 off-on cycles. Both Time.time and
		/// WaitForSeconds follow timeScale, so a pause stretches the blink.
		/// </summary>
		IEnumerator Blink (float waitTime)
		{
				float endTime;
				isBlinking = true;
				
				// Set the end time
				endTime = Time.time + waitTime;
	
				// Keep going till time is reached		
				while (Time.time < endTime) {
						showandHideTime = false;
						yield return new WaitForSeconds (0.5f);
						showandHideTime = true;
						yield return new WaitForSeconds (0.5f);
				}
	 
				isBlinking = false;
		}
		
		public void showLetterPadPopup ()
		{
				// Anchors the popup to the character's screen position. Screen points count y from
				// the bottom while GUI groups count from the top, so 440 minus y flips the axis,
				// and x is shifted 200 to the left.
				Vector3 tempPos = Camera.main.WorldToScreenPoint(Salman.SharedInstance.transform.position);
				gui.BeginGroup(tempPos.x-200, 440-tempPos.y, 130, 185);
				gui.DrawTexture (0f, 0f, 130f, 185f, IMAGE_TYPE.TEX_LETTERPAD);
				gui.Label (26.5f, 38.97f, 200, 60f, "Your Door", 19, Color.black);
				gui.Label (29.5f, 62.86f, 200f, 60f, "UnLock", 19, Color.black);
				gui.Label (19.27f, 85.77f, 200f, 60f, "Password is", 19, Color.black);
				gui.Label (27f, 119f, 200f, 60f, PasswordController.passwordGenrator, 21, Color.black);
				gui.EndGroup ();
		}
		
		/// <summary>
		/// Shows the help image chosen by currentPopup while its own flag stays true, and clears
		/// isShowHelpPopup once that flag drops or the type is NONE.
		/// </summary>
		public void showHelpPopups ()
		{
				if (InGameController.SharedInstance.currentPopup == POPUPTYPE.NONE) {
						InGameController.SharedInstance.isShowHelpPopup = false;
				} else {
						if (InGameController.SharedInstance.currentPopup == POPUPTYPE.ROB_POPUP) {
								if (InGameController.SharedInstance.robPopupShow) {
										gui.DrawTexture (280f, 213f, 188f, 123f, IMAGE_TYPE.TEXT_ROBPOPUP);
										// Freezes time only when the scale is exactly 1, so a
										// different scale is left as it is; the action button
										// restores 1.
										if (Time.timeScale == 1f) {
												Time.timeScale = 0f;
										}
								} else {
										InGameController.SharedInstance.isShowHelpPopup = false;
								}
						} else if (InGameController.SharedInstance.currentPopup == POPUPTYPE.AVOIDCAMERA_POPUP) {
								if (InGameController.SharedInstance.avoidCameraPopup) {
										gui.DrawTexture (280f, 213f, 188f, 123f, IMAGE_TYPE.TEXT_AVOIDCAMERA_POPUP);
										if (Time.timeScale == 1f) {
												Time.timeScale = 0f;
										}
								} else {
										InGameController.SharedInstance.isShowHelpPopup = false;
								}
						} else if (InGameController.SharedInstance.currentPopup == POPUPTYPE.GOINSIDE_POPUP) {
								if (InGameController.SharedInstance.goInsidePopup) {
										gui.DrawTexture (280f, 213f, 188f, 123f, IMAGE_TYPE.TEXT_GOINSIDE_POPUP);
										if (Time.timeScale == 1f) {
												Time.timeScale = 0f;
										}
								} else {
										InGameController.SharedInstance.isShowHelpPopup = false;
								}
						}
				}
		}
		
		/// <summary>
		/// Time is stopped on every frame this state is drawn, and GUI.enabled is forced on so the
		/// buttons work despite the in-game handlers disabling GUI while paused.
		/// </summary>
		public void PauseMenu ()
		{
				Time.timeScale = 0f;
				GUI.enabled = true;
				gui.DrawTexture (0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_FADE);
				gui.DrawTexture (154f, 122f, 652f, 397f, IMAGE_TYPE.TEX_PAUSE_SCREEN);
				// Resume returns to whatever state was active before pausing and restarts time.
				if (gui.Button (345, 245, 271f, 62, IMAGE_TYPE.BTN_RESUME_NORMAL, IMAGE_TYPE.BTN_RESUME_ACTIVE, false) || gui.isBackKeyPressed) {
						isGamePause = false;
						gui.isBackKeyPressed = false;
						GameStates.SetCurrent_State_TO (GameStates.previousState);
						Time.timeScale = 1f;
						PopUpManager.SharedInstance.resetValue ();
				}
				
				// Replay requests MAIN_MENU, then passes Application.loadedLevelName to LoadInGame
				// as the scene to load. The game popup is requested only when the paused state was
				// the robbery state.
				if (gui.Button (345, 320f, 271f, 62, IMAGE_TYPE.BTN_REPLAY_NORMAL, IMAGE_TYPE.BTN_REPLAY_ACTIVE, false)) {
						isGamePause = false;
						SharedInstance.isPopupshowingTimer = true;
						GameStates.SetCurrent_State_TO (GameStates.previousState);
						Time.timeScale = 1f;
						Application.LoadLevel ("MAIN_MENU");
						if (GameStates.previousState == GAME_STATE.INGAMEROBERY) {
								StartCoroutine (SharedInstance.LoadInGame (Application.loadedLevelName, 0.05f, true));
						} else {
								StartCoroutine (SharedInstance.LoadInGame (Application.loadedLevelName, 0.05f, false));
						}
						PopUpManager.SharedInstance.resetValue ();
				}
				
				// previousState is restored first, then goToMenu overrides the post-load target
				// with LEVELSELECTION.
				if (gui.Button (345f, 398f, 271f, 62, IMAGE_TYPE.BTN_MENU_NORMAL, IMAGE_TYPE.BTN_MENU_ACTIVE, false)) {
						GameStates.SetCurrent_State_TO (GameStates.previousState);
						goToMenu ();
				}
		}

		/// <summary>
		/// Resets time before starting the load so the frame-driven loader and later coroutines
		/// run. When the menu scene finishes loading, sceneDownload switches to LEVELSELECTION.
		/// </summary>
		public void goToMenu ()
		{
				Time.timeScale = 1f;
				isGamePause = false;
				StartCoroutine (SharedInstance.LoadInGame ("MAIN_MENU", 0.05f, false));
				MySound.playSound (SOUND_CLIP.BG, PlayBGSound.SharedInstance.myBGSound, true);
				UICameraController.SharedInstance.setCurrentStateTo (UICAMERA_STATES.SHOW_SCREEN);
				SharedInstance.currentState = GAME_STATE.LEVELSELECTION;
				PopUpManager.SharedInstance.resetValue ();
		}

		/// <summary>
		/// Only records the request and switches to LOADING. The coroutine yields once and ends,
		/// while Update and sceneDownload do the actual work. Callers set currentState, which is
		/// read when the load completes, not here.
		/// </summary>
		public IEnumerator LoadInGame (string level, float repeatTime, bool IsGamePopShow)
		{
				download = 0f;
				isgamePopUP = IsGamePopShow;
				isLoading = true;
				currentLevelName = level;
				loadRanMass = UnityEngine.Random.Range (0, 9);	
				GameStates.SetCurrent_State_TO (GAME_STATE.LOADING);
				iscallonce = false;
				yield return new WaitForSeconds (0.0f);
		}
		
		void Update ()
		{
				if (isLoading) {
						sceneDownload ();
				}
		}
		
		/// <summary>
		/// Progress grows by 0.01 per frame, so the bar takes roughly 100 frames to fill. After
		/// that, every frame unpauses, loads the scene once, and finally restores currentState when
		/// the loaded name matches.
		/// </summary>
		void sceneDownload ()
		{
				if (download < 1f) {
						download += 0.01f;
				} else {
						isGamePause = false;
						print ("isgamepopup" + isgamePopUP + "--" + PlayerPrefs.GetInt ("tutorialRobbery"));
						// The popup opens here only if the robbery tutorial has been seen;
						// otherwise the tutorial overlay opens it when dismissed.
						if (isgamePopUP && PlayerPrefs.GetInt ("tutorialRobbery") != 0) {
								print ("Alex is here");
								LeanTweenManager.SharedInstance.setCurrentTween (LEANTWEEN_STATES.GAME_POPUP);
								PopUpManager.SharedInstance.isGamePopUp = true;
						}
						if (!iscallonce) {
								Application.LoadLevel (currentLevelName);
								iscallonce = true;
						}
						if (Application.loadedLevelName == currentLevelName) {
								isLoading = false;
								GameStates.SetCurrent_State_TO (currentState);

						}
				}

		}
	
		/// <summary>
		/// Keeps input paused and time running while the loader advances.
		/// </summary>
		public void Loading ()
		{
				isGamePause = true;
				Time.timeScale = 1f;
				gui.DrawTexture (0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_BACKGROUND);
		
				gui.DrawTexture (255f, 360f, 447f, 132f, IMAGE_TYPE.TEX_LOADING);
				// The bar is clipped to 430 times progress, so at 0.5 a width of 215 is visible.
				gui.BeginGroup (263, 462, 430 * download, 21f);
				gui.DrawTexture (0f, 0f, 430f, 21f, IMAGE_TYPE.TEX_STRIP);
				gui.EndGroup ();

				//Massage 
				gui.Label (235f, 345f, 500f, 500f, loadingMassage [loadRanMass], 24, 2, Color.white, TextAnchor.MiddleCenter);
		}
		
		public void LevelSelection ()
		{		
				// Re-activates the menu background in case an earlier screen hid it.
				if (!UICameraController.SharedInstance.myBackGround.activeInHierarchy) {
						UICameraController.SharedInstance.myBackGround.SetActive (true);
				}
				ButtonClick ();
		
		}
		
		/// <summary>
		/// Shared menu input: taps are ignored during pauses and cut scenes. Otherwise a ray is
		/// cast from the UI camera, and the hit collider's tag selects the action.
		/// </summary>
		void ButtonClick ()
		{
				if (isGamePause || SharedInstance.isCutScenePlaying) {
						
						return;
				}
				
				if (Input.GetMouseButtonDown (0)) {
						RaycastHit hit;
						Ray ray = UIButtonManager.SharedInstance.UICamera.ScreenPointToRay (Input.mousePosition);
						if (Physics.Raycast (ray, out hit)) {
								btnNameObj = hit.collider.gameObject;
								GetCurrentUIButton ((hit.collider.gameObject.tag));
						}
				}
		
				// Back on the main menu moves board 4 into place and goes to the exit
				// confirmation; back anywhere else returns to the main menu. A click sound plays
				// in both cases.
				if (gui.isBackKeyPressed) {
						gui.isBackKeyPressed = false;
						if (GameStates.currentState == GAME_STATE.MAINMENU) {
								UIButtonManager.SharedInstance.currentBoard [4].transform.localPosition = new Vector3 (4.078739f, 0f, -6.021553f);
								UICameraController.SharedInstance.setCurrentStateTo (UICAMERA_STATES.MAINMENU_TO_SCREEN);
								GameStates.SetCurrent_State_TO (GAME_STATE.EXIT);

						} else {
								GameStates.SetCurrent_State_TO (GAME_STATE.MAINMENU);
								UICameraController.SharedInstance.setCurrentStateTo (UICAMERA_STATES.SCREEN_TO_MAINMENU);
						}
					MySound.playSoundOneShot(SOUND_CLIP.BUTTON_CLICK,myTransform);
				}
		
		}
		
		/// <summary>
		/// Dispatches by collider tag; unmatched tags do nothing. Most cases play a click and an
		/// animation clip named after the tag, so the hit object needs an Animation component
		/// containing that clip.
		/// </summary>
		public void GetCurrentUIButton (string btnName)
	{
		switch (btnName) {
		case "BTN_SOUND":
			btnNameObj.GetComponent<Animation> ().Play (btnName);
			MySound.playSoundOneShot (SOUND_CLIP.BUTTON_CLICK, myTransform);
			break;

				case "BTN_BACK":
			btnNameObj.GetComponent<Animation> ().Play (btnName);
			MySound.playSoundOneShot (SOUND_CLIP.BUTTON_CLICK, myTransform);
			break;


		case "BTN_HELP_LEFT":
			MySound.playSoundOneShot (SOUND_CLIP.BUTTON_CLICK, myTransform);
			btnNameObj.GetComponent<Animation> ().Play (btnName);
			break;
			
		case "BTN_HELP_RIGHT":
			MySound.playSoundOneShot (SOUND_CLIP.BUTTON_CLICK, myTransform);
			btnNameObj.GetComponent<Animation> ().Play (btnName);
			break;
			
			
		case "BTN_STORE_BACK":
			MySound.playSoundOneShot (SOUND_CLIP.BUTTON_CLICK, myTransform);
			btnNameObj.GetComponent<Animation> ().Play (btnName);
			break;
			
		case "BTN_STORE_RIGHT":
			MySound.playSoundOneShot (SOUND_CLIP.BUTTON_CLICK, myTransform);
			btnNameObj.GetComponent<Animation> ().Play (btnName);
			break;
			
		case "BTN_STORE_LEFT":
			MySound.playSoundOneShot (SOUND_CLIP.BUTTON_CLICK, myTransform);
			btnNameObj.GetComponent<Animation> ().Play (btnName);
			break;
			
		case "BTN_STORE_BIKES":
			MySound.playSoundOneShot (SOUND_CLIP.BUTTON_CLICK, myTransform);
			btnNameObj.GetComponent<Animation> ().Play (btnName);
			break;
			
		case "BTN_STORE_BONUS":
			MySound.playSoundOneShot (SOUND_CLIP.BUTTON_CLICK, myTransform);
			btnNameObj.GetComponent<Animation> ().Play (btnName);
			break;
			
		case "BTN_STORE_MORECOINS":
			MySound.playSoundOneShot (SOUND_CLIP.BUTTON_CLICK, myTransform);
			btnNameObj.GetComponent<Animation> ().Play (btnName);
			break;

		// These tags open external pages in the browser without a click sound.
		case "BTN_DG_ENG":
			Application.OpenURL(@"http://termsofuse.example/english/");
			break;
		case "BTN_DG_DMCA":
			Application.OpenURL(@"http://termsofuse.example/dmca-notices/");
			break;
		case "BTN_DG_GTU":
			Application.OpenURL(@"http://www.publisher.example/supplemental-gtou.html");
			break;
		case "BTN_DG_PRI":
			
			Application.OpenURL(@"http://www.publisher.example/privacy.html");
			break;

		
		// Level 1 activates the first child of CutSceneParent and plays its animation; if that
		// object is absent the tap does nothing beyond the sound.
		case "TEX_LEVEL_1":
			MySound.playSoundOneShot(SOUND_CLIP.BUTTON_CLICK,myTransform);
			GameObject CutscneenObj=GameObject.Find("CutSceneParent");
			if(CutscneenObj!=null)
			{
				CutscneenObj.transform.GetChild(0).gameObject.SetActive(true);
				StartCoroutine(playCutScene(CutscneenObj.transform.GetChild(0).animation));
			}
			break;
		// Background music stops, the scene load starts with the popup flag, and the robbery state
		// is set as the one to enter once the load finishes.
		case "TEX_LEVEL_2":
			MySound.playSoundOneShot(SOUND_CLIP.BUTTON_CLICK,myTransform);
	  		MySound.StopSound(SOUND_CLIP.BG,PlayBGSound.SharedInstance.myBGSound);
	   		StartCoroutine(LoadInGame("Level2",0.1f,true));
	   		currentState=GAME_STATE.INGAMEROBERY;
	        loadLevelNum=1;
	 		break;
	
		case "TEX_LEVEL_3":
			 MySound.playSoundOneShot(SOUND_CLIP.BUTTON_CLICK,myTransform);
	 		MySound.StopSound(SOUND_CLIP.BG,PlayBGSound.SharedInstance.myBGSound);
	   		StartCoroutine(LoadInGame("Level3",0.1f,true));
	   		currentState=GAME_STATE.INGAMEROBERY;
	   		loadLevelNum=2;
	 		break;

		case "BTN_EXIT_YES":
			MySound.playSoundOneShot(SOUND_CLIP.BUTTON_CLICK,myTransform);
			btnNameObj.GetComponent<Animation>().Play(btnName);
			break;
		case "BTN_EXIT_NO":
			MySound.playSoundOneShot(SOUND_CLIP.BUTTON_CLICK,myTransform);
			btnNameObj.GetComponent<Animation>().Play(btnName);
			break;
		case "BTN_BONUS_RIGHT":
			MySound.playSoundOneShot(SOUND_CLIP.BUTTON_CLICK,myTransform);
			btnNameObj.GetComponent<Animation>().Play(btnName);
			break;
		case "BTN_BONUS_LEFT":
			MySound.playSoundOneShot(SOUND_CLIP.BUTTON_CLICK,myTransform);
			btnNameObj.GetComponent<Animation>().Play(btnName);
			break;

				// Store upgrade taps give feedback only below the cap, which is the controller's
				// array length or a fixed 3 or 2. A maxed item stays silent.
				case "01_BTN_STORE_UPDATE":
						if (PlayerPrefs.GetInt ("upgradeCycle_nitroSpeed") < UIBikeUpgradeController.SharedInstance.CycleNitrous.Length) {
								MySound.playSoundOneShot (SOUND_CLIP.BUTTON_CLICK, myTransform);
								btnNameObj.GetComponent<Animation> ().Play (btnName);
						}
			break;

				case "02_BTN_STORE_UPDATE":
						if (PlayerPrefs.GetInt ("upgradeCycle_maxBikeSpeed") < 3) {
								MySound.playSoundOneShot (SOUND_CLIP.BUTTON_CLICK, myTransform);
								btnNameObj.GetComponent<Animation> ().Play (btnName);
						}
			break;

				case "03_BTN_STORE_UPDATE":
						if (PlayerPrefs.GetInt ("upgradeCycle_accelerationValue") < UIBikeUpgradeController.SharedInstance.CycleAcceleration.Length) {
								MySound.playSoundOneShot (SOUND_CLIP.BUTTON_CLICK, myTransform);
								btnNameObj.GetComponent<Animation> ().Play (btnName);
						}
			break;

				case "04_BTN_STORE_UPDATE":
						if (PlayerPrefs.GetInt ("upgradeCycle_maxHealth") < 2) {
								MySound.playSoundOneShot (SOUND_CLIP.BUTTON_CLICK, myTransform);
								btnNameObj.GetComponent<Animation> ().Play (btnName);
						}	
			break;

				// Buying the bike responds only while it is not active, and the bike upgrades
				// below respond only once it is.
				case "05_BTN_STORE_BUY":
						if (PlayerPrefs.GetInt ("isBikeActive") != 1) {
								MySound.playSoundOneShot (SOUND_CLIP.BUTTON_CLICK, myTransform);
								btnNameObj.GetComponent<Animation> ().Play (btnName);
						}	
			break;

				case "06_BTN_STORE_UPDATE":
						if (PlayerPrefs.GetInt ("isBikeActive") == 1 && PlayerPrefs.GetInt ("upgradeBike_nitroSpeed") < UIBikeUpgradeController.SharedInstance.BikeNitrous.Length) {
								MySound.playSoundOneShot (SOUND_CLIP.BUTTON_CLICK, myTransform);
								btnNameObj.GetComponent<Animation> ().Play (btnName);
						}	
			break;

				case "07_BTN_STORE_UPDATE":
						if (PlayerPrefs.GetInt ("isBikeActive") == 1 && PlayerPrefs.GetInt ("upgradeBike_maxBikeSpeed") < 3) {
								MySound.playSoundOneShot (SOUND_CLIP.BUTTON_CLICK, myTransform);
								btnNameObj.GetComponent<Animation> ().Play (btnName);
						}		
			break;
				case "08_BTN_STORE_UPDATE":
						if (PlayerPrefs.GetInt ("isBikeActive") == 1 && PlayerPrefs.GetInt ("upgradeBike_accelerationValue") < UIBikeUpgradeController.SharedInstance.BikeAcceleration.Length) {
								MySound.playSoundOneShot (SOUND_CLIP.BUTTON_CLICK, myTransform);
								btnNameObj.GetComponent<Animation> ().Play (btnName);
						}	
			break;
				case "09_BTN_STORE_UPDATE":
						if (PlayerPrefs.GetInt ("isBikeActive") == 1 && PlayerPrefs.GetInt ("upgradeBike_maxHealth") < 2) {
								MySound.playSoundOneShot (SOUND_CLIP.BUTTON_CLICK, myTransform);
								btnNameObj.GetComponent<Animation> ().Play (btnName);
						}		
			break;

		case "TEX_BUY_2000":
			MySound.playSoundOneShot(SOUND_CLIP.BUTTON_CLICK,myTransform);
			btnNameObj.GetComponent<Animation> ().Play (btnName);		
			break;
			
		case "TEX_BUY_4500":
			MySound.playSoundOneShot(SOUND_CLIP.BUTTON_CLICK,myTransform);
			btnNameObj.GetComponent<Animation> ().Play (btnName);		
			break;

		case "TEX_BUY_10000":
			 	MySound.playSoundOneShot(SOUND_CLIP.BUTTON_CLICK,myTransform);
			btnNameObj.GetComponent<Animation> ().Play (btnName);		
			break;

		
				// Each bonus responds only while its pref count is below 1; the first one also
				// requires the bike.
				case "01_BTN_STORE_BONUS_BUY":
						if (PlayerPrefs.GetInt ("isBikeActive") == 1 && PlayerPrefs.GetInt ("autoRepair") < 1) {
								MySound.playSoundOneShot (SOUND_CLIP.BUTTON_CLICK, myTransform);
								btnNameObj.GetComponent<Animation> ().Play (btnName);
						}		
			break;

				case "02_BTN_STORE_BONUS_BUY":
						if (PlayerPrefs.GetInt ("obstacles") < 1) {
								MySound.playSoundOneShot (SOUND_CLIP.BUTTON_CLICK, myTransform);
								btnNameObj.GetComponent<Animation> ().Play (btnName);
						}		
			break;

				case "03_BTN_STORE_BONUS_BUY":
						if (PlayerPrefs.GetInt ("pushTime") < 1) {
								MySound.playSoundOneShot (SOUND_CLIP.BUTTON_CLICK, myTransform);
								btnNameObj.GetComponent<Animation> ().Play (btnName);
						}	
			break;

				case "04_BTN_STORE_BONUS_BUY":
						if (PlayerPrefs.GetInt ("starAchive") < 1) {
								MySound.playSoundOneShot (SOUND_CLIP.BUTTON_CLICK, myTransform);
								btnNameObj.GetComponent<Animation> ().Play (btnName);
						}	
			break;

				case "05_BTN_STORE_BONUS_BUY":
						if (PlayerPrefs.GetInt ("robbing") < 1) {
								MySound.playSoundOneShot (SOUND_CLIP.BUTTON_CLICK, myTransform);
								btnNameObj.GetComponent<Animation> ().Play (btnName);
						}	
			break;

				case "06_BTN_STORE_BONUS_BUY":
						if (PlayerPrefs.GetInt ("robberyTime") < 1) {
								MySound.playSoundOneShot (SOUND_CLIP.BUTTON_CLICK, myTransform);
								btnNameObj.GetComponent<Animation> ().Play (btnName);
						}	
			break;

				case "07_BTN_STORE_BONUS_BUY":
						if (PlayerPrefs.GetInt ("boostNitro") < 1) {
								MySound.playSoundOneShot (SOUND_CLIP.BUTTON_CLICK, myTransform);
								btnNameObj.GetComponent<Animation> ().Play (btnName);
						}		
			break;
			
	  	 }    
	  }
}

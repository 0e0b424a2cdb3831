/*
 * These xUnit tests play the robbery levels by loading one through Play, pressing screen points
 * through Host and advancing simulated time, then reading the results from the InGameController,
 * Salman and PopUpManager singletons, PlayerPrefs and the list of drawn items. Each walk is a
 * button held for some seconds, so where the robber ends up depends on every hold before it. The
 * order of steps inside a test matters for that reason: each Act works only at the spot the
 * previous walks reach. All tests except the HUD test begin through Ready.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The robbery and the rules under it, played through the example's Level2 and Level3.
public class RobberyTests
{
	/// <summary>
	/// Row is the screen y of the on-screen buttons, and the three x values are where Left, Right
	/// and Act press. The distances the tests check come from how long these buttons are held.
	/// </summary>
	const float Row = 580, LeftX = 69, RightX = 178, ActX = 890;

	static InGameController Game => InGameController.SharedInstance;
	static Salman Robber => Salman.SharedInstance;
	/// <summary>
	/// X reads the position again on every call, so the tests copy it into a local before checking
	/// that a move did nothing.
	/// </summary>
	static float X => Robber.transform.position.x;
	static Vector3 CameraAt => Camera.main.transform.position;

	// The level loaded, its tutorial overlay and objective board tapped away.
	static void Ready (string level = "TEX_LEVEL_2")
	{
		Play.Level (level);
		Host.Tap (480, 320);
		Host.Tap (480, 320);
	}

	static void Left (float seconds) => Host.Hold (LeftX, Row, seconds);
	static void Right (float seconds) => Host.Hold (RightX, Row, seconds);
	/// <summary>
	/// A zero hold is a single press and release. The tests hold 2.1 seconds wherever a table is
	/// robbed.
	/// </summary>
	static void Act (float seconds = 0) => Host.Hold (ActX, Row, seconds);
	static bool Shown (string text) => Play.Drawn (text) != null;
	static bool Active (string name) => Host.FindAny (name).activeSelf;
	/// <summary>
	/// These are the x positions of the lit sirens in the order they are drawn, which the noise
	/// test compares with exact arrays.
	/// </summary>
	static float[] SirensOn => Host.Draws.Where (d => d.Text == "TEXT_CYREN_ON").Select (d => d.Rect.x).ToArray ();

	[Fact]
	public void ArrowsWalkAndIdleActionRobsPunchesAndPicksTheKey ()
	{
		Ready ();
		Left (0.5f);
		Assert.Equal (-1.5f, X, 1);
		Assert.Equal (SALMAN_STATES.STANDINGIDLE, Robber.currentState);
		Right (1.5f);
		float x = X;
		Assert.Equal (1, Robber.currentTableNo);
		// the ROB help popup is up: no walking until the action closes it
		Right (0.5f);
		Assert.Equal (x, X);
		Act (2.1f);
		Assert.True (Robber.TablesMoneyEarnedOrNot [0]);
		Assert.Equal (200, Game.moneyEarned);
		// The robber stops between 10.6 and 11.5, and after that neither arrow moves him. Only the
		// action there clears the Guard.
		Right (4f);
		x = X;
		Assert.InRange (x, 10.6f, 11.5f);
		Left (0.5f);
		Right (0.5f);
		Assert.Equal (x, X);
		Act ();
		Assert.False (Active ("Guard"));
		Right (1f);
		Act ();
		Assert.False (Active ("DoorKey1"));
		Assert.True (Game.isGUiKeyShowing);
	}

	[Fact]
	public void ActionPansTheSwitchCameraAndOpensTheLockerAndDoorLockNotes ()
	{
		Ready ();
		Vector3 start = CameraAt;
		Left (1.4f);
		Act ();
		Host.Run (0.5f);
		// pressed again mid-pan: the camera must still come back to its start
		Act ();
		Left (1f);
		Assert.Equal (-4.2f, X, 1);
		// The robber keeps walking while the camera is still panned more than five units to the
		// right, so the pan does not block movement.
		Assert.True (CameraAt.x > start.x + 5);
		Host.Run (4f);
		Assert.Equal (start, CameraAt);
		Left (0.7f);
		Act ();
		string password = PasswordController.passwordGenrator;
		// The password has four digits and does not start with zero.
		Assert.Matches ("^[1-9][0-9]{3}$", password);
		Assert.True (Shown ("Password is") && Shown (password));
		Host.Tap (480, 320);
		Assert.False (Shown ("Password is"));
		Left (3f);
		Act ();
		Assert.True (Shown ("Your Door") && Shown (password));
		Host.Tap (480, 320);
		Assert.False (Shown ("Your Door"));
	}

	[Fact]
	public void ActionClimbsTheStairsAndHacksTheComputerAfterTheLetterPad ()
	{
		Ready ("TEX_LEVEL_3");
		Right (1f);
		Act ();
		Right (4f);
		Act ();
		Right (1.65f);
		Act ();
		Left (0.5f);
		// The climb finishes within one second of waiting with no input, and it ends at height 4.
		Assert.Equal (16f, X, 0);
		Host.Run (1f);
		Assert.Equal (4f, Robber.transform.position.y);
		Left (0.67f);
		Act ();
		Assert.True (Active ("SecurityCamera1"));
		Left (0.67f);
		Act ();
		Assert.True (Shown ("Password is"));
		Host.Tap (480, 320);
		Assert.False (Shown ("Password is"));
		Right (0.67f);
		Act ();
		Assert.False (Active ("SecurityCamera1") || Active ("SecurityCamera2"));
		Right (0.67f);
		Act ();
		Host.Run (1.5f);
		Assert.Equal (0f, Robber.transform.position.y);
	}

	[Fact]
	public void HudShowsTutorialClockMoneyNoiseSirensKeyAndTheFirstRobPopup ()
	{
		Play.Level ("TEX_LEVEL_2");
		// The test expects tutorialRobbery to be 0, so it needs PlayerPrefs where the flag is not
		// yet set.
		Assert.Equal (0, PlayerPrefs.GetInt ("tutorialRobbery"));
		Assert.True (Shown ("TEX_HELP_ROBERY"));
		Host.Tap (480, 320);
		Assert.Equal (1, PlayerPrefs.GetInt ("tutorialRobbery"));
		Assert.False (Shown ("TEX_HELP_ROBERY") || Shown ("BTN_ARROW_RIGHT_NORMAL"));
		// back pauses, back resumes: the objective board goes with its flag
		Host.Back ();
		Host.Back ();
		Assert.False (PopUpManager.SharedInstance.isGamePopUp || Active ("GamePopupBoard"));
		// the pause menu's Replay reloads the level with its objective board
		Host.Back ();
		// This tap picks Replay, and the 3.5 seconds give the level time to reload.
		Host.Tap (480, 351);
		Host.Run (3.5f);
		Assert.True (PopUpManager.SharedInstance.isGamePopUp && Active ("GamePopupBoard"));
		Host.Tap (480, 320);
		Assert.Equal (new Rect (692, 10, 120, 60), Play.Drawn ("03:00").Rect);
		Assert.True (Shown ("0$"));
		Assert.Equal (3, Host.Draws.Count (d => d.Text == "TEXT_CYREN_OFF"));
		Right (0.4f);
		Assert.Equal (12f, Game.noiseValue, 0);
		// The noise bar is drawn exactly as wide as noiseValue.
		Assert.Equal (Game.noiseValue, Play.Drawn ("TEXT_ROBBERTSOUNDBAR").Rect.width, 3);
		Right (1f);
		Assert.True (Shown ("TEXT_ROBPOPUP"));
		Act (2.1f);
		Assert.False (Shown ("TEXT_ROBPOPUP"));
		Assert.True (Shown ("200$"));
		// The cash bar width is 151 times the share of 1900 earned: 151 × 200 / 1900 ≈ 15.9.
		Assert.Equal (151f * 200 / 1900, Play.Drawn ("TEXT_CASHCOLLECTBAR").Rect.width, 3);
		Right (0.67f);
		Assert.Equal (2, Robber.currentTableNo);
		Assert.False (Shown ("TEXT_ROBPOPUP"));
		Host.Run (1f);
		Left (4f);
		Assert.False (Shown ("TEX_KEY"));
		Act ();
		Assert.False (Active ("DoorKey2"));
		Assert.True (Shown ("TEX_KEY"));
	}

	[Fact]
	public void DoorLock1BlocksLeftKeyLock2BlocksRightAndTheLevelClearsWhenAllIsRobbedAndOpen ()
	{
		Ready ();
		Left (4f);
		// DoorLock1 stops the robber near -9.5. Half a second to the right brings him back to
		// about -8.
		Assert.Equal (-9.5f, X, 0);
		Right (0.5f);
		Assert.Equal (-8f, X, 0);
		Host.Run (4f);
		Right (3.5f);
		// Each table is robbed with a 2.1-second hold, then 0.67 seconds to the right reaches the
		// next table.
		for (int table = 1; table <= 5; table++) {
			Act (2.1f);
			Right (0.67f);
		}
		Act ();
		Right (1f);
		Act ();
		Right (2f);
		Right (0.5f);
		Assert.Equal (17.5f, X, 0);
		Assert.True (Robber.TablesMoneyEarnedOrNot.Take (5).All (robbed => robbed));
		// Robbing all five tables is not enough to clear the level, and neither is opening
		// KeyLock2.
		Assert.False (PopUpManager.SharedInstance.isLevelClear);
		Act ();
		Assert.False (Active ("KeyLock2") || Game.isGUiKeyShowing);
		Assert.False (PopUpManager.SharedInstance.isLevelClear);
		Right (0.7f);
		Act (2.1f);
		Assert.True (PopUpManager.SharedInstance.isLevelClear && Shown ("Level Cleared"));
		float x = X;
		Left (0.5f);
		Assert.Equal (x, X);
		// This tap on the clear popup leads to MAIN_MENU in the level-selection state.
		Host.Tap (480, 429);
		Host.Run (3f);
		Assert.Equal ("MAIN_MENU", Application.loadedLevelName);
		Assert.Equal (GAME_STATE.LEVELSELECTION, GameStates.currentState);
	}

	[Fact]
	public void NoiseRisesWalkingFallsIdleEachFillIsASirenAndTheThirdFails ()
	{
		Ready ();
		Left (1f);
		float noise = Game.noiseValue;
		// One second of walking raises the noise to 30, and one idle second lowers it by 20.
		Assert.Equal (30f, noise, 0);
		Host.Run (1f);
		Assert.Equal (noise - 20, Game.noiseValue, 1);
		// Each fill lights one more siren, drawn 54 pixels to the right of the one before.
		float[][] sirens = { new float[] { 467 }, new float[] { 467, 521 }, new float[] { 467, 521, 575 } };
		for (int fill = 0; fill < 3; fill++) {
			Assert.False (PopUpManager.SharedInstance.isLevelFailed);
			// eleven half-second paces make about 160 noise: one fill
			for (int step = 0; step < 11; step++) {
				// Turning at every step keeps the robber near the same spot while the noise
				// builds.
				Host.Hold (step % 2 == 0 ? LeftX : RightX, Row, 0.5f);
			}
			Assert.Equal (fill + 1, Game.redAlarmCount);
			Assert.Equal (sirens [fill], SirensOn);
		}
		Assert.True (PopUpManager.SharedInstance.isLevelFailed);
	}

	[Fact]
	public void ClockCountsDownFromThreeMinutesStopsForTheHelpPopupBlinksAndFailsAtZero ()
	{
		Ready ();
		Assert.True (Shown ("03:00"));
		Host.Run (1f);
		Assert.True (Shown ("02:59"));
		Right (1f);
		string shown = Game.timeText;
		Host.Run (5f);
		Assert.Equal (shown, Game.timeText);
		Act ();
		int shownRed = 0, hiddenRed = 0;
		// The loop stops at 10000 frames or when the level fails. At 30 seconds or less the label
		// is drawn twice on some frames and once on others, and both counts must pass 500.
		for (int frame = 0; frame < 10000 && !PopUpManager.SharedInstance.isLevelFailed; frame++) {
			Host.Frame ();
			int labels = Host.Draws.Count (d => d.Text == Game.timeText);
			if (Game.minutes * 60 + Game.seconds > 30) {
				Assert.Equal (1, labels);
			} else if (labels == 2) {
				shownRed++;
			} else {
				hiddenRed++;
			}
		}
		Assert.True (PopUpManager.SharedInstance.isLevelFailed && Shown ("Level Failed"));
		Assert.True (shownRed > 500 && hiddenRed > 500);
		Host.Run (2f);
		// After the failure the clock stays at 00:00.
		Assert.Equal ("00:00", Game.timeText);
	}
}

/*
 * Plays the menu scenes through the host. The tests cover boot with its splash, ad and first-run
 * timeline, the menu's 3D buttons and their animations, the back key's EXIT board, the store's buy
 * limits, the cutscene and loading screen into a race, and the pause menu. Each test starts from
 * Host.Reset, so PlayerPrefs set before Scenes.Register act as a saved game.
 */
using UnityEngine;
using Xunit;

// Boot, the 3D menu, the back key, the levels and the loading screen, the pause menu.
public class MenuTests
{
	const string Plugin = "com.admofi.sdk.lib.and.unity.AdmofiUnityPlugin.";

	/// <summary>
	/// Each button object is found by using its tag text as a name, and it must own an animation
	/// state of that same name.
	/// </summary>
	static bool Playing (string tag)
	{
		return GameObject.Find (tag).animation.IsPlaying (tag);
	}

	[Fact]
	public void BootShowsTheSplashesThenTheMainMenuWithFirstRunDefaults ()
	{
		Host.Reset ();
		Scenes.Register ();
		Host.LoadScene ("MAIN_MENU");
		// At 1 s the in-game splash shows, and by 4 s the second splash. The interstitial is
		// requested by then but only shown by the 10 s mark.
		Host.Run (1f);
		Assert.NotNull (Play.Drawn ("TEX_INGAME_SPLASH"));
		Host.Run (3f);
		Assert.NotNull (Play.Drawn ("TEX_DALTEBEX"));
		Assert.Contains ("com.flurry.android.FlurryAgent.logEvent(MAINMENU)", Host.JavaCalls);
		Assert.Contains (Plugin + "requestInterstitalAd1(YOUR_INTERSTITIAL_AD_UNIT_ID)", Host.JavaCalls);
		Assert.DoesNotContain (Plugin + "showInterstitalAd1()", Host.JavaCalls);
		Host.Run (6f);
		Assert.Contains (Plugin + "showInterstitalAd1()", Host.JavaCalls);
		Assert.Equal (GAME_STATE.MAINMENU, GameStates.currentState);
		Assert.True (Vector3.Distance (LeanTweenManager.SharedInstance.inViewPosition, LeanTweenManager.SharedInstance.boards [(int)LEANTWEEN_STATES.MAIN_MENU].localPosition) < 0.01f);
		// With no saved-game flag, the first run writes defaults such as level 1 unlocked and bike
		// nitro level 3.
		Assert.Equal (1, PlayerPrefs.GetInt ("levelUnlock"));
		Assert.Equal (3, PlayerPrefs.GetInt ("upgradeBike_nitroSpeed"));
		Assert.Equal (1, GameManager.SharedInstance.levelUnlock);
	}

	[Fact]
	public void ASavedGameIsLoadedNotReset ()
	{
		Host.Reset ();
		// SetPlayerPref marks a saved game, so the stored coins and level are loaded and no
		// defaults are written, as the HasKey check shows.
		PlayerPrefs.SetInt ("SetPlayerPref", 1);
		PlayerPrefs.SetInt ("totalGameCoins", 250);
		PlayerPrefs.SetInt ("levelUnlock", 3);
		Scenes.Register ();
		Host.LoadScene ("MAIN_MENU");
		Host.Run (1f);
		Assert.Equal (250, GameManager.SharedInstance.totalGameCoins);
		Assert.Equal (3, GameManager.SharedInstance.levelUnlock);
		Assert.False (PlayerPrefs.HasKey ("upgradeBike_nitroSpeed"));
	}

	[Fact]
	public void MenuButtonsPlayTheirAnimationAndOpenTheLegalLinks ()
	{
		Play.Boot ();
		Play.TapButton ("BTN_SOUND");
		Assert.True (Playing ("BTN_SOUND"));
		Assert.True (GameManager.SharedInstance.audio.isPlaying);
		Play.TapButton ("BTN_DG_PRI");
		Assert.Contains ("OpenURL http://www.publisher.example/privacy.html", Host.Log);
	}

	[Fact]
	public void TheBackKeyOpensTheExitBoardFromTheMainMenuAndComesBackFromElsewhere ()
	{
		Play.Boot ();
		Host.Back ();
		Assert.Equal (GAME_STATE.EXIT, GameStates.currentState);
		// EXIT places the board at index 4 at a fixed local position.
		Assert.Equal (new Vector3 (4.078739f, 0f, -6.021553f), UIButtonManager.SharedInstance.currentBoard [4].transform.localPosition);
		Host.Run (3f);
		Play.TapButton ("BTN_EXIT_NO");
		Assert.True (Playing ("BTN_EXIT_NO"));
		// From EXIT the back key returns to the main menu, and 3 s later the camera has slid back
		// to menuView.
		Host.Back ();
		Assert.Equal (GAME_STATE.MAINMENU, GameStates.currentState);
		Host.Run (3f);
		Assert.True (Vector3.Distance (UICameraController.SharedInstance.menuView, UIButtonManager.SharedInstance.UICamera.transform.localPosition) < 0.01f);
	}

	// Each store button answers only while its upgrade or bonus is below its top (and the bike's only once it is bought).
	[Theory]
	[InlineData ("01_BTN_STORE_UPDATE", "upgradeCycle_nitroSpeed", 2)]
	[InlineData ("02_BTN_STORE_UPDATE", "upgradeCycle_maxBikeSpeed", 3)]
	[InlineData ("03_BTN_STORE_UPDATE", "upgradeCycle_accelerationValue", 3)]
	[InlineData ("04_BTN_STORE_UPDATE", "upgradeCycle_maxHealth", 2)]
	[InlineData ("05_BTN_STORE_BUY", "isBikeActive", 1)]
	[InlineData ("06_BTN_STORE_UPDATE", "upgradeBike_nitroSpeed", 5)]
	[InlineData ("09_BTN_STORE_UPDATE", "upgradeBike_maxHealth", 2)]
	[InlineData ("01_BTN_STORE_BONUS_BUY", "autoRepair", 1)]
	[InlineData ("07_BTN_STORE_BONUS_BUY", "boostNitro", 1)]
	public void StoreButtonsAnswerUntilTheirTop (string tag, string key, int top)
	{
		Play.Boot ();
		Host.Back ();
		Host.Run (3f);
		// Rows 06 and 09 and the first bonus do nothing until a bike is bought; the others answer
		// at once.
		bool bikeOnly = tag.StartsWith ("06") || tag.StartsWith ("09") || tag == "01_BTN_STORE_BONUS_BUY";
		Play.TapButton (tag);
		Assert.Equal (!bikeOnly, Playing (tag));
		PlayerPrefs.SetInt ("isBikeActive", 1);
		Host.Run (1f);
		Play.TapButton (tag);
		// Once isBikeActive is 1, the bike's buy button, whose top is 1, stops answering.
		Assert.Equal (tag != "05_BTN_STORE_BUY", Playing (tag));
		// Setting the key to its top, for example nitro 2 on the cycle, leaves no level to sell,
		// so the button stops answering.
		PlayerPrefs.SetInt (key, top);
		Host.Run (1f);
		Play.TapButton (tag);
		Assert.False (Playing (tag));
	}

	[Fact]
	public void TheFirstLevelPlaysTheCutsceneThenLoadsTheRace ()
	{
		Play.Boot ();
		Play.TapButton ("TEX_LEVEL_1");
		Assert.True (Host.FindAny ("CutScene").activeSelf);
		Assert.True (GameManager.SharedInstance.isCutScenePlaying);
		// a back key that no screen reads is not kept for the race's pause
		Host.Back ();
		// The cutscene ends within 5.1 s and the loading state begins.
		Host.Run (5.1f);
		Assert.False (GameManager.SharedInstance.isCutScenePlaying);
		Assert.Equal (GAME_STATE.LOADING, GameStates.currentState);
		Host.Run (1f);
		Assert.NotNull (Play.Drawn ("TEX_LOADING"));
		Assert.Contains (Host.Draws, draw => draw.Kind == "label" && System.Array.IndexOf (GameManager.SharedInstance.loadingMassage, draw.Text) >= 0);
		// One second in, the loading strip is drawn narrower than 430, so it is still filling.
		Assert.True (Play.Drawn ("TEX_STRIP").Rect.width < 430f);
		Host.Run (2f);
		Assert.Equal ("BIKE1", Application.loadedLevelName);
		Assert.Equal (GAME_STATE.INGAME, GameStates.currentState);
	}

	[Fact]
	public void TheThirdLevelLoadsTheRobberyWithTheObjectiveOnceTheTutorialWasSeen ()
	{
		Play.Boot ();
		PlayerPrefs.SetInt ("tutorialRobbery", 1);
		Play.TapButton ("TEX_LEVEL_3");
		// the click plays on while the music stops
		Assert.True (GameManager.SharedInstance.audio.isPlaying && !PlayBGSound.SharedInstance.audio.isPlaying);
		Host.Run (3f);
		Assert.Equal ("Level3", Application.loadedLevelName);
		Assert.Equal (GAME_STATE.INGAMEROBERY, GameStates.currentState);
		Assert.True (PopUpManager.SharedInstance.isGamePopUp);
		// tutorialRobbery set to 1 skips the help image, and one tap anywhere closes the objective
		// popup.
		Assert.Null (Play.Drawn ("TEX_HELP_ROBERY"));
		Host.Tap (480, 320);
		Assert.False (PopUpManager.SharedInstance.isGamePopUp);
	}

	[Fact]
	public void ThePauseMenuResumesReplaysAndGoesBackToTheMenu ()
	{
		Play.Level ("TEX_LEVEL_1");
		// The pause button sits in the top-right corner. Pausing sets timeScale to 0, and resuming
		// sets it back to 1.
		Host.Tap (931, 29);
		Assert.Equal (GAME_STATE.PAUSEMENU, GameStates.currentState);
		Assert.Equal (0f, Time.timeScale);
		Assert.NotNull (Play.Drawn ("TEX_PAUSE_SCREEN"));
		Host.Tap (480, 276);
		Assert.Equal (GAME_STATE.INGAME, GameStates.currentState);
		Assert.Equal (1f, Time.timeScale);
		// In a race the back key opens the pause menu, and that menu's middle button replays the
		// same level.
		Host.Back ();
		Assert.Equal (GAME_STATE.PAUSEMENU, GameStates.currentState);
		Host.Tap (480, 351);
		Host.Run (3f);
		Assert.Equal ("BIKE1", Application.loadedLevelName);
		Assert.Equal (GAME_STATE.INGAME, GameStates.currentState);
		Host.Tap (931, 29);
		// The bottom pause button loads the menu scene straight into level selection with the
		// background shown.
		Host.Tap (480, 429);
		Host.Run (3f);
		Assert.Equal ("MAIN_MENU", Application.loadedLevelName);
		Assert.Equal (GAME_STATE.LEVELSELECTION, GameStates.currentState);
		Assert.True (UICameraController.SharedInstance.myBackGround.activeSelf);
		// the menu scene's own GameManager, once more: it goes, the splashes don't come back
		GameManager first = GameManager.current;
		new GameObject ("GameManager").AddComponent<GameManager> ();
		Host.Run (1f);
		// The new GameManager is removed, the state stays LEVELSELECTION, and the first instance
		// remains current.
		Assert.True (GameStates.currentState == GAME_STATE.LEVELSELECTION && Object.FindObjectsOfType (typeof(GameManager)).Length == 1 && GameManager.current == first);
	}
}

using UnityEngine;

// The first scene, also loaded as "MAIN_MENU". The persistent part (GameManager, the managers, the UI camera and
// the 3D menu buttons) is made once; the main camera and the cutscene every load.
// The UI camera looks along +z: in the menu view it sees the main menu board at z 0 from 10 units,
// in the screen view the store and help boards at z 0 from 16 units and the exit board, once shown, from 10 units.
public static class MenuScene
{
	static readonly Vector3 MenuView = new Vector3 (0f, 0f, -10f);
	static readonly Vector3 ScreenView = new Vector3 (104.078739f, 0f, -16.021553f);

	public static void Build ()
	{
		if (GameManager.current == null) {
			BuildPersistent ();
		}

		GameObject mainCamera = Make.Obj ("Main Camera", new Vector3 (0f, 2f, -40f));
		mainCamera.AddComponent<Camera> ().fieldOfView = 60f;
		mainCamera.tag = "MainCamera";

		GameObject cutSceneParent = Make.Obj ("CutSceneParent", new Vector3 (0f, 0f, 200f));
		GameObject cutScene = Make.Obj ("CutScene", cutSceneParent.transform.position, cutSceneParent.transform);
		Make.Clips (cutScene, 5f, "cutscene");
		cutScene.SetActive (false);
	}

	static void BuildPersistent ()
	{
		GameObject root = Make.Obj ("GameManager", Vector3.zero);
		root.AddComponent<GameManager> ();
		root.AddComponent<GUIManager> ();
		root.AddComponent<MySound> ();
		// the music's own AudioSource: the clicks on GameManager's would stop it
		Make.Obj ("BGSound", Vector3.zero, root.transform).AddComponent<PlayBGSound> ();
		root.AddComponent<PopUpManager> ();
		root.AddComponent<FlurryIntegration> ();
		root.AddComponent<VenisoIntegration> ().interstitialAdUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

		GameObject uiCamera = Make.Obj ("UICamera", MenuView, root.transform);
		Camera camera = uiCamera.AddComponent<Camera> ();
		camera.fieldOfView = 60f;

		// Menu view: the main menu board slides in from above after the splash screens.
		Transform menuBoard = Make.Obj ("MainMenuBoard", new Vector3 (0f, 20f, 0f), root.transform).transform;
		Vector3 levelSize = new Vector3 (3.5f, 3.5f, 0.2f);
		Button ("TEX_LEVEL_1", menuBoard, -4.5f, 0.5f, levelSize);
		Button ("TEX_LEVEL_2", menuBoard, 0f, 0.5f, levelSize);
		Button ("TEX_LEVEL_3", menuBoard, 4.5f, 0.5f, levelSize);
		Button ("BTN_SOUND", menuBoard, 7.3f, 4.5f, new Vector3 (1.2f, 1.2f, 0.2f));
		Vector3 linkSize = new Vector3 (3f, 0.8f, 0.2f);
		Button ("BTN_DG_ENG", menuBoard, -5.25f, -4.6f, linkSize);
		Button ("BTN_DG_DMCA", menuBoard, -1.75f, -4.6f, linkSize);
		Button ("BTN_DG_GTU", menuBoard, 1.75f, -4.6f, linkSize);
		Button ("BTN_DG_PRI", menuBoard, 5.25f, -4.6f, linkSize);

		LeanTweenManager tween = root.AddComponent<LeanTweenManager> ();
		tween.boards = new Transform[] {
			menuBoard,
			Make.Obj ("GamePopupBoard", new Vector3 (0f, 20f, 0f), root.transform).transform,
			Make.Obj ("LevelClearedBikeBoard", new Vector3 (0f, 20f, 0f), root.transform).transform,
			Make.Obj ("LevelFailedBikeBoard", new Vector3 (0f, 20f, 0f), root.transform).transform
		};
		tween.inViewPosition = Vector3.zero;

		// Screen view: the store and help boards, the exit board above until the back key brings it down.
		Transform screens = Make.Obj ("Screens", new Vector3 (100f, 0f, 0f), root.transform).transform;
		Transform store = Board ("StoreBikesBoard", screens, 0f);
		Transform bonus = Board ("StoreBonusBoard", screens, -3.5f);
		Transform coins = Board ("MoreCoinsBoard", screens, -7f);
		Transform help = Board ("HelpBoard", screens, 0.5f);
		Transform exit = Make.Obj ("ExitBoard", screens.position + new Vector3 (4.078739f, 30f, -6.021553f), screens).transform;

		Vector3 size = new Vector3 (2f, 1.2f, 0.2f);
		string[] storeTop = { "BTN_STORE_BACK", "BTN_STORE_LEFT", "BTN_STORE_BIKES", "BTN_STORE_BONUS", "BTN_STORE_MORECOINS", "BTN_STORE_RIGHT" };
		for (int i = 0; i < storeTop.Length; i++) {
			Button (storeTop [i], store, -12f + 3.5f * i, 7.5f, size);
		}
		GameObject totalCoin = Make.Obj ("TotalCoin", store.position + new Vector3 (12f, 7.5f, 0f), store);
		UIBikeUpgradeController upgrades = root.AddComponent<UIBikeUpgradeController> ();
		upgrades.TotalCoin = totalCoin.AddComponent<TextMesh> ();
		for (int i = 1; i <= 9; i++) {
			Button ("0" + i + (i == 5 ? "_BTN_STORE_BUY" : "_BTN_STORE_UPDATE"), store, -15f + 3f * i, 4f, size);
		}
		Button ("BTN_BONUS_LEFT", bonus, -12f, 0f, size);
		for (int i = 1; i <= 7; i++) {
			Button ("0" + i + "_BTN_STORE_BONUS_BUY", bonus, -12f + 3f * i, 0f, size);
		}
		Button ("BTN_BONUS_RIGHT", bonus, 12f, 0f, size);
		Button ("TEX_BUY_2000", coins, -4f, 0f, size);
		Button ("TEX_BUY_4500", coins, 0f, 0f, size);
		Button ("TEX_BUY_10000", coins, 4f, 0f, size);
		Button ("BTN_HELP_LEFT", help, -12f, 0f, size);
		Button ("BTN_HELP_RIGHT", help, -9f, 0f, size);
		Button ("BTN_BACK", help, 12f, 0f, size);
		Vector3 exitSize = new Vector3 (3f, 1.5f, 0.2f);
		Button ("BTN_EXIT_YES", exit, -2f, 0f, exitSize);
		Button ("BTN_EXIT_NO", exit, 2f, 0f, exitSize);

		GameObject background = Make.Obj ("LevelSelectionBackground", screens.position + new Vector3 (4.078739f, 0f, 5f), screens);
		background.SetActive (false);

		UICameraController cameraController = root.AddComponent<UICameraController> ();
		cameraController.myBackGround = background;
		cameraController.menuView = MenuView;
		cameraController.screenView = ScreenView;

		UIButtonManager buttons = root.AddComponent<UIButtonManager> ();
		buttons.UICamera = camera;
		buttons.currentBoard = new GameObject[] { store.gameObject, bonus.gameObject, coins.gameObject, help.gameObject, exit.gameObject };
		// the menu's UI stands apart from the levels' world, out of the main cameras' sight
		root.transform.position = new Vector3 (0f, -1000f, 0f);
	}

	static Transform Board (string name, Transform screens, float y)
	{
		return Make.Obj (name, screens.position + new Vector3 (4.078739f, y, 0f), screens).transform;
	}

	// A 3D menu button: found by its tag through the UI camera, it plays the clip of that name.
	static void Button (string tag, Transform board, float x, float y, Vector3 size)
	{
		GameObject button = Make.Obj (tag, board.position + new Vector3 (x, y, 0f), board);
		Make.Box (button, size, false, tag);
		Make.Clips (button, 0.5f, tag);
	}
}

using UnityEngine;

// Level2 and Level3: the robbery. Salman starts at x = 0 on the ground floor (y = 0) and walks along x;
// every level object is a trigger box across his path (z = 0). Level3 adds an upper floor (y = 4) with
// tables 7-17, reached by the stair doors at x = 16, the computer letter pad and the computer.
public static class RobberyScene
{
	const float FloorHeight = 4f;

	public static void Build ()
	{
		bool isLevel3 = Application.loadedLevelName == "Level3";

		GameObject mainCamera = Make.Obj ("Main Camera", new Vector3 (4f, 3f, -30f));
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera> ();

		// Ground floor, left to right: letter pad (Level3: upstairs), locked door, key 2, locker, switch,
		// Salman, tables 1-5, guard, key 1, stair door, key lock, table 6.
		GameObject letterPad = Spot ("LetterPad", isLevel3 ? new Vector3 (12f, FloorHeight, 0f) : new Vector3 (-12f, 0f, 0f));
		letterPad.AddComponent<LetterPopup> ();
		Spot ("DoorLock1", new Vector3 (-10f, 0f, 0f)).AddComponent<DoorLock1> ();
		Spot ("DoorKey2", new Vector3 (-8f, 0f, 0f)).AddComponent<DoorKey2> ();
		Spot ("Locker", new Vector3 (-6f, 0f, 0f)).AddComponent<PasswordController> ();
		CameraPan1stLevel cameraPan = Spot ("Switch", new Vector3 (-4f, 0f, 0f)).AddComponent<CameraPan1stLevel> ();
		Make.Box (Make.Obj ("Guard", new Vector3 (12f, 0f, 0f)), new Vector3 (1f, 2f, 4f), true, "enemy");
		Spot ("DoorKey1", new Vector3 (14f, 0f, 0f)).AddComponent<DoorKey1> ();
		Spot ("KeyLock2", new Vector3 (18f, 0f, 0f)).AddComponent<KeyLock2> ();

		Transform[] tables = new Transform[isLevel3 ? 17 : 6];
		int[] tableMoney = new int[tables.Length];
		for (int i = 0; i < tables.Length; i++) {
			Vector3 position;
			if (i < 5) {
				position = new Vector3 (2f + 2f * i, 0f, 1f);
			} else if (i == 5) {
				position = new Vector3 (20f, 0f, 1f);
			} else {
				position = new Vector3 (-10f + 2f * (i - 6), FloorHeight, 1f);
			}
			GameObject table = Make.Obj ("Table" + (i + 1), position);
			Make.Box (table, new Vector3 (1.2f, 2f, 4f), true);
			tables [i] = table.transform;
			tableMoney [i] = 200 + 100 * (i % 4);
		}
		cameraPan.objective = tables [5];

		Transform[] doors = new Transform[isLevel3 ? 2 : 0];
		if (isLevel3) {
			doors [0] = Spot ("StairDoor0", new Vector3 (16f, 0f, 0f)).transform;
			doors [1] = Spot ("StairDoor1", new Vector3 (16f, FloorHeight, 0f)).transform;
			HackingCamera computer = Spot ("Computer", new Vector3 (14f, FloorHeight, 0f)).AddComponent<HackingCamera> ();
			computer.securityCameras = new GameObject[] {
				Make.Obj ("SecurityCamera1", new Vector3 (0f, 2.5f, 3f)),
				Make.Obj ("SecurityCamera2", new Vector3 (0f, FloorHeight + 2.5f, 3f))
			};
		}

		InGameController controller = new GameObject ("InGameController").AddComponent<InGameController> ();
		controller.levelTime = isLevel3 ? 240 : 180;
		controller.tableMoney = tableMoney;
		controller.startTime = 2f;
		controller.noiseFallSpeed = 20f;

		GameObject salmanObject = Make.Obj ("Salman", Vector3.zero);
		salmanObject.tag = "Player";
		salmanObject.AddComponent<CharacterController> ().radius = 0.4f;
		Salman salman = salmanObject.AddComponent<Salman> ();
		salman.walkSpeed = 3f;
		salman.noiseSpeed = 30f;
		salman.tables = tables;
		salman.doors = doors;
		salman.floorHeight = FloorHeight;
	}

	// A level object: a 1 x 2 x 4 trigger box across Salman's path.
	static GameObject Spot (string name, Vector3 position)
	{
		GameObject go = Make.Obj (name, position);
		Make.Box (go, new Vector3 (1f, 2f, 4f), true);
		return go;
	}
}

/*
 * Builds a race scene from code. One camera target carries the main camera and the lanes, and both
 * riders are given it. A PatternManager gets three road patterns laid end to end along z, the lane
 * anchors, and templates for cars, skid patches, power-ups, a ramp, cone rows and coin sets. Each
 * template goes through Host.MakePrefab, which takes it out of the live objects. Only the first
 * pattern is active at load, and both riders reach BikeManager inactive.
 */
using UnityEngine;

// BIKE1, BIKE2, BIKE3: the race. The road is three patterns, each a third of BikeController's lap;
// lanes ride ahead of the rider, where PatternManager places what it pools from the prefabs below.
public static class RaceScene
{
	/// <summary>
	/// Cars and cones are put on this layer, and each rider's sphereCastLayer is the mask with only
	/// this bit set (1 &lt;&lt; 8 = 256), so the mask picks out exactly those obstacles.
	/// </summary>
	const int ObstacleLayer = 8;
	/// <summary>
	/// A lap of 4674.394 split three ways gives about 1558.131 per pattern; pattern i spans z from
	/// i times this to (i + 1) times this.
	/// </summary>
	const float PatternLength = 4674.394f / 3f;

	public static void Build ()
	{
		Transform cameraTarget = Make.Obj ("CameraTarget", Vector3.zero).transform;
		GameObject mainCamera = Make.Obj ("Main Camera", new Vector3 (0f, 3f, -8f), cameraTarget);
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera> ();
		// As children of the camera target, the lanes and the camera keep their offsets from it
		// wherever it moves.
		Transform lanes = Make.Obj ("Lanes", new Vector3 (0f, 0f, 150f), cameraTarget).transform;
		GUIText countDown = Make.Obj ("CountDown", new Vector3 (0.5f, 0.5f, 0f)).AddComponent<GUIText> ();
		new GameObject ("Timer").AddComponent<TimerScript> ();

		BikeManager bikeManager = new GameObject ("BikeManager").AddComponent<BikeManager> ();
		// Both riders share the same camera target, lanes and countdown text; only the one named
		// Bike is built with isBikeActive true.
		bikeManager.Cycle = Rider ("Cycle", false, cameraTarget, lanes, countDown);
		bikeManager.Bike = Rider ("Bike", true, cameraTarget, lanes, countDown);

		PatternManager patterns = new GameObject ("PatternManager").AddComponent<PatternManager> ();
		patterns.Lanes = new Transform[3];
		for (int i = 0; i < 3; i++) {
			// The three lanes sit at x -5, 0 and 5 under the lanes object; for example, lane 2 is
			// at x 5, 150 units ahead.
			patterns.Lanes [i] = Make.Obj ("Lane" + i, lanes.position + new Vector3 (-5f + 5f * i, 0f, 0f), lanes).transform;
		}
		patterns.Patterns = new PatternScript[3];
		for (int i = 0; i < 3; i++) {
			GameObject pattern = Make.Obj ("Pattern" + i, new Vector3 (0f, 0f, i * PatternLength));
			patterns.Patterns [i] = pattern.AddComponent<PatternScript> ();
			patterns.Patterns [i].tail = pattern.transform;
			// For pattern 1, the tail is at z 1558.131, the head at 3116.263, the middle trigger
			// at 2337.197 and the off trigger 20 past the tail, at 1578.131.
			patterns.Patterns [i].head = Make.Obj ("Head", new Vector3 (0f, 0f, (i + 1) * PatternLength), pattern.transform).transform;
			Make.Box (Make.Obj ("PatternCollider", new Vector3 (0f, 0f, (i + 0.5f) * PatternLength), pattern.transform), new Vector3 (30f, 10f, 10f), true, "patternCollider");
			Make.Box (Make.Obj ("PatternOffCollider", new Vector3 (0f, 0f, i * PatternLength + 20f), pattern.transform), new Vector3 (30f, 10f, 10f), true, "patternOffCollider");
			// Patterns 1 and 2 are fully built but left inactive.
			pattern.SetActive (i == 0);
		}
		// As a child of pattern 0, 100 units in, the finish line is hidden along with that pattern
		// as well as by its own SetActive(false).
		GameObject finish = Make.Obj ("FinishedLine", new Vector3 (0f, 0f, 100f), patterns.Patterns [0].transform);
		Make.Box (finish, new Vector3 (30f, 10f, 10f), true, "finishedLine");
		finish.SetActive (false);
		patterns.finishedLine = finish.transform;
		patterns.maxCarsToVisible = 10;

		patterns.Taxi = Car ("Taxi");
		patterns.Bus = Car ("Bus");
		patterns.Container = Car ("Container");
		patterns.MUV_Truck = Car ("MUV_Truck");
		patterns.Van = Car ("Van");
		patterns.car_05 = Car ("car_05");
		patterns.car_06 = Car ("car_06");
		// The three skid patches differ only by name; they share the roadpatch tag and the same
		// trigger size.
		patterns.Obstacle_Skidpatch1 = Trigger ("Skidpatch1", new Vector3 (3f, 1f, 4f), "roadpatch");
		patterns.Obstacle_Skidpatch2 = Trigger ("Skidpatch2", new Vector3 (3f, 1f, 4f), "roadpatch");
		patterns.Obstacle_Skidpatch3 = Trigger ("Skidpatch3", new Vector3 (3f, 1f, 4f), "roadpatch");
		patterns.powerShield = Trigger ("PowerShield", Vector3.one, "powerShield");
		patterns.powerTimer = Trigger ("PowerTimer", Vector3.one, "powerTime");

		GameObject ramp = Make.Obj ("Ramp", Vector3.zero);
		RampScript rampScript = ramp.AddComponent<RampScript> ();
		// The ramp carries two triggers: its own, tagged ramp, and its RampNear child, 3 units
		// further along z, tagged rampNear.
		rampScript.boxCollider = Make.Box (ramp, new Vector3 (3f, 1f, 4f), true, "ramp");
		rampScript.rampRenderer = ramp.AddComponent<MeshRenderer> ();
		Make.Box (Make.Obj ("RampNear", new Vector3 (0f, 0f, 3f), ramp.transform), new Vector3 (3f, 1f, 2f), true, "rampNear");
		Host.MakePrefab (ramp);
		patterns.Ramp = ramp.transform;

		// The step is scaled by -1, 0 and 1, so cone_3V lays its three cones across x and cone_3H
		// lays them along z.
		patterns.cone_3V = Cones ("cone_3V", Vector3.right);
		patterns.cone_3H = Cones ("cone_3H", Vector3.forward);

		GameObject coins = new GameObject ("CoinsSet");
		for (int i = 0; i < 5; i++) {
			// Five coins are placed 4 units apart along z and 1 unit up, all under one CoinsSet
			// template.
			GameObject coin = Make.Obj ("Coin", new Vector3 (0f, 1f, 4f * i), coins.transform);
			Make.Box (coin, Vector3.one, true, "coins");
			coin.AddComponent<MeshRenderer> ();
			coin.AddComponent<coins_flotate> ();
		}
		Host.MakePrefab (coins);
		patterns.coinsSet = coins.transform;

		Roadside ();
	}

	static GameObject Rider (string name, bool isBike, Transform cameraTarget, Transform lanes, GUIText countDown)
	{
		GameObject rider = new GameObject (name);
		rider.tag = "bike";
		rider.AddComponent<AudioSource> ();
		BikeController bike = rider.AddComponent<BikeController> ();
		bike.bikeCharacterController = rider.AddComponent<CharacterController> ();
		bike.bikeCharacterController.radius = 0.5f;
		bike.isBikeActive = isBike;
		bike.CameraTarget = cameraTarget;
		bike.LanesObject = lanes;
		bike.guiCountDown = countDown;
		bike.brakeSpeed = 20f;
		bike.sphereCastLayer = 1 << ObstacleLayer;
		GameObject model = Make.Obj ("Model", Vector3.zero, rider.transform);
		model.AddComponent<MeshRenderer> ();
		bike.Mychild = model.transform;
		bike.animaitonChild = Make.Clips (model, 1f, "idleLegDown", "legIdleToSittingidle", "idle", "skid", "jump", "winAction");
		bike.backWheel = Make.Obj ("BackWheel", new Vector3 (0f, 0.5f, -1f), rider.transform).transform;
		bike.backlight = Make.Obj ("Backlight", new Vector3 (0f, 1f, -1f), rider.transform).AddComponent<MeshRenderer> ();
		bike.hitPos = Make.Obj ("HitPos", new Vector3 (0f, 1f, 1.5f), rider.transform).transform;
		// The effects and the jump camera are placed at the rider's position as children and start
		// inactive.
		bike.fadeEffect = Inactive ("FadeEffect", rider.transform);
		bike.jumpCamera = Inactive ("JumpCamera", rider.transform);
		bike.smokeTRail = Inactive ("SmokeTrail", rider.transform);
		bike.NitroTrail = Inactive ("NitroTrail", rider.transform);
		// The hit effect is not a child of the rider; each rider makes its own template of it.
		GameObject hitEffect = new GameObject ("HitEffect");
		Host.MakePrefab (hitEffect);
		bike.bikeHitEffect = hitEffect.transform;
		// The rider is switched off only after every part is attached.
		rider.SetActive (false);
		return rider;
	}

	static Transform Inactive (string name, Transform parent)
	{
		GameObject go = Make.Obj (name, parent.position, parent);
		go.SetActive (false);
		return go.transform;
	}

	static Transform Car (string name)
	{
		GameObject car = new GameObject (name);
		car.layer = ObstacleLayer;
		// The flag is false here, where the trigger helpers pass true, and no tag is given.
		Make.Box (car, new Vector3 (2.5f, 2f, 5f), false);
		car.AddComponent<MeshRenderer> ();
		car.AddComponent<CarScript> ();
		Host.MakePrefab (car);
		return car.transform;
	}

	static Transform Trigger (string name, Vector3 size, string tag)
	{
		GameObject go = new GameObject (name);
		Make.Box (go, size, true, tag);
		go.AddComponent<MeshRenderer> ();
		Host.MakePrefab (go);
		return go.transform;
	}

	static Transform Cones (string name, Vector3 step)
	{
		GameObject cones = new GameObject (name);
		for (int i = -1; i <= 1; i++) {
			GameObject cone = Make.Obj ("cone", step * i, cones.transform);
			cone.layer = ObstacleLayer;
			Make.Box (cone, new Vector3 (0.5f, 1f, 0.5f), false);
			// Each cone gets its own Rigidbody, unlike the cars.
			cone.AddComponent<Rigidbody> ();
			cone.AddComponent<MeshRenderer> ();
			cone.AddComponent<BlinkScript> ();
		}
		Host.MakePrefab (cones);
		return cones.transform;
	}

	// Roadside blocks under CombineChildren: two materials, so it makes one combined mesh for each.
	static void Roadside ()
	{
		GameObject group = Make.Obj ("Roadside", new Vector3 (12f, 0f, 0f));
		// The blocks alternate between the two materials by index: blocks 0 and 2 use the first,
		// and blocks 1 and 3 the second.
		Material[] materials = { new Material (), new Material () };
		for (int i = 0; i < 4; i++) {
			// The blocks are spaced 30 apart along z at x 12.
			GameObject block = Make.Obj ("Block" + i, new Vector3 (12f, 0f, 30f * i), group.transform);
			Mesh quad = new Mesh ();
			// A unit quad in the y-z plane made of triangles 0-1-2 and 0-2-3, with normals along
			// -x, toward the lanes at x -5 to 5.
			quad.vertices = new Vector3[] { Vector3.zero, Vector3.up, Vector3.up + Vector3.forward, Vector3.forward };
			quad.normals = new Vector3[] { Vector3.left, Vector3.left, Vector3.left, Vector3.left };
			quad.uv = new Vector2[] { Vector2.zero, Vector2.up, Vector2.one, Vector2.right };
			quad.triangles = new int[] { 0, 1, 2, 0, 2, 3 };
			block.AddComponent<MeshFilter> ().sharedMesh = quad;
			block.AddComponent<MeshRenderer> ().sharedMaterials = new Material[] { materials [i % 2] };
		}
		// Added after all the blocks and their materials exist.
		group.AddComponent<CombineChildren> ();
	}
}

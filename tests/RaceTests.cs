/*
 * Rides the first race through the example's scenes, then checks its rules one by one. Helpers
 * read the rider, road, clock and seconds left through the shared singletons. Other helpers put
 * the rider in the lane corridor, move pooled road objects or drop prefab copies straight ahead,
 * and step frames until a condition holds. Distances are checked as shares of Lap times the lap
 * count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The race through the example's scenes, then the rules it rests on.
public class RaceTests
{
	/// <summary>
	/// Distance bars and distTravelled divide At.magnitude by Lap times the laps, so a rider two
	/// laps into a four-lap race reads one half.
	/// </summary>
	const float Lap = 4674.394f;
	static BikeController Rider => BikeController.SharedInstance;
	static PatternManager Road => PatternManager.SharedInstance;
	static TimerScript Clock => TimerScript.SharedInstance;
	static Vector3 At => Rider.transform.position;
	/// <summary>
	/// Seconds left on the clock: 3:58 gives 238.
	/// </summary>
	static int Left => Clock.minutes * 60 + Clock.seconds;

	// A saved game (first-run values and the given ones) booted; TEX_LEVEL_1 tapped, the race on.
	static void Saved (params (string key, int value)[] prefs)
	{
		Host.Reset ();
		foreach (string k in new[] { "nitroSpeed", "maxBikeSpeed", "accelerationValue", "maxHealth" }) {
			PlayerPrefs.SetInt ("upgradeCycle_" + k, 1);
			// First-run levels: every cycle stat is 1. On the bike, maxBikeSpeed and maxHealth
			// (the names starting with m) are 1, and nitroSpeed and accelerationValue are 3.
			PlayerPrefs.SetInt ("upgradeBike_" + k, k [0] == 'm' ? 1 : 3);
		}
		// The two pairs appended after the given ones are written last, so they always win.
		// SetPlayerPref makes the boot load these values rather than reset them.
		foreach (var (key, value) in prefs.Append (("SetPlayerPref", 1)).Append (("levelUnlock", 1))) PlayerPrefs.SetInt (key, value);
		Scenes.Register ();
		Host.LoadScene ("MAIN_MENU");
		Host.Run (10f);
		Play.TapButton ("TEX_LEVEL_1");
		Host.Run (12f);
	}

	// Nothing random lands between the lanes: the rider rides there, things are put in its path.
	static void Corridor (float z) => Rider.transform.position = new Vector3 (2.5f, 0f, z);
	/// <summary>
	/// The object keeps its own height and is lined up with the rider, dz ahead.
	/// </summary>
	static Vector3 Path (Transform t, float dz) => new Vector3 (At.x, t.position.y, At.z + dz);
	static Transform Ahead (Transform t, float dz) { t.position = Path (t, dz); return t; }
	static Transform Drop (Transform prefab, float dz) => (Transform)Object.Instantiate (prefab, Path (prefab, dz), Quaternion.identity);
	static bool Until (Func<bool> done, float seconds)
	{
		// Counts 50 frames per second and checks done before each frame. The final check is the
		// result, so a condition met on the last frame still passes.
		for (int i = 0; i < seconds * 50 && !done (); i++) Host.Frame ();
		return done ();
	}
	static void Expect (Func<bool> done, float seconds) => Assert.True (Until (done, seconds));
	static Host.Draw Image (string name) => Host.Draws.LastOrDefault (d => d.Kind == "image" && d.Text == name);
	static void Hop (string gate, int pattern)
	{
		// Starting 6 units short of the gate, 0.3 s of riding carries the rider through its
		// trigger.
		Corridor (Road.Patterns [pattern].transform.Find (gate).position.z - 6f);
		Host.Run (0.3f);
	}

	[Fact]
	public void SavedBikeRidesWithItsUpgrades ()
	{
		Saved (("isBikeActive", 1), ("upgradeBike_nitroSpeed", 5), ("upgradeBike_maxBikeSpeed", 3), ("upgradeBike_maxHealth", 3), ("upgradeBike_accelerationValue", 5));
		// isBikeActive set to 1 puts the Bike in with no Cycle, and maxHealth level 3 starts it at
		// 150 health.
		Assert.True (Rider.name == "Bike" && !GameObject.Find ("Cycle") && Rider.health == 150f);
		Corridor (At.z);
		Host.Run (14f);
		Assert.InRange (Rider.bikeSpeed, 89f, 90.01f);
		Assert.NotNull (Image ("NITRO_5"));
	}

	[Fact]
	public void CountdownLapsClockAndRoadAhead ()
	{
		Play.Boot ();
		Play.TapButton ("TEX_LEVEL_1");
		var shown = new List<string> ();
		Until (() => {
			string t = Host.Draws.LastOrDefault (d => d.Kind == "text")?.Text;
			// Only changes of the last drawn text are kept, so each countdown value appears once.
			if (t != null && (shown.Count == 0 || shown [^1] != t)) shown.Add (t);
			return Rider && Rider.isReadyToGo;
		}, 14f);
		Assert.Equal (new[] { "3", "2", "1", "GO" }, shown);
		Assert.Equal (4, Road.totalLaps);
		// Four laps give 240 s, one minute per lap; a tick may already have passed.
		Assert.InRange (Left, 239, 240);
		Host.Run (3f);
		var placed = Object.FindObjectsOfType (typeof(Collider)).Select (c => ((Component)c).transform)
			.Where (t => t.position.x < 1000f && t.tag is "Untagged" or "roadpatch" or "ramp" or "rampNear" or "coins").ToList ();
		Assert.True (placed.Any (t => t.GetComponent<CarScript> ()) && placed.Any (t => t.GetComponent<coins_flotate> ()));
		// Objects parked at x 1000 were skipped above. Every placed object is more than 20 units
		// ahead and within 1 unit of a lane at -5, 0 or 5.
		Assert.All (placed, t => Assert.True (t.position.z > At.z + 20f && new[] { -5f, 0f, 5f }.Any (x => Math.Abs (t.position.x - x) <= 1f)));
		(Clock.minutes, Clock.seconds) = (3, 1);
		Expect (() => Clock.seconds != 1, 1.1f);
		Assert.Equal ("03:00", Clock.timeLabel);
	}

	[Fact]
	public void TiltBrakeNitroAndHud ()
	{
		Saved (("upgradeCycle_nitroSpeed", 2));
		float x = At.x;
		Host.Tilt (0.3f);
		Host.Run (0.5f);
		Host.Tilt (0f);
		Assert.True (At.x > x + 1f);
		Corridor (At.z);
		// Riding for 5 s refills to the cycle's level-2 cap of two charges.
		Host.Run (5f);
		Assert.Equal (2, Rider.nitroCount);
		// The nitro button spends one charge and lifts the speed above maxBikeSpeed.
		Host.Tap (902f, 582f);
		Host.Run (1f);
		Assert.True (Rider.bikeSpeed > Rider.maxBikeSpeed && Rider.isNitroActivated && Rider.nitroCount == 1);
		// Holding the brake corner slows the rider below 40 and lights the backlight, which goes
		// off soon after release.
		Host.Hold (69f, 582f, 1.5f);
		Assert.True (Rider.bikeSpeed < 40f && Rider.backlight.enabled);
		Expect (() => !Rider.backlight.enabled, 0.1f);
		Assert.True (Play.Drawn (Clock.timeLabel) != null && Play.Drawn ("0") != null);
		// The health bar is 1.5 wide per point, so 90 health is 135 wide. The distance bar is 279
		// wide at four full laps.
		Assert.Equal (1.5f * Rider.health, Image ("HEALTH").Rect.width, 2);
		Assert.Equal (279f * At.magnitude / (Lap * 4), Image ("DIST_TRAVELLED").Rect.width, 1);
	}

	[Fact]
	public void RoadEvents ()
	{
		Play.Level ("TEX_LEVEL_1");
		Corridor (At.z);
		Renderer car = Ahead (Road._Taxi [0], 20f).renderer;
		// A taxi costs 10 of the first-run 100 health. The car hides, then is parked at x 1000 and
		// shown again.
		Expect (() => Rider.health == 90f, 2f);
		Expect (() => !car.enabled, 0.1f);
		Expect (() => car.transform.position.x == 1000f && car.enabled, 1.5f);
		Assert.Equal (135f, Image ("HEALTH").Rect.width, 2);
		Ahead (Road._skidPatch1 [0], 10f);
		// A skid patch costs 5 more, a shield gives back 10, and a cone costs 10 and is knocked
		// away before it is destroyed.
		Expect (() => Rider.currentState == BIKE_STATES.SKID && Rider.health == 85f, 1f);
		Transform shield = Ahead (Road.shieldPower [0], 15f);
		Expect (() => shield.position.x == 1000f && Rider.health == 95f, 1f);
		Until (() => !Rider.isHitToObstacle, 2f);
		Transform cone = Drop (Road.cone_3V, 15f).GetChild (1);
		Vector3 coneAt = cone.position;
		Expect (() => Rider.health == 85f && cone.position != coneAt, 1f);
		Expect (() => !cone, 1.5f);
		Clock.minutes = 2;
		int left = Left;
		Transform time = Ahead (Road.timePower [0], 10f);
		Expect (() => time.position.x == 1000f, 1f);
		// A time pickup on the cycle adds 14 to 15 s from two minutes left.
		Assert.InRange (Left - left, 14, 15);
		Ahead (Road._ramp [0], 10f);
		// A ramp puts the rider in JUMP with slowed time, and landing restores IDLE and a
		// timeScale of 1.
		Expect (() => Rider.currentState == BIKE_STATES.JUMP && Time.timeScale < 1f, 1f);
		Expect (() => Rider.currentState == BIKE_STATES.IDLE && Time.timeScale == 1f, 3f);
		Transform coin = Drop (Road.coinsSet, 5f).GetChild (0);
		Expect (() => Rider.rewardCoinsCollected == 1, 1f);
		Vector3 eye = Camera.main.transform.position;
		Host.Run (0.3f);
		// seen from where the camera was when the coin was taken
		Vector3 hud = Camera.main.WorldToScreenPoint (coin.position + Camera.main.transform.position - eye);
		// The taken coin flies to the coin counter's screen point, near (839.5, 576.5).
		Assert.True (Math.Abs (hud.x - 839.5f) < 0.1f && Math.Abs (hud.y - 576.5f) < 0.1f);
		Assert.NotNull (Play.Drawn (Rider.rewardCoinsCollected.ToString ()));
		Expect (() => !coin, 1.5f);
	}

	[Fact]
	public void LastLapFinishWins ()
	{
		Play.Level ("TEX_LEVEL_1");
		// Starting one lap short of the total, three pattern gates close the lap, wrap the pattern
		// id to 0 and show the finish line.
		Road.LapCount = Road.totalLaps - 1;
		for (int i = 0; i < 3; i++) Hop ("PatternCollider", i);
		Assert.True (Road.LapCount == 4 && Road.currentPatternId == 0 && Road.finishedLine.gameObject.activeInHierarchy);
		Corridor (Road.finishedLine.position.z - 20f);
		Rider.setCurrentStateTo (BIKE_STATES.JUMP);
		// Jumping near the finish slows time to 0.2; crossing the line wins and restores 1.
		Expect (() => Time.timeScale == 0.2f, 1f);
		Corridor (Road.finishedLine.position.z - 2f);
		Expect (() => PopUpManager.SharedInstance.isLevelClearBike, 3f);
		Assert.Equal (1f, Time.timeScale);
		// Full health wins 3 stars and unlocks level 2, and totalGameCoins reads 3 x 50 plus the
		// seconds left.
		Assert.Equal ((BIKE_STATES.WIN_ACTION, 3, 2, 150 + Left, LEANTWEEN_STATES.LEVELCLEARED_BIKE_POPUP),
			(Rider.currentState, Rider.rewardStars, PlayerPrefs.GetInt ("levelUnlock"), PlayerPrefs.GetInt ("totalGameCoins"), LeanTweenManager.SharedInstance.currentTween));
	}

	[Fact]
	public void NoHealthLoses ()
	{
		Play.Level ("TEX_LEVEL_1");
		Corridor (At.z);
		Rider.health = 10f;
		Ahead (Road._Bus [0], 20f);
		Expect (() => PopUpManager.SharedInstance.isLevelFailedBike, 2f);
		Host.Run (1f);
		// A bus hit at 10 health drops it to 0 and fails the level, and totalGameCoins then reads
		// 10.
		Assert.Equal ((0f, 10, LEANTWEEN_STATES.LEVELFAILED_BIKE_POPUP), (Rider.health, PlayerPrefs.GetInt ("totalGameCoins"), LeanTweenManager.SharedInstance.currentTween));
	}

	[Fact]
	public void RoadsideCombinedPerMaterial ()
	{
		Play.Level ("TEX_LEVEL_1");
		Transform group = GameObject.Find ("Roadside").transform;
		var kids = Enumerable.Range (0, group.childCount).Select (group.GetChild).ToArray ();
		var blocks = kids.Where (t => t.name.StartsWith ("Block")).ToArray ();
		var combined = kids.Where (t => t.name == "Combined mesh").ToArray ();
		// Four blocks on two materials become two combined meshes, which are shown while the
		// blocks are hidden.
		Assert.True (blocks.Length == 4 && blocks.All (b => !b.renderer.enabled) && combined.Length == 2);
		foreach (Transform c in combined) {
			var mine = blocks.Where (b => b.renderer.sharedMaterial == c.renderer.sharedMaterial).ToArray ();
			var mesh = c.GetComponent<MeshFilter> ().sharedMesh;
			Assert.True (mine.Length == 2 && c.renderer.enabled);
			// The vertices are each block's own, moved by its local position, in block order. The
			// second block's indices are shifted by its first block's 4 vertices.
			Assert.Equal (mine.SelectMany (b => b.GetComponent<MeshFilter> ().sharedMesh.vertices.Select (v => v + b.localPosition)), mesh.vertices);
			Assert.Equal (new[] { 0, 1, 2, 0, 2, 3, 4, 5, 6, 4, 6, 7 }, mesh.triangles);
			Assert.Equal ((8, 8), (mesh.normals.Length, mesh.uv.Length));
		}
	}

	/// <summary>
	/// Above 60 health gives 3 stars, 60 gives 2 and 40 gives 1. The reward is stars x 50 plus
	/// seconds left plus coins taken: 2 stars, 230 s and 5 coins make 335, added to the saved 100.
	/// </summary>
	[Theory]
	[InlineData (40f, 1)]
	[InlineData (60f, 2)]
	[InlineData (61f, 3)]
	public void StarsByHealthAndRewardSum (float health, int stars)
	{
		Saved (("totalGameCoins", 100));
		Corridor (At.z);
		Drop (Road.coinsSet, 5f);
		Road.finishedLine.gameObject.SetActive (true);
		Expect (() => Rider.rewardCoinsCollected == 5, 1f);
		Rider.health = health;
		Expect (() => PopUpManager.SharedInstance.isLevelClearBike, 3f);
		Assert.Equal ((stars, stars * 50 + Left + 5), (Rider.rewardStars, Rider.rewardTotatReward));
		Assert.Equal (100 + Rider.rewardTotatReward, PlayerPrefs.GetInt ("totalGameCoins"));
	}

	/// <summary>
	/// Running out of time pays by the share of the whole race ridden: 10% ends with 10 coins, 30%
	/// with 20, 50% with 30, and 70% or more with 40.
	/// </summary>
	[Theory]
	[InlineData (0.1f, 10)]
	[InlineData (0.3f, 20)]
	[InlineData (0.5f, 30)]
	[InlineData (0.7f, 40)]
	[InlineData (0.9f, 40)]
	public void ClockOutConsolationByDistance (float share, int coins)
	{
		Play.Level ("TEX_LEVEL_1");
		Corridor (share * Lap * 4);
		(Clock.minutes, Clock.seconds) = (0, 2);
		Expect (() => PopUpManager.SharedInstance.isLevelFailedBike, 3f);
		Assert.Equal (("00:00", false, coins), (Clock.timeLabel, Clock.isTimeclockStarted, PlayerPrefs.GetInt ("totalGameCoins")));
	}

	/// <summary>
	/// Each row gives the levels for nitro, speed, health and acceleration, then the stats they
	/// yield. For example, bike nitro level 3 gives 3 charges at nitro speed 65, with top speed 80,
	/// health 100 and acceleration 1.2.
	/// </summary>
	[Theory]
	[InlineData ("upgradeBike_", 3, 1, 1, 3, 65, 80f, 100, 1.2f)]
	[InlineData ("upgradeBike_", 4, 2, 2, 4, 80, 85f, 125, 1.5f)]
	[InlineData ("upgradeCycle_", 1, 1, 1, 1, 60, 70f, 100, 0.3f)]
	[InlineData ("upgradeCycle_", 2, 2, 2, 2, 70, 75f, 125, 0.5f)]
	[InlineData ("upgradeCycle_", 2, 3, 3, 3, 70, 80f, 150, 1f)]
	public void UpgradeTables (string of, int nitro, int speed, int health, int accel, int nitroSpeed, float top, int maxHealth, float acceleration)
	{
		Host.Reset ();
		foreach (var (key, level) in new[] { ("nitroSpeed", nitro), ("maxBikeSpeed", speed), ("maxHealth", health), ("accelerationValue", accel) })
			PlayerPrefs.SetInt (of + key, level);
		var bike = new GameObject ().AddComponent<BikeController> ();
		if (of == "upgradeBike_") bike.UpgradeBike (); else bike.UpgradeCycle ();
		int Private (string f) => (int)typeof(BikeController).GetField (f, BindingFlags.Instance | BindingFlags.NonPublic).GetValue (bike);
		Assert.Equal ((nitro, nitroSpeed, top, maxHealth, acceleration), (Private ("maxNitroCount"), Private ("nitroSpeed"), bike.maxBikeSpeed, bike.maxHealth, bike.accelerationValue));
	}

	[Theory]
	[InlineData (1, 0, 5)]
	[InlineData (0, 1, 23)]
	public void TimeAddsRollIntoMinutesCappedAtTotal (int bike, int bonus, int added)
	{
		Saved (("isBikeActive", bike), ("pushTime", bonus));
		Corridor (At.z);
		Clock.stopClock ();
		(Clock.minutes, Clock.seconds) = (1, 55);
		// From 1:55 a pickup adds 5 s on the bike without the pushTime bonus, and 23 s on the
		// cycle with it. From 3:58 the total is capped at 240.
		foreach (var (power, left) in new[] { (0, 115 + added), (1, 240) }) {
			Transform time = Ahead (Road.timePower [power], 10f);
			Expect (() => time.position.x == 1000f, 1f);
			Assert.Equal (left, Left);
			(Clock.minutes, Clock.seconds) = (3, 58);
		}
	}

	[Fact]
	public void NitroChargesToMaxDrainsRecharges ()
	{
		Saved (("isBikeActive", 1), ("upgradeBike_nitroSpeed", 4));
		Corridor (At.z);
		Host.Run (10f);
		Assert.Equal (4, Rider.nitroCount);
		Host.Tap (902f, 582f);
		Host.Run (0.6f);
		Assert.True (Rider.nitroCount == 3 && Rider.bikeSpeed > Rider.maxBikeSpeed + 10f && Rider.NitroTrail.gameObject.activeSelf);
		// each charge lasts 1.2 s, the last one too; then one charge back every 2 s after a 3 s wait
		Assert.Equal (new[] { (2, true), (1, true), (0, true), (0, false), (1, false), (2, false) },
			new[] { 1.2f, 1.2f, 1.2f, 1.2f, 2.6f, 2f }.Select (t => { Host.Run (t); return (Rider.nitroCount, Rider.isNitroActivated); }));
	}

	[Fact]
	public void PatternsChainCountLapsSwitchOffBehind ()
	{
		Play.Level ("TEX_LEVEL_1");
		for (int step = 0; step < 6; step++) {
			// The three patterns chain in turn: crossing a PatternCollider moves the next pattern
			// to the current one's head.
			int now = Road.currentPatternId, next = (now + 1) % 3;
			Hop ("PatternCollider", now);
			Assert.Equal (next, Road.currentPatternId);
			Assert.Equal (Road.Patterns [now].head.position.z, Road.Patterns [next].transform.position.z);
			Hop ("PatternOffCollider", next);
			// setPreviousPatternOff switches off only the pattern before the previous one within a lap
			Assert.Equal (step == 3, Road.Patterns [(next + 1) % 3].gameObject.activeSelf);
		}
		// Six crossings, two rounds of three, leave LapCount at 2 and the finish line hidden.
		Assert.Equal (2, Road.LapCount);
		Assert.False (Road.finishedLine.gameObject.activeInHierarchy);
	}

	[Theory]
	[InlineData ("BIKE2", 6)]
	[InlineData ("BIKE3", 8)]
	public void Bike2And3LapsAndClock (string level, int laps)
	{
		Play.Boot ();
		var game = GameManager.SharedInstance;
		game.currentState = GAME_STATE.INGAME;
		game.StartCoroutine (game.LoadInGame (level, 0.05f, false));
		Expect (() => Rider && Rider.isReadyToGo, 10f);
		Assert.Equal ((level, laps), (Application.loadedLevelName, Road.totalLaps));
		Assert.InRange (Left, laps * 60 - 1, laps * 60);
		Host.Run (2f);
		// distTravelled is the share of the whole race, the distance from the origin over Lap
		// times the laps.
		Assert.Equal (At.magnitude / (Lap * laps), Rider.distTravelled, 4);
	}
}

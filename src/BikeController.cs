/*
 * Drives the player's motorbike or bicycle (chosen by isBikeActive) through a race. Start loads
 * upgrade and bonus settings from PlayerPrefs, then the StartRace coroutine counts down before
 * isReadyToGo lets movement begin. Each FixedUpdate, handleMovement applies tilt steering, speed
 * easing, braking and obstacle checks, then the _currentState delegate installed by
 * setCurrentStateTo runs the logic for the current animation state. OnGUI reads brake and nitro
 * input into fields that handleMovement consumes, draws the HUD, and calls GameWin or GameLose
 * once GameSatus leaves 0. Track triggers advance patterns, grant power-ups and change state,
 * while InvokeRepeating timers alternately charge and spend nitro.
 */
using UnityEngine;
using System.Collections;

public class BikeController : MonoBehaviour
{


	/// <summary>
	/// Current forward speed. handleMovement eases it toward maxBikeSpeed (plus nitroSpeed) or
	/// toward brakeSpeed, and multiplies it by deltaTime to get each step's z movement.
	/// </summary>
	public float bikeSpeed = 80f;
	public float wheelRotateSpeed = 80f;
	public float bikeSideSpeed = 80f;
	public Transform myTransform;
	public Transform backWheel;
	public Transform CameraTarget;
	public Transform LanesObject;
	public Transform fadeEffect;
	/// <summary>
	/// Speed that the lerp in handleMovement approaches while braking or after the race has ended.
	/// </summary>
	public float brakeSpeed;
	public Animation animaitonChild;
	/// <summary>
	/// Nitro charge units: updateNitro adds one per tick up to maxNitroCount and updateNitroUse
	/// removes one per tick. OnGUI also adds it to IMAGE_TYPE.NITRO_0 to pick the button image.
	/// </summary>
	public int nitroCount; 
	public bool isNitroActivated;
	public bool isHitToObstacle;
	public bool isBreakApply;

	
	public float maxBikeSpeed;
	Vector3 directionVector;
	
	/// <summary>
	/// Per-state callback run every FixedUpdate after handleMovement. While it is null, FixedUpdate
	/// only moves the camera target.
	/// </summary>
	public CurrentState _currentState;

	/// <summary>
	/// Enum value of the active state; setCurrentStateTo keeps it in step with _currentState and
	/// clipName.
	/// </summary>
	public BIKE_STATES currentState;
	public delegate void CurrentState();
	public CharacterController bikeCharacterController;
	public Renderer backlight;
	
	public float health;
	public int maxHealth;
	public bool isBikeActive;
	public Transform bikeHitEffect;
	public Transform jumpCamera;
	public GUIText guiCountDown;
	/// <summary>
	/// Tilt rotation in handleMovement is applied only while the absolute accelerometer x is at
	/// most this value.
	/// </summary>
	float accelerationDeadZone = 0.4f;
	/// <summary>
	/// Added to maxBikeSpeed as the speed target while nitro is active; UpgradeBike and
	/// UpgradeCycle overwrite it for known levels.
	/// </summary>
	int nitroSpeed = 80;
	public float accelerationValue = 1.2f;
	/// <summary>
	/// Scales tilt into yaw, and into roll with 250 added. SpeedWait sets it to 0 and then 1650.
	/// </summary>
	int AcclereometerSpeed = 100;
	
	/// <summary>
	/// SmoothDamp velocity carried between frames for the tilt rotation.
	/// </summary>
	Vector3 cuV = new Vector3 (0,0,0);
	Vector3 accelaration;

	
	public bool isReadyToGo;
	
	public float tempX;
	public float tempY;
	
	/// <summary>
	/// Latch (0 or 1) so the brake sound plays once per braking, not on every GUI event.
	/// </summary>
	int playBrakesound;

	/// <summary>
	/// While true, FixedUpdate returns after moving the camera target; StartBike clears it.
	/// </summary>
	public bool isPlayingCamera = true;

	Vector3 startPos;

	/// <summary>
	/// The straight-line distance from startPos, divided by this times totalLaps, gives
	/// distTravelled.
	/// </summary>
	float oneLapDistance = 4674.394f;
	
	/// <summary>
	/// Race progress fraction; OnGUI clamps it to 0..1 before drawing the progress bar and icon.
	/// </summary>
	public float distTravelled;
	public Transform hitPos;
	bool isBlinking;
	public Transform Mychild;
	public LayerMask sphereCastLayer;
	RaycastHit hit;
	public Transform smokeTRail;
	public Transform NitroTrail;
	
	private static BikeController _instance = null;
	
	/// <summary>
	/// Charge limit, set equal to the stored nitro upgrade level.
	/// </summary>
	int maxNitroCount;
	
	
	//rewards
	public int rewardTimeBonus;
	public int rewardCoinsCollected;
	public int rewardTotatReward;
	public int rewardStars;
	public int rewardConsolation;

	/// <summary>
	/// Each isBonus field is 1 when that bonus is enabled in PlayerPrefs; Start reads them all.
	/// </summary>
	public int isBonusAutoRepair;
	public int isBonusLessDamage;
	public int isBonusTimeValue;
	public int isBonusExtraCoins;
	public int isBonusNitroFillRate;

	string clipName;
	bool isjumpFrontCameraEnable;

	
	/// <summary>
	/// 0 while the race is running: tilt is read and damage can set a loss only in that case.
	/// </summary>
	public int GameSatus;   // 1 for win and -1 for lose
	/// <summary>
	/// Lets the one-time end-of-race work in GameWin and GameLose run once, though OnGUI calls them
	/// on every GUI event.
	/// </summary>
	bool isCallOnce;

	/// <summary>
	/// Finds the first BikeController in the scene on first access and caches it; it returns null
	/// if none exists.
	/// </summary>
	public static BikeController SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(BikeController)) as
					BikeController;
			}
			return _instance;
		}
	}

	/// <summary>
	/// The upgrade call must come before health is filled so maxHealth already holds the upgraded
	/// value. The initial state is set before the countdown starts so _currentState is never null
	/// once isReadyToGo is set.
	/// </summary>
	void Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		myTransform = transform;
		startPos = myTransform.position;

		if (backlight)
		{
			backlight.enabled = false;
		}

		if (isBikeActive)
		{
			UpgradeBike();
		}
		else
			UpgradeCycle();
		// If the stored maxHealth upgrade level matches no case, maxHealth keeps its inspector
		// value.
		health = maxHealth;
		isBonusAutoRepair = PlayerPrefs.GetInt("autoRepair");
		isBonusLessDamage = PlayerPrefs.GetInt("obstacles");
		isBonusTimeValue = PlayerPrefs.GetInt("pushTime");
		isBonusExtraCoins = PlayerPrefs.GetInt("starAchive");
		isBonusNitroFillRate = PlayerPrefs.GetInt("boostNitro");
		if (isBonusAutoRepair == 1 && isBikeActive)
		{
			// Auto-repair applies only to the bike: it adds 1 health every 1.5 s, starting after
			// 0.1 s.
			InvokeRepeating("AutoRepairBonus", 0.1f, 1.5f);
		}
		
		setCurrentStateTo(BIKE_STATES.IDLE_WITH_LEG_DOWN);
		FlurryIntegration.SharedInstance.LogTimeEventsFlurry(Application.loadedLevelName);
		VenisoIntegration.SharedInstance.requestPuzzleInterstitial();
		StartBike();
		StartCoroutine(StartRace(1f));
	}

	void AutoRepairBonus()
	{
		AddHealth(1);
	}


	/// <summary>
	/// SpeedWait zeroes speed and steering at the start. Clearing isPlayingCamera lets FixedUpdate
	/// reach the movement check, which still waits on isReadyToGo.
	/// </summary>
	public void StartBike()
	{
		MySound.playSound(SOUND_CLIP.BACKGROUND, Camera.main.transform, true);
		StartCoroutine(SpeedWait());

		isPlayingCamera = false;

		fadeEffect.gameObject.SetActive(true);
	}

	/// <summary>
	/// Shows 3, 2, 1 and then GO, each for waitTime. With waitTime 1, GO appears at 3 s and
	/// movement is enabled at 4 s. Nitro charging and the seated state begin only after the
	/// countdown.
	/// </summary>
	public IEnumerator StartRace(float waitTime)
	{
		int count = 3;
		
		while (count >= 1)
		{
			
			guiCountDown.text = count.ToString();
			MySound.playSound(SOUND_CLIP.TING, guiCountDown.transform);
			yield return new WaitForSeconds(waitTime);
			count--;
		}
		
		MySound.playSound(SOUND_CLIP.TONG, guiCountDown.transform);
		guiCountDown.text = "GO";
		yield return new WaitForSeconds(waitTime);
		guiCountDown.enabled = false;
		
		isReadyToGo = true;

		guiCountDown.gameObject.SetActive(false);
		
		PatternManager.SharedInstance.setLevelDifficulty(PlayerPrefs.GetInt("LevelIndex"));
		

		MySound.playSound(isBikeActive ? SOUND_CLIP.BIKE_IDLE : SOUND_CLIP.CYCLE_IDLE, myTransform, true);

		// Charging starts after 2 s and then ticks every 0.5 s with the nitro-fill bonus, or every
		// 2 s without it.
		InvokeRepeating("updateNitro", 2f, isBonusNitroFillRate == 1 ? 0.5f : 2f);

		isjumpFrontCameraEnable = true;

		setCurrentStateTo(BIKE_STATES.IDLE_TO_SITTING_IDLE);
	}
	
	
	/// <summary>
	/// The camera target follows the bike's z on every step, including before the race starts.
	/// </summary>
	void FixedUpdate()
	{
		CameraTarget.position = new Vector3(CameraTarget.position.x, CameraTarget.position.y, myTransform.position.z);
		if (_currentState == null || isPlayingCamera)
		{
			return;
		}
		
		
		if (isReadyToGo)
		{
			handleMovement();
			_currentState();
		}
	}

	/// <summary>
	/// While paused, the method returns early, so no input is read and no HUD is drawn.
	/// </summary>
	void OnGUI()
	{

		if (GameManager.SharedInstance && GameStates.currentState == GAME_STATE.PAUSEMENU)
		{
			return;
		}

		gui.setGUIScale();
		
		
		
		if (isBikeActive)
		{
			// Braking comes from the button, a touch inside the lower-left region, or the mouse in
			// the editor, and only after the countdown. Releasing also resets the brake-sound
			// latch.
			if ((gui.RepeatButton(4, 553, 123, 86, IMAGE_TYPE.BTN_BREAK_NORMAL, IMAGE_TYPE.BTN_BREAK_ACTIVE, "") || gui.Contains_POS(0, 487, 200, 150) || (Application.isEditor && Input.GetMouseButton(0))) && isReadyToGo)
			{
				isBreakApply = true;
			}
			else
			{
				
				isBreakApply = false;
				playBrakesound = 0;
			}
		}
		else
		{
			if ((gui.RepeatButton(12, 528, 115, 108, IMAGE_TYPE.BTN_CYCLE_BREAK_NORMAL, IMAGE_TYPE.BTN_CYCLE_BREAK_ACTIVE, "") || gui.Contains_POS(0, 487, 200, 150) || (Application.isEditor && Input.GetMouseButton(0))) && isReadyToGo)
			{
				isBreakApply = true;
			}
			else
			{
				isBreakApply = false;
				playBrakesound = 0;
			}
		}
		
		// The brake sound fires once after speed drops more than 10 below max while braking. For
		// example, with maxBikeSpeed 80 it plays when speed falls below 70.
		if (bikeSpeed < maxBikeSpeed - 10 && playBrakesound == 0 && isBreakApply)
		{
			playBrakesound = 1;
			MySound.playSound(isBikeActive ? SOUND_CLIP.BIKE_BRAKE : SOUND_CLIP.CYCLE_BRAKE, CameraTarget, false);
		} else if (bikeSpeed > maxBikeSpeed - 10 && playBrakesound == 1 && !isBreakApply)
		{
			
			playBrakesound = 0;
		}
		
		
		gui.DrawTexture(852, 532, 101, 101, IMAGE_TYPE.BTN_NITRO_NORMAL);
		
		// Pressing nitro stops charging and starts spending: the first updateNitroUse tick runs at
		// once, then every 1.2 s.
		if (!isNitroActivated)
		{
						if (gui.Button(852, 532, 101, 101, IMAGE_TYPE.NITRO_0 + nitroCount, IMAGE_TYPE.NITRO_0 + nitroCount, false, null, "") || Application.isEditor && Input.GetKeyDown(KeyCode.N))
			{
				CancelInvoke("updateNitro");
				
				isNitroActivated = true;
				if (isBikeActive)
				{
					smokeTRail.gameObject.SetActive(false);
					NitroTrail.gameObject.SetActive(true);
				}

				InvokeRepeating("updateNitroUse", 0f, 1.2f);
			}
		}
		
		// These are called on every GUI event while the race is over; isCallOnce keeps their
		// one-time parts from repeating.
		if (GameSatus == 1)
		{
			GameWin();
		}
		else if (GameSatus == -1)
		{
			GameLose();
		}

		gui.DrawTexture(0, 0, 960, 62, IMAGE_TYPE.BIKE_HUD_BG);
		gui.DrawTexture(1, 2, 151, 54, IMAGE_TYPE.TIMER_BG);
		gui.Label(52.70f,9.37f, 400, 100, !TimerScript.SharedInstance.isTimeclockStarted ?  "00:00": "" + TimerScript.SharedInstance.timeLabel, 30, Color.yellow);
		
		
		gui.DrawTexture(157, 27.3f, 230, 29, IMAGE_TYPE.HEALTH_BG);
		
		
		if (isBikeActive)
		{
			gui.DrawTexture(156.82f, 2, 64, 64, IMAGE_TYPE.BIKE_ICON);
		}
		else
		{
			gui.DrawTexture(149.38f, 2.5f, 71, 63, IMAGE_TYPE.CYCLE_ICON);
		}
		
		
		// The group width clips the health image. For example, health 75 of maxHealth 150 shows 75
		// of the 150 pixels.
		gui.BeginGroup(224.5f, 32.26f, 150 * health / maxHealth, 14, "");
		gui.DrawTexture(0, 0, 150, 14, IMAGE_TYPE.HEALTH);
		gui.EndGroup();
		gui.DrawTexture(839.5f, 63.5f, 118, 31, IMAGE_TYPE.COINS);
		gui.Label(871.55f, 52.40f, 100, 50, "" + rewardCoinsCollected, 30, Color.yellow, TextAnchor.MiddleCenter);


		distTravelled = Mathf.Clamp01(distTravelled);
		
		gui.DrawTexture(579, 32.67f, 291, 14, IMAGE_TYPE.DIST_TRAVELLED_BG);
		
		gui.BeginGroup(582, 35.67f, 279 * distTravelled, 4, "");
		gui.DrawTexture(0, 0, 279, 4, IMAGE_TYPE.DIST_TRAVELLED);
		gui.EndGroup();
		// The vehicle icon slides along the 279-pixel bar in step with distTravelled.
		gui.DrawTexture(564 + 279 * distTravelled, 2.3199978f, 56, 39, isBikeActive ? IMAGE_TYPE.GT : IMAGE_TYPE.CYCLE_ICON_RED);
		
		
	}
	
	/// <summary>
	/// Holds the vehicle still at the start: steering is disabled for 0.4 s, then set to 1650.
	/// After 0.8 s more, accelerationValue becomes 0.5, replacing the value the upgrade methods set
	/// in Start.
	/// </summary>
	public IEnumerator SpeedWait()
	{
		AcclereometerSpeed = 0;
		bikeSpeed = 0;
		accelerationValue = 0.1f;
		
		yield return new WaitForSeconds(0.4f);
		
		AcclereometerSpeed = 1650;
		
		yield return new WaitForSeconds(0.8f);
		accelerationValue = 0.5f;
	}
	
	#region movement
	
	
	
	
	private void handleMovement()
	{
		
		if (GameSatus == 0)
		{
			// Tilt is read only while racing. After the race ends it decays toward 0 at a rate of
			// 10 × deltaTime, so steering settles.
			accelaration.x = Input.acceleration.x;
		}
		
		else
		{
			accelaration.x = Mathf.Lerp(accelaration.x, 0f, Time.deltaTime * 10.0f);
		}
		
		directionVector = myTransform.forward;
		
		// Braking, or any finished race, eases speed toward brakeSpeed at a rate of 1.5 ×
		// deltaTime and turns the brake light on.
		if (isBreakApply || GameSatus != 0)
		{
			bikeSpeed = Mathf.Lerp(bikeSpeed, brakeSpeed, Time.deltaTime * 1.5f);
			
			if (backlight)
			{
				backlight.enabled = true;
			}

		}
		else
		{
			
			// The target is maxBikeSpeed, plus nitroSpeed while nitro is active. For example, 80 +
			// 80 gives a target of 160, approached at accelerationValue × deltaTime.
			bikeSpeed = Mathf.Lerp(bikeSpeed, maxBikeSpeed + (isNitroActivated ? nitroSpeed : 0), Time.deltaTime * accelerationValue);
			
			
			
			if (backlight)
			{
				backlight.enabled = false;
			}
			
			if (isBikeActive)
			{
				

				
				// The bike's trails switch on actual speed, not on the nitro flag, so the nitro
				// trail stays lit until speed falls back to within 10 of max.
				if (bikeSpeed > maxBikeSpeed + 10)
				{				
					NitroTrail.gameObject.SetActive(true);
					smokeTRail.gameObject.SetActive(false);
				} 
				
				else
				{
					smokeTRail.gameObject.SetActive(true);
					NitroTrail.gameObject.SetActive(false);			
				}
			}
		}
		
		// Only z is replaced; x and y of the forward vector are kept and passed to Move as they
		// are.
		directionVector.z = Time.deltaTime * bikeSpeed;
		
		if (Mathf.Abs (accelaration.x) <= accelerationDeadZone) {
			myTransform.eulerAngles = Vector3.SmoothDamp (myTransform.eulerAngles, new Vector3 (0, accelaration.x * Time.deltaTime * AcclereometerSpeed, -accelaration.x * Time.deltaTime * (AcclereometerSpeed + 250)), ref cuV, Time.smoothDeltaTime  * 0.001f);
		}
		
		// Pins x to the range -8..8 and y to 0 before Move is applied.
		myTransform.position = new Vector3 (Mathf.Clamp (myTransform.position.x, -8f, 8f), 0, myTransform.position.z);
		
		bikeCharacterController.Move(directionVector);	
		
		//Hit Obastacle Code
		if (!isHitToObstacle && currentState != BIKE_STATES.JUMP )
		{
			// Sweeps the controller's radius 1.2 units ahead. Checks are skipped during a jump and
			// during the cooldown that waitHit clears.
			if (Physics.SphereCast(myTransform.position, bikeCharacterController.radius, transform.forward, out hit, 1.2f, sphereCastLayer))
			{
				isHitToObstacle = true;
				
					setHealthBy(isBikeActive ? 10 : 10);
				
				StartCoroutine(waitHit());
				// Cones with a rigidbody are pushed away from the hit. Any other hit object is
				// expected to carry a CarScript.
				if (hit.rigidbody && hit.transform.name.Contains("cone"))
				{
					hit.rigidbody.AddForceAtPosition(-hit.normal * 70f, hit.point);
				}
				else
					hit.transform.GetComponent<CarScript>().startBlinking();

				Instantiate(bikeHitEffect, hitPos.position, Quaternion.identity);

				
				startBlinking();
				
				MySound.playSound(isBikeActive ? SOUND_CLIP.BIKE_HIT : SOUND_CLIP.CYCLE_HIT, CameraTarget, false);
				
				// Each hit halves the vehicle to half of max speed.
				bikeSpeed = maxBikeSpeed / 2f;
			}
		}
		
		
		// For example, 2337 units from the start with totalLaps 1 gives about 0.5.
		distTravelled = Vector3.Distance(startPos, myTransform.position) / (oneLapDistance * PatternManager.SharedInstance.totalLaps);
		// Engine pitch follows the speed ratio; for example, 40 of 80 gives a pitch of 0.5.
		audio.pitch = bikeSpeed / maxBikeSpeed;
	}
	
	
	public void startBlinking()
	{
		StartCoroutine(Blink(1.2f));
	}
	
	/// <summary>
	/// Toggles Mychild every 0.02 s for 1.2 s, about 30 off/on cycles, then restarts the idle loop
	/// sound.
	/// </summary>
	IEnumerator Blink(float waitTime)
	{
		isBlinking = true;
		
		float endTime = Time.time + waitTime;	
		
		while (Time.time < endTime)
		{
			Mychild.gameObject.SetActive(false);
			yield return new WaitForSeconds(0.02f);
			
			Mychild.gameObject.SetActive(true);
			
			yield return new WaitForSeconds(0.02f);
		}
		
		isBlinking = false;

		MySound.playSound(isBikeActive ? SOUND_CLIP.BIKE_IDLE : SOUND_CLIP.CYCLE_IDLE, myTransform, true);
	}
	
	/// <summary>
	/// Obstacle cooldown: hits are ignored for 1.7 s.
	/// </summary>
	IEnumerator waitHit()
	{
		yield return new WaitForSeconds(1.7f);
		isHitToObstacle = false;
	}
	
	/// <summary>
	/// Adds one charge and caps it at maxNitroCount. When the count reaches 1 again, the NITRO clip
	/// on this transform is stopped and the idle loop restarts.
	/// </summary>
	void updateNitro()
	{
		nitroCount++;
		
		if (nitroCount >= maxNitroCount)
		{
			nitroCount = maxNitroCount;
		}
		
		if (nitroCount == 1)
		{
			MySound.StopSound(SOUND_CLIP.NITRO, transform);
			MySound.playSound(isBikeActive ? SOUND_CLIP.BIKE_IDLE : SOUND_CLIP.CYCLE_IDLE, myTransform, true);
		}

	}
	
	/// <summary>
	/// Nitro ends one tick after the count reaches 0. For example, with 3 charges the ticks at 0,
	/// 1.2 and 2.4 s leave 2, 1 and 0, and the tick at 3.6 s goes to -1, which ends nitro and
	/// restarts charging after 3 s.
	/// </summary>
	void updateNitroUse()
	{
		
		
		nitroCount--;
		
		if (nitroCount < 0)
		{
			nitroCount = 0;
			
			isNitroActivated = false;

			if (isBikeActive)
			{
				smokeTRail.gameObject.SetActive(true);
				NitroTrail.gameObject.SetActive(false);
			}

			CancelInvoke("updateNitroUse");
			InvokeRepeating("updateNitro", 3f, isBonusNitroFillRate == 1 ? 0.5f : 2f);
		}
	}
	
	/// <summary>
	/// With the less-damage bonus, a hit costs 40%; for example, 10 becomes 4. Reaching 0 sets a
	/// loss only while racing, so crossing the finish line first keeps the win.
	/// </summary>
	void setHealthBy(float value)
	{
		if (isBonusLessDamage == 1)
		{
			health -= (value * 40 * 0.01f);
		}
		else
		{
			health -= value;
		}

		if (health <= 0)
		{
			health = 0;
			
			if (GameSatus == 0)
				GameSatus = -1;
		}
	}
	
	/// <summary>
	/// Health is capped at maxHealth.
	/// </summary>
	void AddHealth(int value)
	{
		health += value;
		
		if (health >= maxHealth)
		{
			health = maxHealth;
		}
	}
	
	#region 
	
	/// <summary>
	/// Each case picks a clip name, a per-step callback and a playback speed. Some cases also have
	/// side effects (sound, camera, damage, time scale). The clip is then played at that speed.
	/// </summary>
	public void setCurrentStateTo(BIKE_STATES state)
	{
		currentState = state;
		float speed = 1f;
		

		switch (currentState)
		{
			case BIKE_STATES.IDLE_WITH_LEG_DOWN:
				clipName = "idleLegDown";
				_currentState = idleWithLegdown;
				break;
			
				
			case BIKE_STATES.IDLE_TO_SITTING_IDLE:
				clipName = "legIdleToSittingidle";
				_currentState = legIdleToSittingidle;
				break;
				
			case BIKE_STATES.IDLE:
				clipName = "idle";
				_currentState = idle;

				if (!isBikeActive)
				{
					speed = 1.5f;
				}

				MySound.playSound(isBikeActive ? SOUND_CLIP.BIKE_IDLE : SOUND_CLIP.CYCLE_IDLE, myTransform, true);
				jumpCamera.gameObject.SetActive(false);
				
				break;
				
			// Skidding costs 5 health, halves speed and starts the hit cooldown.
			case BIKE_STATES.SKID:
				clipName = "skid";
				_currentState = skid;
				StartCoroutine(waitHit());
				setHealthBy(5);

				speed = 1.3f;
				bikeSpeed = maxBikeSpeed / 2f;
				MySound.playSound(SOUND_CLIP.SKID, CameraTarget, false);
				break;
			case BIKE_STATES.JUMP:
				clipName = "jump";
				_currentState = jump;
				
				speed = 1.5f;

				if (isjumpFrontCameraEnable)
				{
					jumpCamera.gameObject.SetActive(true);
				}

				break;
				
			case BIKE_STATES.WIN_ACTION:
				clipName = "winAction";
				_currentState = winAction;
				speed = 1.2f;
				// Restores normal time in case the jump slow-motion was still in effect.
				Time.timeScale = 1f;
				break;
		}
		
		
		animaitonChild[clipName].speed = speed;
		
		animaitonChild.Play(clipName);
	}


	
	void idleWithLegdown()
	{
		
	}
	
	/// <summary>
	/// Waits for the transition clip to finish, then switches to IDLE.
	/// </summary>
	void legIdleToSittingidle()
	{
		if (!animaitonChild.isPlaying)
		{
			setCurrentStateTo(BIKE_STATES.IDLE);
		}
	}
	
	/// <summary>
	/// For the cycle, the pedalling speed follows the speed ratio × 2; for example, 35 of 70 gives
	/// 1.0. The clip is restarted whenever it stops.
	/// </summary>
	void idle()
	{
		if (!isBikeActive)
		{
			animaitonChild["idle"].speed = bikeSpeed / maxBikeSpeed * 2;
			
			if (!animaitonChild.isPlaying)
			{
				animaitonChild.Play("idle");
			}
		}
		
	}
	
	void skid()
	{
		if (!animaitonChild.isPlaying)
		{
			setCurrentStateTo(BIKE_STATES.IDLE);
		}
	}
	
	/// <summary>
	/// Slows time to 0.2 once a third of the jump clip has played, and restores it when the clip
	/// ends.
	/// </summary>
	void jump()
	{
		if (animaitonChild["jump"].normalizedTime >= 0.333f)
		{
			Time.timeScale = 0.2f;
		}
		
		if (!animaitonChild.isPlaying)
		{
			Time.timeScale = 1f;
			
			// Range(0, 100) returns 0..99, so the front jump camera is enabled for the next jump 5
			// times in 100.
			isjumpFrontCameraEnable = Random.Range(0, 100) >= 95 ? true : false;
			
			setCurrentStateTo(BIKE_STATES.IDLE);
			
		}
	}
	
	void winAction()
	{
		if (!animaitonChild.isPlaying)
		{
			animaitonChild.Stop();
		}
	}
	
	#endregion
	#endregion
	
	
	/// <summary>
	/// Trigger colliders are dispatched by tag.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		switch (other.tag)
		{
			case "patternCollider":
				PatternManager.SharedInstance.setNextPattern();
				break;
			
			case "patternOffCollider":
				PatternManager.SharedInstance.setPreviousPatternOff();
				break;
			
			case "roadpatch":
				
				
				// Road patches cause a skid unless the vehicle is jumping or nitro is active.
				if (currentState != BIKE_STATES.JUMP && !isNitroActivated)
				{
					
					setCurrentStateTo(BIKE_STATES.SKID);
				}
				
				break;
			
			case "finishedLine":
				GameSatus = 1;
				TimerScript.SharedInstance.stopClock();
				setCurrentStateTo(BIKE_STATES.WIN_ACTION);
				break;
			
			case "powerShield":

				MySound.playSound(SOUND_CLIP.POWER_UP_COLLECT, other.transform);
				AddHealth(10);
				// Collected power-ups are moved out to x = 1000 rather than destroyed.
				other.transform.position = new Vector3(1000, other.transform.position.y, other.transform.position.z);
				break;
			
			case "powerTime":
				
				MySound.playSound(SOUND_CLIP.POWER_UP_COLLECT, other.transform);
				// The time power-up adds 5 s for the bike and 15 s for the cycle.
				TimerScript.SharedInstance.addTimeSec(isBikeActive ? 5 : 15);
				other.transform.position = new Vector3(1000, other.transform.position.y, other.transform.position.z);
				break;
			
			case "ramp":
				
				// Jumps only when not braking and speed is above max minus 25; for example, with
				// max 80, speed must exceed 55.
				if (!isBreakApply && bikeSpeed > SharedInstance.maxBikeSpeed - 25)
				{
					setCurrentStateTo(BIKE_STATES.JUMP);
				} 
				
				break;
			
			case "rampNear":
				
				if (currentState != BIKE_STATES.JUMP || isHitToObstacle && currentState != BIKE_STATES.JUMP)
				{
					setCurrentStateTo(BIKE_STATES.JUMP);
					// Starts a jump unless one is already running, and sets speed to 35.
					bikeSpeed = 35;               
				}
				
				break;
			
			case "obstacle":
				
				// Only cone obstacles are handled here, and only outside the hit cooldown.
				if (!isHitToObstacle)
					
				if (other.transform.name.Contains("cone"))
				{
					StartCoroutine(waitHit());
					
					Instantiate(bikeHitEffect, hitPos.position, Quaternion.identity);
					
					startBlinking();
					
					MySound.playSound(SOUND_CLIP.BIKE_HIT, CameraTarget, false);

					bikeSpeed = maxBikeSpeed / 2f;
					
					isHitToObstacle = true;
					
					setHealthBy(isBikeActive? 10 : 10);
				}
				break;
			
			case "coins":
				
				rewardCoinsCollected++;
				
				break;
		}
	}
	
	/// <summary>
	/// Waits until the win animation finishes. Rewards are recomputed on each call; the level
	/// unlock (capped at 3), coin award, save and popup happen once.
	/// </summary>
	void GameWin()
	{
		if  (animaitonChild.isPlaying)
		{
			return;
		}

		calculateRewards(true);


		bikeSpeed = 0;
		
		if (!isCallOnce)
		{
			MySound.SharedInstance.PauseSound();
			
			
			if (PlayerPrefs.GetInt("levelUnlock") < 3 )
			{
				PlayerPrefs.SetInt("levelUnlock", PlayerPrefs.GetInt("levelUnlock") + 1);
			}
			
			GameManager.SharedInstance.levelUnlock = PlayerPrefs.GetInt("levelUnlock");
			
			FlurryIntegration.SharedInstance.endTimedEventFlurry(Application.loadedLevelName);
			
			GameManager.SharedInstance.totalGameCoins += rewardTotatReward;
			PlayerPrefs.SetInt("totalGameCoins", GameManager.SharedInstance.totalGameCoins);
			
			LeanTweenManager.SharedInstance.setCurrentTween(LEANTWEEN_STATES.LEVELCLEARED_BIKE_POPUP);
			PopUpManager.SharedInstance.isLevelClearBike = true;
			
			isCallOnce = true;
		}
	}
	
	/// <summary>
	/// Pays the consolation coins once and shows the level-failed popup.
	/// </summary>
	void GameLose()
	{
		calculateRewards(false);
		
		bikeSpeed = 0;
		
		if (!isCallOnce)
		{
			MySound.SharedInstance.PauseSound();
			
			FlurryIntegration.SharedInstance.endTimedEventFlurry(Application.loadedLevelName);
			
			GameManager.SharedInstance.totalGameCoins += rewardConsolation;
			PlayerPrefs.SetInt("totalGameCoins", GameManager.SharedInstance.totalGameCoins);

			LeanTweenManager.SharedInstance.setCurrentTween(LEANTWEEN_STATES.LEVELFAILED_BIKE_POPUP);
			PopUpManager.SharedInstance.isLevelFailedBike = true;
			
			
			isCallOnce = true;
			print("inside game lose for completion");
		}
	}


	/// <summary>
	/// The time bonus is minutes × 60 + seconds from the timer. Stars come from absolute health: at
	/// most 40 gives 1, at most 60 gives 2, and more gives 3. For example, 3 stars, 1:30 and 12
	/// coins give 150 + 90 + 12 = 252.
	/// </summary>
	void calculateRewards(bool isGameWin)
	{
		
		rewardTimeBonus = (TimerScript.SharedInstance.minutes * 60) + TimerScript.SharedInstance.seconds;

		if (isGameWin)
		{
			if (health <= 40)
			{
				rewardStars = 1;
			}
			else if (health <= 60)
			{
				rewardStars = 2;
			}
			else
			{
				rewardStars = 3;
			}
			
			rewardConsolation = 0;
		}
		else
		{
			// On a loss, coins and stars are zeroed, and the consolation amount is picked by
			// distance band.
			rewardCoinsCollected = 0;
			rewardStars = 0;
			
			if (distTravelled <= 0.2f)
			{
				rewardConsolation = 10;
			}
			else if (distTravelled <= 0.4f)
			{
				rewardConsolation = 20;
			}
			else if (distTravelled <= 0.6f)
			{
				rewardConsolation = 30;
			}
			else if (distTravelled <= 0.8f)
			{
				rewardConsolation = 40;
			}
			else 
			{
				rewardConsolation = 40;
			}
		}
		rewardTotatReward =  (rewardStars * 50) + ( rewardTimeBonus) + rewardCoinsCollected;
		
		GameManager.SharedInstance.noOfStars = rewardStars;
	}

	/// <summary>
	/// Maps stored upgrade levels to stats. Levels with no matching case leave the inspector
	/// values, except maxBikeSpeed, which defaults to 80.
	/// </summary>
	public void UpgradeBike()
	{
		
		switch (PlayerPrefs.GetInt("upgradeBike_nitroSpeed"))
		{
			case 3:
				nitroSpeed = 65;
				break;
			
			case 4:
				nitroSpeed = 80;
				break;
			
			case 5:
				nitroSpeed = 90;
				break;
		}
		
		// The charge limit equals the level, so a level-3 bike holds 3 charges.
		maxNitroCount = PlayerPrefs.GetInt("upgradeBike_nitroSpeed");
		
		
		switch (PlayerPrefs.GetInt("upgradeBike_maxBikeSpeed"))
		{
			case 1:
				maxBikeSpeed = 80f;
				break;
			
			case 2:
				maxBikeSpeed = 85f;
				break;
			
			case 3:
				maxBikeSpeed = 90f;
				break;
			default:
				maxBikeSpeed = 80f;
				break;
		}
		
		switch (PlayerPrefs.GetInt("upgradeBike_maxHealth"))
		{
			case 1:
				maxHealth = 100;
				break;
			
			case 2:
				maxHealth = 125;
				break;
			
			case 3:
				maxHealth = 150;
				break;
		}

		switch (PlayerPrefs.GetInt("upgradeBike_accelerationValue"))
		{
			case 3:
				accelerationValue = 1.2f;
				break;
			
			case 4:
				accelerationValue = 1.5f;
				break;
			
			case 5:
				accelerationValue = 2.0f;
				break;
		}
	}
	
	
	/// <summary>
	/// Same mapping for the cycle, with lower speed and acceleration tables. Levels with no
	/// matching case leave the inspector values.
	/// </summary>
	public void UpgradeCycle()
	{
		maxNitroCount = PlayerPrefs.GetInt("upgradeCycle_nitroSpeed");
		
		switch (PlayerPrefs.GetInt("upgradeCycle_nitroSpeed"))
		{
			case 1:
				nitroSpeed = 60;
				break;
			
			case 2:
				nitroSpeed = 70;
				break;
		}
		
		switch (PlayerPrefs.GetInt("upgradeCycle_maxBikeSpeed"))
		{
			case 1:
				maxBikeSpeed = 70f;
				break;
			
			case 2:
				maxBikeSpeed = 75f;
				break;
			
			case 3:
				maxBikeSpeed = 80f;
				break;
		}
		
		
		switch (PlayerPrefs.GetInt("upgradeCycle_maxHealth"))
		{
			case 1:
				maxHealth = 100;
				break;
			
			case 2:
				maxHealth = 125;
				break;
			
			case 3:
				maxHealth = 150;
				break;
		}


		
		
		
		switch (PlayerPrefs.GetInt("upgradeCycle_accelerationValue"))
		{
			case 1:
				accelerationValue = 0.3f;
				break;
			
			case 2:
				accelerationValue = 0.5f;
				break;
			case 3:
				accelerationValue = 1.0f;
				break;
		}
	}
}

/*
 * Spawns the road content for a bike level: chained track segments, pooled traffic vehicles, skid
 * patches, ramps, cones, power-ups and coin sets, placed ahead on three lanes. Start builds the
 * object pools and then schedules generatePattern, generatePowerUps and createCoinsSet on
 * repeating timers. Each generator waits until the chosen lane is far enough along z past its last
 * placement, then calls a create method that moves a pooled instance there or instantiates a new
 * one. setLevelDifficulty sets the spacings, lap count and coin quota, and starts the TimerScript
 * clock. setNextPattern and setPreviousPatternOff advance and retire the segments and count laps.
 */
using UnityEngine;
using System.Collections;
using System;

public class PatternManager : MonoBehaviour
{
    
	private static PatternManager _instance=null;
	/// <summary>
	/// Finds the PatternManager in the scene on first access and caches it; returns null if the
	/// scene has none.
	/// </summary>
	public static PatternManager SharedInstance{
		get{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(PatternManager)) as PatternManager;
			}
			return _instance;
		}
	}

	/// <summary>
	/// Once generateCars sets isRamp, its next spaced row becomes a ramp, and generateObstacles
	/// places no cones while it is set.
	/// </summary>
	private bool isgenerateObstacle,isRamp;
	public int currentPatternId=1;
	public PatternScript[] Patterns;
	public Transform[] Lanes;
	public Transform Obstacle_Skidpatch1,Obstacle_Skidpatch2, Obstacle_Skidpatch3;
	public Transform Ramp;
	public Transform cone_3V,cone_3H;
	public Transform powerShield,powerTimer;
	public Transform coinsSet;

	/// <summary>
	/// These hold the last placement per stream; a generator places again only when a lane is at
	/// least the matching next*Dist further along z.
	/// </summary>
	private Vector3 previousCarPos=Vector3.zero,previousObstaclePos=Vector3.zero,previousPowerPos=Vector3.zero;
	public int nextCarsDist=50,nextObstacleDist=50, nextPowerDist=50;
	public int LevelIndex,previousPatternId;
	/// <summary>
	/// rampCount drops on each vehicle roll in generatePattern and is set to 2 by a ramp, so two
	/// vehicle rolls must come between ramps.
	/// </summary>
	private int LaneIndex,rampCount;
	private int shieldIndex, timerIndex;
	public int LapCount, totalLaps;


	public Transform Taxi,Bus, Container, MUV_Truck, Van, car_05, car_06,finishedLine;
	/// <summary>
	/// These pools are filled by initCars and reused in turn by the create methods.
	/// </summary>
	public Transform[] _Taxi, _Bus, _Container, _MUV_Truck, _Van, _car_05, _car_06, _skidPatch1, _skidPatch2,_skidPatch3, shieldPower, timePower, _ramp, _cone;
	/// <summary>
	/// Each pool has a round-robin cursor that wraps to 0 at the pool length, so the oldest
	/// instance is the next one moved.
	/// </summary>
	private int taxiIndex,busIndex,containerIndex,muvTruckIndex,vanIndex,car5Index,car6Index,skidIndex_1,skidIndex_2,rampIndex, coneIndex;

	/// <summary>
	/// These are draw-without-replacement bags: vehicle types for getDiffrentRandomNumber and lanes
	/// for getDiffrentlaneIndex.
	/// </summary>
	private System.Collections.ArrayList AvailabelCar = new System.Collections.ArrayList();
	private System.Collections.ArrayList laneIndex = new System.Collections.ArrayList();

	/// <summary>
	/// totalcarsVisible is only read here, as the cap on vehicle spawning.
	/// </summary>
	public int totalcarsVisible, maxCarsToVisible;
	// Use this for initialization
	private void Start ()
	{
		// Both ids start at 0, so the first setNextPattern call moves pattern 1 onto pattern 0's
		// head.
		currentPatternId=0;
		previousPatternId=0;
		// initCars also starts the repeating generators; until setLevelDifficulty runs,
		// coinsSetCount is 0 and no coin sets are placed.
		initCars();

		String levelName = Application.loadedLevelName;
	

		// Level names other than these three leave LevelIndex and the stored preference unchanged.
		switch(levelName)
		{
		case "BIKE1":
			PlayerPrefs.SetInt("LevelIndex",1);
			LevelIndex=1;
			break;
		
		case "BIKE2":
			PlayerPrefs.SetInt("LevelIndex",2);
			LevelIndex=2;
			break;
		
		case "BIKE3":
			PlayerPrefs.SetInt("LevelIndex",3);
			LevelIndex=3;
			break;
		}

	}

	/// <summary>
	/// Index 1 to 3 picks laps, spacings and coin quota and starts a clock of one minute per lap,
	/// e.g. index 2 gives 6 laps and a 06:00 clock; other values change nothing.
	/// </summary>
	public void setLevelDifficulty(int index)
	{
		
		switch (index)
		{
		case 1:
			totalLaps=4;
			nextCarsDist=60;
			nextObstacleDist=70;
			nextPowerDist=110;
			TimerScript.SharedInstance.startTimeClock(totalLaps);
			nextCoinsDist=30;
			coinsSetCount=2;
			break;

		case 2:
			totalLaps=6;
			nextCarsDist=55;
			nextObstacleDist=65;
			nextPowerDist=120;
			TimerScript.SharedInstance.startTimeClock(totalLaps);
			nextCoinsDist=30;
			coinsSetCount=3;
			break;

		case 3:
			totalLaps=8;
			nextCarsDist=50;
			nextObstacleDist=60;
			nextPowerDist=130;
			TimerScript.SharedInstance.startTimeClock(totalLaps);
			nextCoinsDist=30;
			coinsSetCount=4;
			break;
		}
	}

	/// <summary>
	/// Wraps to 0 and counts a lap when the id runs past the array; e.g. with 3 patterns and
	/// current 2, current becomes 0, previous becomes 2, and the finish line shows once LapCount
	/// reaches totalLaps.
	/// </summary>
	public void setNextPattern()
	{
		previousPatternId=currentPatternId;
		currentPatternId++;
		if(currentPatternId>=Patterns.Length)
		{
			currentPatternId=0;
			LapCount++;
			if(LapCount>=totalLaps)
			{
				finishedLine.gameObject.SetActive(true);
			}
			
		}
			

		// The new segment is placed at the previous one's head so the track continues, and the
		// coin quota restarts for it.
		Patterns[currentPatternId].transform.position=Patterns[previousPatternId].head.position;
		Patterns[currentPatternId].gameObject.SetActive(true);
		coinsSetCreated=0;
	}

	/// <summary>
	/// Switches off the segment before previousPatternId, e.g. current 3 and previous 2 turn off 1;
	/// when previousPatternId is 0 nothing is switched off.
	/// </summary>
	public void setPreviousPatternOff()
	{
		if((previousPatternId-1)>=0)
		{		
			Patterns[previousPatternId-1].gameObject.SetActive(false);
		}			
	}

	/// <summary>
	/// nextCoinsDist is the minimum z gap between coin sets; it is 0 until setLevelDifficulty sets
	/// it.
	/// </summary>
	private int nextCoinsDist;

	private void initCars()
	{
		_Taxi = new Transform[3];
		_Bus = new Transform[3];
		_Container = new Transform[3];
		_MUV_Truck = new Transform[3];
		_Van = new Transform[3];
		_car_05 = new Transform[3];
		_car_06 = new Transform[3];
		_skidPatch1 = new Transform[5];
		_skidPatch2 = new Transform[5];

		shieldPower = new Transform[3];
		timePower = new Transform[3];
		_ramp = new Transform[3];
		// Sized like _ramp because createRamp moves each ramp together with the skid patch at the
		// same index.
		_skidPatch3 = new Transform[_ramp.Length];
		// createCoinsSet indexes this list, so it needs lanes before the timers start.
		for (int b = 0; b < 3; b++) {
			coinLane.Add(b);
		}

		for (int i = 0; i < _Taxi.Length; i++)
		{
			// Each pooled instance is parked at a random x from 1000 to 9999 with z 0, keeping the
			// prefab's y, until a create method moves it onto a lane.
			_Taxi[i] = Instantiate (Taxi) as Transform;
			_Taxi[i].position = new Vector3(UnityEngine.Random.Range(1000,10000),_Taxi[i].position.y,0);
		}
		
		for (int i = 0; i < _Bus.Length; i++)
		{
			_Bus[i] = Instantiate (Bus) as Transform;
			_Bus[i].position = new Vector3(UnityEngine.Random.Range(1000,10000),_Bus[i].position.y,0);
		}

		for (int i = 0; i < _Container.Length; i++)
		{
			_Container[i] = Instantiate (Container) as Transform;
			_Container[i].position = new Vector3(UnityEngine.Random.Range(1000,10000),_Container[i].position.y,0);
		}
		
		for (int i = 0; i < _MUV_Truck.Length; i++)
		{
			_MUV_Truck[i] = Instantiate (MUV_Truck) as Transform;
			_MUV_Truck[i].position = new Vector3(UnityEngine.Random.Range(1000,10000),_MUV_Truck[i].position.y,0);
		}
		
		for (int i = 0; i < _Van.Length; i++)
		{
			_Van[i] = Instantiate (Van) as Transform;
			_Van[i].position = new Vector3(UnityEngine.Random.Range(1000,10000),_Van[i].position.y,0);
		}

		for (int i = 0; i < _car_05.Length; i++)
		{
			_car_05[i] = Instantiate (car_05) as Transform;
			_car_05[i].position = new Vector3(UnityEngine.Random.Range(1000,10000),_car_05[i].position.y,0);
		}
	
		for (int i = 0; i < _car_06.Length; i++)
		{
			_car_06[i] = Instantiate (car_06) as Transform;
			_car_06[i].position = new Vector3(UnityEngine.Random.Range(1000,10000),_car_06[i].position.y,0);
		}

		for (int i = 0; i < _skidPatch1.Length; i++)
		{
			_skidPatch1[i] = Instantiate (Obstacle_Skidpatch1) as Transform;
			_skidPatch1[i].position = new Vector3(UnityEngine.Random.Range(1000,10000),_skidPatch1[i].position.y,0);
		}

		for (int i = 0; i < _skidPatch2.Length; i++)
		{
			_skidPatch2[i] = Instantiate (Obstacle_Skidpatch2) as Transform;
			_skidPatch2[i].position = new Vector3(UnityEngine.Random.Range(1000,10000),_skidPatch2[i].position.y,0);
		}

		for (int i = 0; i < shieldPower.Length; i++)
		{
			shieldPower[i] = Instantiate (powerShield) as Transform;
			shieldPower[i].position = new Vector3(UnityEngine.Random.Range(1000,10000),shieldPower[i].position.y,0);
		}
		
		for (int i = 0; i < timePower.Length; i++)
		{
			timePower[i] = Instantiate (powerTimer) as Transform;
			timePower[i].position = new Vector3(UnityEngine.Random.Range(1000,10000),timePower[i].position.y,0);
		}

		for (int i = 0; i < _ramp.Length; i++)
		{
			_ramp[i] = Instantiate (Ramp) as Transform;
			_ramp[i].position = new Vector3(UnityEngine.Random.Range(1000,10000),_ramp[i].position.y,0);


			_skidPatch3[i] = Instantiate (Obstacle_Skidpatch3) as Transform;
			_skidPatch3[i].position = new Vector3(UnityEngine.Random.Range(1000,10000),_skidPatch3[i].position.y,0);

		}

		// The timers start only after every pool exists, because the create methods index the
		// pools.
		InvokeRepeating("generatePattern",0,0.2f);
		InvokeRepeating("generatePowerUps",0,6.2f);
		InvokeRepeating("createCoinsSet",0,3.1f);
	}

	/// <summary>
	/// Returns each value in min..max once, in random order, before any value repeats: an empty bag
	/// is refilled, then a random entry is removed and returned. With 1..7, each vehicle type
	/// appears once per seven draws.
	/// </summary>
	int getDiffrentRandomNumber(int min,int max)
	{
		if(AvailabelCar.Count<=0)
		{
			for (int i = min; i <= max; i++) {
				AvailabelCar.Add(i);
			}

		}
		int pick = (int)AvailabelCar[UnityEngine.Random.Range(0, AvailabelCar.Count)];
		AvailabelCar.Remove (pick);
		return pick;
	}

	/// <summary>
	/// Uses the same scheme for lanes, so with 0..2 every three rows use each lane once.
	/// </summary>
	int getDiffrentlaneIndex(int min,int max)
	{
		
		
		if(laneIndex.Count<=0)
		{
			for (int i = min; i <= max; i++) {
				laneIndex.Add(i);
			}
			
		}
		int pick = (int)laneIndex[UnityEngine.Random.Range(0, laneIndex.Count)];
		laneIndex.Remove (pick);
		return pick;
	}
	public void generateCars()
	{
		int randomLane = UnityEngine.Random.Range(0,3);
		// Rolls of 81 to 99, which is 19%, mark an obstacle row.
		isgenerateObstacle=UnityEngine.Random.Range(0, 100) > 80 ? true : false;

		// A spaced row moves previousCarPos even when nothing is placed, for instance when the
		// vehicle cap is reached.
		if(Lanes[randomLane].position.z-previousCarPos.z>=nextCarsDist)
		{
			previousCarPos=Lanes[randomLane].position;

			if(totalcarsVisible<maxCarsToVisible && !isgenerateObstacle && !isRamp){

				// A 4% roll (96 to 99) places nothing now, but the next spaced row then takes the
				// ramp branch below.
				isRamp=UnityEngine.Random.Range(0, 100) > 95 ? true : false;
				
				if(!isRamp)
				{
					int count=getDiffrentRandomNumber(1,7);
					switch(count)
					{
					case 1:	
						createTaxi(Lanes[randomLane].position,randomLane);
						break;
					case 2:
						createBus(Lanes[randomLane].position,randomLane);
						break;					
					
					case 3:
						createVan(Lanes[randomLane].position,randomLane);
						break;
					case 4:
						createCar05(Lanes[randomLane].position,randomLane);
						break;					
					
					case 5:
						createCar06(Lanes[randomLane].position,randomLane);
						break;					
					
					case 6:
						create_MUV_Truck(Lanes[randomLane].position,randomLane);
						break;					
					
					case 7:
						createContainer(Lanes[randomLane].position,randomLane);
						break;
					}
				}
				
			}else if(isgenerateObstacle || isRamp)
			{

				// A pending ramp forces 100 and so reaches createRamp; otherwise values 0 to 79
				// split evenly between the two skid patches.
				int obstacleNum = isRamp ? 100 : UnityEngine.Random.Range(0, 80);

				isRamp=false;
				if(obstacleNum<40)
				{
					createSkidpatch_1(Lanes[randomLane].position,randomLane);
				}else if(obstacleNum<80)
				{
					createSkidpatch_2(Lanes[randomLane].position,randomLane);
				}else
				{
					createRamp(Lanes[randomLane].position,randomLane);

				}
			}
		}
	}

	public void generatePattern()
	{

		// Nothing is placed once distTravelled reaches 0.95.
		if(BikeController.SharedInstance.distTravelled < 0.95f) {
			// Spacing is measured on the lane of the previous row, before a new lane is drawn.
			if (Lanes [LaneIndex].position.z - previousCarPos.z >= nextCarsDist) {
	
				int RandomPos=UnityEngine.Random.Range(0, 100);
				LaneIndex=getDiffrentlaneIndex(0,2);


				previousCarPos=Lanes[LaneIndex].position;
				// Coins may only go in the two lanes this row did not use; the list is 0,1,2, so
				// RemoveAt by lane number removes that lane.
				coinLane.Clear();
				for (int b = 0; b < 3; b++) {
					coinLane.Add(b);
				}
				coinLane.RemoveAt(LaneIndex);

				// The roll splits as follows: 0–70 gives a vehicle if under the cap, 71–80 skid
				// patch 2, 81–90 skid patch 1, 91–95 a cone, and 96–99 a ramp only when rampCount
				// allows, otherwise an empty row.
				if(RandomPos<=70)
				{
					// rampCount drops even when the cap blocks the vehicle.
					rampCount--;	
					if(totalcarsVisible<maxCarsToVisible){			
						
						int count=getDiffrentRandomNumber(1,7);
						switch(count)
						{
						case 1:	
							createTaxi(Lanes[LaneIndex].position,LaneIndex);
							break;
						case 2:
							createBus(Lanes[LaneIndex].position,LaneIndex);
							break;					
						
						case 3:
							createVan(Lanes[LaneIndex].position,LaneIndex);
							break;
						case 4:
							createCar05(Lanes[LaneIndex].position,LaneIndex);
							break;					
						
						case 5:
							createCar06(Lanes[LaneIndex].position,LaneIndex);
							break;					
						
						case 6:
							create_MUV_Truck(Lanes[LaneIndex].position,LaneIndex);
							break;					
						
						case 7:
							createContainer(Lanes[LaneIndex].position,LaneIndex);
							break;
						}
					}
				}else if (RandomPos<=80){
					createSkidpatch_2(Lanes[LaneIndex].position,LaneIndex);
				}else if (RandomPos<=90){
					createSkidpatch_1(Lanes[LaneIndex].position,LaneIndex);					
				}
				else if (RandomPos<=95){
					createCone(Lanes[LaneIndex].position,LaneIndex);					
				}else if (RandomPos<=100 && rampCount<=0){
					rampCount=2;
					createRamp(Lanes[LaneIndex].position,LaneIndex);
				}
			}
		}

	}

	/// <summary>
	/// This cone stream has its own spacing: a 30% roll places a cone unless a ramp is pending.
	/// </summary>
	public void generateObstacles()
	{
		int randomLane = UnityEngine.Random.Range(0,3);
		int RandomPos=UnityEngine.Random.Range(0, 100);

		if(BikeController.SharedInstance.distTravelled<0.95f)
		{
			if (Lanes [randomLane].position.z - previousObstaclePos.z >= nextObstacleDist) {
				previousObstaclePos=Lanes[randomLane].position;

				if(RandomPos<30 && !isRamp){
					createCone(Lanes[randomLane].position,randomLane);
				}

			}
		}
	}

	/// <summary>
	/// Runs only after distTravelled passes 0.1: rolls 0–29 give a shield, 30–59 a timer and 60–99
	/// nothing.
	/// </summary>
	public void generatePowerUps()
	{
		int randomLane = UnityEngine.Random.Range(0,3);
		int RandomPos=UnityEngine.Random.Range(0, 100);

		if(BikeController.SharedInstance.distTravelled>0.1f)
		{
			if (Lanes [randomLane].position.z - previousPowerPos.z >= nextPowerDist) {
				previousPowerPos=Lanes[randomLane].position;
				
				if(RandomPos<30)
				{
					createShieldPower(Lanes[randomLane].position,randomLane);
				}					
				else if(RandomPos<60){
					createTimePower(Lanes[randomLane].position,randomLane);
				}
			}
		}
	}

	void createShieldPower(Vector3 position, int LaneIndex)
	{
		// Moves the next pooled item to the lane's x and z and keeps its own height; with three in
		// the pool, the fourth call reuses the first.
		shieldPower[shieldIndex].position = new Vector3 (position.x, shieldPower[shieldIndex].position.y, position.z);
		shieldIndex++;
		if (shieldIndex >= shieldPower.Length) {
			shieldIndex = 0;
		}
	}

	void createTimePower(Vector3 position, int LaneIndex)
	{
		timePower[timerIndex].position = new Vector3 (position.x, timePower[timerIndex].position.y, position.z);
		timerIndex++;
		if (timerIndex >= timePower.Length) {
			timerIndex = 0;
		}
	}

	void createTaxi(Vector3 position, int LaneIndex)
	{
		_Taxi[taxiIndex].position = new Vector3 (position.x, _Taxi[taxiIndex].position.y, position.z);
		// Each vehicle also receives its lane number on CarScript.
		_Taxi[taxiIndex].GetComponent<CarScript>().LaneIndex=LaneIndex;
		taxiIndex++;
		if (taxiIndex >= _Taxi.Length) {
			taxiIndex = 0;
		}
	}

	void createBus(Vector3 position, int LaneIndex)
	{
		_Bus[busIndex].position = new Vector3 (position.x, _Bus[busIndex].position.y, position.z);
		_Bus[busIndex].GetComponent<CarScript>().LaneIndex=LaneIndex;
		busIndex++;
		if (busIndex >= _Bus.Length) {
			busIndex = 0;
		}
	}

	void createContainer(Vector3 position, int LaneIndex)
	{
		_Container[containerIndex].position = new Vector3 (position.x, _Container[containerIndex].position.y, position.z);
		_Container[containerIndex].GetComponent<CarScript>().LaneIndex=LaneIndex;
		containerIndex++;
		if (containerIndex >= _Container.Length) {
			containerIndex = 0;
		}
	}

	void create_MUV_Truck(Vector3 position, int LaneIndex)
	{
		_MUV_Truck[muvTruckIndex].position = new Vector3 (position.x, _MUV_Truck[muvTruckIndex].position.y, position.z);
		_MUV_Truck[muvTruckIndex].GetComponent<CarScript>().LaneIndex=LaneIndex;
		muvTruckIndex++;
		if (muvTruckIndex >= _MUV_Truck.Length) {
			muvTruckIndex = 0;
		}
	}

	void createVan(Vector3 position, int LaneIndex)
	{
		_Van[vanIndex].position = new Vector3 (position.x, _Van[vanIndex].position.y, position.z);
		_Van[vanIndex].GetComponent<CarScript>().LaneIndex=LaneIndex;
		vanIndex++;
		if (vanIndex >= _Van.Length) {
			vanIndex = 0;
		}
	}

	void createCar05(Vector3 position, int LaneIndex)
	{
		_car_05[car5Index].position = new Vector3 (position.x, _car_05[car5Index].position.y, position.z);
		_car_05[car5Index].GetComponent<CarScript>().LaneIndex=LaneIndex;
		car5Index++;
		if (car5Index >= _car_05.Length) {
			car5Index = 0;
		}
	}

	void createCar06(Vector3 position, int LaneIndex)
	{
		_car_06[car6Index].position = new Vector3 (position.x, _car_06[car6Index].position.y, position.z);
		_car_06[car6Index].GetComponent<CarScript>().LaneIndex=LaneIndex;
		car6Index++;
		if (car6Index >= _car_06.Length) {
			car6Index = 0;
		}
	}

	void createSkidpatch_1(Vector3 position, int LaneIndex)
	{
		_skidPatch1[skidIndex_1].position = new Vector3 (position.x, _skidPatch1[skidIndex_1].position.y, position.z);
		skidIndex_1++;
		if (skidIndex_1 >= _skidPatch1.Length) {
			skidIndex_1 = 0;
		}
	}

	void createSkidpatch_2(Vector3 position, int LaneIndex)
	{
		_skidPatch2[skidIndex_2].position = new Vector3 (position.x, _skidPatch2[skidIndex_2].position.y, position.z);
		skidIndex_2++;
		if (skidIndex_2 >= _skidPatch2.Length) {
			skidIndex_2 = 0;
		}
	}
	
	void createRamp(Vector3 position, int LaneIndex)
	{

		_ramp[rampIndex].position = new Vector3 (position.x, _ramp[rampIndex].position.y, position.z);
		// The paired skid patch goes at x 0, 4 units further along z than the ramp.
		_skidPatch3 [rampIndex].position = new Vector3 (0, _skidPatch3 [rampIndex].position.y, position.z+4);

		rampIndex++;
		if (rampIndex >= _ramp.Length) {
			rampIndex = 0;
		}
	}
	
	/// <summary>
	/// Cones are not pooled: each call instantiates a new one, vertical for rolls 0–50 and
	/// horizontal for 51–99.
	/// </summary>
	void createCone(Vector3 position, int LaneIndex){
		int variant=UnityEngine.Random.Range(0,100);
		if(variant<=50)
		{
			Instantiate (cone_3V, new Vector3 (position.x, cone_3V.position.y, position.z), Quaternion.identity);
		}else
		{
			Instantiate (cone_3H, new Vector3 (position.x, cone_3H.position.y, position.z), Quaternion.identity);			
		}		
	}

	/// <summary>
	/// Lanes allowed for coins, rebuilt by each generatePattern row.
	/// </summary>
	System.Collections.ArrayList coinLane = new System.Collections.ArrayList();
	Vector3 previousCoinsPos;
	private int coinsSetCount,coinsSetCreated;
	private int coinLaneIndex;

	/// <summary>
	/// Places a new set only if the lane is at least nextCoinsDist past the last set and this
	/// segment's quota is not used up; e.g. level 2 allows 3 sets per segment, 30 apart.
	/// </summary>
	void createCoinsSet()
	{
		int LaneIndex=(int)coinLane[UnityEngine.Random.Range(0,coinLane.Count)];


		if(Lanes [LaneIndex].position.z - previousCoinsPos.z >= nextCoinsDist)
		{
			if(coinsSetCreated<coinsSetCount)
			{
				coinsSetCreated++;
				previousCoinsPos=Lanes[LaneIndex].position;
				Instantiate (coinsSet, new Vector3 (previousCoinsPos.x, coinsSet.position.y, previousCoinsPos.z), Quaternion.identity);
	
			}

		}
	}
}

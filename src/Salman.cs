/*
 * Moves the robber along x with a CharacterController, making noise that InGameController tracks,
 * and finds each frame which table he stands at. Robbing is timed by how long the action is held
 * at a table; stair doors give his floor and move him one floor at a time.
 */
using UnityEngine;
using System.Collections;

// The robber. He walks along x in front of the tables; floors are floorHeight apart (floor 0 where he starts).
public class Salman : MonoBehaviour
{
	private static Salman _instance= null;
	public static Salman SharedInstance{
		get{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(Salman)) as Salman;
			}
			return _instance;
		}
	}

	public SALMAN_STATES currentState;
	public float walkSpeed = 3f;
	public float noiseSpeed = 30f;
	public Transform[] tables;
	public Transform[] doors;
	public float floorHeight = 4f;
	public bool isEnemyColliding;
	/// <summary>
	/// Table number counted from 1; -1 when he is at none.
	/// </summary>
	public int currentTableNo = -1;
	public bool[] TablesMoneyEarnedOrNot;
	public int currentfloorNo = -1;
	public bool canMoveDown;
	private CharacterController controller;
	private GameObject enemy;
	private float groundY;
	private float robbingTime;

	void Start ()
	{
		controller = GetComponent<CharacterController> ();
		groundY = transform.position.y;
		TablesMoneyEarnedOrNot = new bool[tables.Length];
	}

	void Update ()
	{
		currentTableNo = -1;
		for (int i = 0; i < tables.Length; i++) {
			if (tables [i].collider.bounds.Contains (transform.position)) {
				// If boxes overlap, the last table in the array wins.
				currentTableNo = i + 1;
			}
		}
	}

	public void setCurrentStateTo (SALMAN_STATES state)
	{
		currentState = state;
		if (state == SALMAN_STATES.PUNCH) {
			// PUNCH needs the guard stored by OnTriggerEnter first.
			enemy.SetActive (false);
			isEnemyColliding = false;
		}
	}

	public void moveLeft ()
	{
		walk (-1f);
	}

	public void moveRight ()
	{
		walk (1f);
	}

	void walk (float direction)
	{
		currentState = SALMAN_STATES.WALKING;
		// Walking resets the rob timer, so leaving a table restarts the hold.
		robbingTime = 0f;
		transform.eulerAngles = new Vector3 (0f, 90f * direction, 0f);
		controller.Move (new Vector3 (direction * walkSpeed * Time.deltaTime, 0f, 0f));
		// At 30 a second, just under 5 seconds of walking reaches the 149 alarm.
		InGameController.SharedInstance.noiseValue += noiseSpeed * Time.deltaTime;
	}

	public void turnTheSalman ()
	{
		// Faces +z (yaw 0) when the table is at or in front of him, else turns around; a table at
		// z 1 against his z 0 gives 0.
		transform.eulerAngles = new Vector3 (0f, tables [currentTableNo - 1].position.z >= transform.position.z ? 0f : 180f, 0f);
	}

	// Called every frame the action button is held at the table: robbed once held for time seconds.
	public void robTheMoney (float time)
	{
		InGameController.SharedInstance.isRobProgressBarShow = true;
		robbingTime += Time.deltaTime;
		if (robbingTime >= time) {
			robbingTime = 0f;
			InGameController.SharedInstance.isRobProgressBarShow = false;
			TablesMoneyEarnedOrNot [currentTableNo - 1] = true;
			InGameController.SharedInstance.addMoney (InGameController.SharedInstance.tableMoney [currentTableNo - 1]);
			InGameController.SharedInstance.checkAfterCompletion ();
		}
	}

	public void findCurrentDoor ()
	{
		currentfloorNo = -1;
		foreach (Transform door in doors) {
			if (door.collider.bounds.Contains (transform.position)) {
				// A door at y 4 with ground 0 and floorHeight 4 is floor 1; the ground door is
				// floor 0.
				currentfloorNo = Mathf.RoundToInt ((door.position.y - groundY) / floorHeight);
			}
		}
		canMoveDown = currentfloorNo > 0;
	}

	public void moveUp ()
	{
		StartCoroutine (changeFloor (floorHeight));
	}

	public void moveDown ()
	{
		StartCoroutine (changeFloor (-floorHeight));
	}

	IEnumerator changeFloor (float step)
	{
		float y = transform.position.y;
		float targetY = y + step;
		// MoveTowards lands exactly on targetY, so the loop ends; 4 units at 3 a second takes
		// about 1.3 seconds.
		while (y != targetY) {
			y = Mathf.MoveTowards (y, targetY, walkSpeed * Time.deltaTime);
			transform.position = new Vector3 (transform.position.x, y, transform.position.z);
			yield return null;
		}
		// Clears the input flags so the next up or down press is taken.
		InGameController.SharedInstance.pressBtnOnce = false;
		InGameController.SharedInstance.actionforUpordownPressed = false;
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag ("enemy")) {
			enemy = other.gameObject;
			isEnemyColliding = true;
		}
	}
}

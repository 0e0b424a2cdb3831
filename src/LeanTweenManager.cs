/*
 * Slides one board at a time from where it started to inViewPosition at slideSpeed units a second,
 * in local coordinates. Boards are picked by casting LEANTWEEN_STATES to an index, so the enum's
 * order must match the boards array.
 */
using UnityEngine;

public class LeanTweenManager : MonoBehaviour
{
	private static LeanTweenManager _instance= null;
	public static LeanTweenManager SharedInstance{
		get{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(LeanTweenManager)) as LeanTweenManager;
			}
			return _instance;
		}
	}

	public Transform[] boards;
	public Vector3 inViewPosition;
	public float slideSpeed = 40f;
	public LEANTWEEN_STATES currentTween;
	Vector3[] outOfViewPosition;
	bool isSliding;

	void Awake ()
	{
		DontDestroyOnLoad (gameObject);
		outOfViewPosition = new Vector3[boards.Length];
		for (int i = 0; i < boards.Length; i++) {
			// Each board's starting local position is kept as the place it slides in from on every
			// later call.
			outOfViewPosition [i] = boards [i].localPosition;
		}
	}

	// The board comes in from where the scene put it; a closed (inactive) board is shown again.
	public void setCurrentTween (LEANTWEEN_STATES state)
	{
		currentTween = state;
		Transform board = boards [(int)state];
		board.gameObject.SetActive (true);
		board.localPosition = outOfViewPosition [(int)state];
		isSliding = true;
	}

	void Update ()
	{
		if (isSliding) {
			Transform board = boards [(int)currentTween];
			board.localPosition = Vector3.MoveTowards (board.localPosition, inViewPosition, slideSpeed * Time.deltaTime);
			isSliding = board.localPosition != inViewPosition;
		}
	}
}

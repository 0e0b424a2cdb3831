using UnityEngine;

// The switch: the action here pans the main camera to the objective and back.
public class CameraPan1stLevel : MonoBehaviour
{
	/// <summary>
	/// Found once by type and then cached. The scene must hold one of these for the switch action.
	/// </summary>
	private static CameraPan1stLevel _instance= null;
	public static CameraPan1stLevel SharedInstance{
		get{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(CameraPan1stLevel)) as CameraPan1stLevel;
			}
			return _instance;
		}
	}

	public Transform objective;
	public float panSpeed = 10f;
	private bool isMoving;
	private bool isMovingBack;
	private Vector3 cameraStartPos;

	public void setMovingflagTrue ()
	{
		// pressed again mid-pan: keep the first start, or the camera comes back short of it
		if (!isMoving) {
			cameraStartPos = Camera.main.transform.position;
		}
		isMoving = true;
		isMovingBack = false;
	}

	void Update ()
	{
		// The flag is refreshed every frame from whether Salman's pivot is inside this collider.
		InGameController.SharedInstance.isButtonSwitch = collider.bounds.Contains (Salman.SharedInstance.transform.position);
		if (isMoving) {
			Transform cameraTransform = Camera.main.transform;
			// The camera keeps the z it had at the start. It pans to the objective's x and y, then
			// back to the start.
			Vector3 target = isMovingBack ? cameraStartPos : new Vector3 (objective.position.x, objective.position.y, cameraStartPos.z);
			cameraTransform.position = Vector3.MoveTowards (cameraTransform.position, target, panSpeed * Time.deltaTime);
			// MoveTowards lands exactly on the target, so this equality test ends each leg.
			if (cameraTransform.position == target) {
				if (isMovingBack) {
					isMoving = false;
					// Clearing this flag gives movement and the action button back.
					InGameController.SharedInstance.isObjectiveCameraPanning = false;
				} else {
					isMovingBack = true;
				}
			}
		}
	}
}

/*
 * Reports each frame whether Salman stands in the locker, and makes a new random locker password
 * on request, kept in a static field.
 */
using UnityEngine;

// The locker.
public class PasswordController : MonoBehaviour
{
	private static PasswordController _instance= null;
	public static PasswordController SharedInstance{
		get{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(PasswordController)) as PasswordController;
			}
			return _instance;
		}
	}

	public static string passwordGenrator = string.Empty;
	public bool isLokerPassword;

	public void setLockerPassword ()
	{
		// Range's upper bound is exclusive: always four digits, 1000 to 9999.
		passwordGenrator = Random.Range (1000, 10000).ToString ();
	}

	void Update ()
	{
		InGameController.SharedInstance.insideLocker = collider.bounds.Contains (Salman.SharedInstance.transform.position);
	}
}

using UnityEngine;

// While one exists, GameManager hides the robbery controls.
public class DragController : MonoBehaviour
{
	/// <summary>
	/// Only presence is checked. While none exists, the type lookup repeats on every access.
	/// </summary>
	private static DragController _instance= null;
	public static DragController SharedInstance{
		get{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(DragController)) as DragController;
			}
			return _instance;
		}
	}
}

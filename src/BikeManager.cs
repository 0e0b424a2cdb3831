/*
 * Enables the cycle object when the stored isBikeActive flag is 0, and the bike object otherwise,
 * then hides the UI camera background. SharedInstance lazily finds and caches the scene's
 * instance.
 */
using UnityEngine;

public class BikeManager : MonoBehaviour
{
	
	public GameObject Cycle;
	public GameObject Bike;
	
	#region Singleton
	private static BikeManager _instance = null;
	
	public static BikeManager SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(BikeManager)) as BikeManager;
			}
			return _instance;
		}
	}
	#endregion
	
	
	// Use this for initialization
	
	void Awake()
	{
		if (PlayerPrefs.GetInt("isBikeActive") == 0)
			Cycle.SetActive(true);
		else
			Bike.SetActive(true);
		
		
		UICameraController.SharedInstance.myBackGround.SetActive(false);
	}
}

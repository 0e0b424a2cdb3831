using UnityEngine;

public class UIBikeUpgradeController : MonoBehaviour
{
	private static UIBikeUpgradeController _instance= null;
	public static UIBikeUpgradeController SharedInstance{
		get{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(UIBikeUpgradeController)) as UIBikeUpgradeController;
			}
			return _instance;
		}
	}

	public TextMesh TotalCoin;
	// Only their lengths are read: the store sells an upgrade while its level is below the length.
	public int[] CycleNitrous = new int[2];
	public int[] CycleAcceleration = new int[3];
	public int[] BikeNitrous = new int[5];
	public int[] BikeAcceleration = new int[5];
	/// <summary>
	/// Paired with bonusPurchased by index, so both arrays keep seven entries in the same order.
	/// </summary>
	public string[] bonusID = { "autoRepair", "obstacles", "pushTime", "starAchive", "robbing", "robberyTime", "boostNitro" };
	public bool[] bonusPurchased = new bool[7];

	void Awake ()
	{
		// Kept across scene loads, so SharedInstance still finds it.
		DontDestroyOnLoad (gameObject);
	}
}

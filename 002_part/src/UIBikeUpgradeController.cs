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
	// Coin price of each upgrade level, level 1 first.
	public int[] CycleNitrous = { 0, 500 };
	public int[] CycleAcceleration = { 0, 400, 800 };
	public int[] BikeNitrous = { 0, 0, 0, 1500, 3000 };
	public int[] BikeAcceleration = { 0, 0, 0, 1200, 2500 };
	public string[] bonusID = { "autoRepair", "obstacles", "pushTime", "starAchive", "robbing", "robberyTime", "boostNitro" };
	public bool[] bonusPurchased = new bool[7];

	void Awake ()
	{
		DontDestroyOnLoad (gameObject);
	}

	void Start ()
	{
		for (int i = 0; i < bonusID.Length; i++) {
			bonusPurchased [i] = PlayerPrefs.GetInt (bonusID [i]) == 1;
		}
	}
}

/*
 * Keeps an object alive across scenes that sends the interstitial ad unit id set in the inspector
 * to the AdmofiAndroid plugin to load an ad, and later asks the plugin to show it.
 */
using UnityEngine;

public class VenisoIntegration : MonoBehaviour
{
	private static VenisoIntegration _instance= null;
	public static VenisoIntegration SharedInstance{
		get{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(VenisoIntegration)) as VenisoIntegration;
			}
			return _instance;
		}
	}

	public string interstitialAdUnitId;

	void Awake ()
	{
		DontDestroyOnLoad (gameObject);
	}

	public void requestPuzzleInterstitial ()
	{
		AdmofiAndroid.requestInterstitalAd1 (interstitialAdUnitId);
	}

	public void showFullScreenAdPuzzle ()
	{
		AdmofiAndroid.showInterstitalAd1 ();
	}
}

/*
 * Draws a test screen of immediate-mode buttons every GUI pass, each calling the Android ad
 * wrapper: banner controls on the left, interstitial and hide-banner controls on the right.
 */
using UnityEngine;

public class AdmofiUIManager : MonoBehaviour
{ 
	string _bannerAdUnitId = "YOUR_BANNER_AD_UNIT_ID";
	string _interstitialAdUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";  
	
	void OnGUI()
	{
		float startY = 5;
		float startX = 5;
		// Button size is 160x40 when both screen sides are under 800, else 320x80; a 1280x720
		// screen gets 320x80.
		float width = Screen.width < 800 && Screen.height < 800 ? 160 : 320;
		float height = Screen.width < 800 && Screen.height < 800 ? 40 : 80;
		float heightPadded = height + 10;
		
		if( GUI.Button( new Rect( startX, startY, width, height ), "Show Ad Banner" ) )
 		{
			AdmofiAndroid.createBanner( _bannerAdUnitId, AdmofiAdPlacement.BottomCenter );
 		}

		if( GUI.Button( new Rect( startX, startY += heightPadded, width, height ), "Destroy Banner" ) )
 		{
			AdmofiAndroid.destroyBanner();
 		}

		// Right-aligns the second column with a 5-pixel margin, e.g. 1280 - 320 - 5 = 955.
		startX = Screen.width - width - 5;
		startY = 5;

		if( GUI.Button( new Rect( startX, startY, width, height ), "Request Interstitial" ) )
		{
			AdmofiAndroid.requestInterstitalAd1( _interstitialAdUnitId );
		}

		if( GUI.Button( new Rect( startX, startY += heightPadded, width, height ), "Show Interstitial" ) )
		{
			AdmofiAndroid.showInterstitalAd1();
		}

		
		if( GUI.Button( new Rect( startX, startY += heightPadded, width, height ), "Hide Banner" ) )
		{
			AdmofiAndroid.hideBanner( true );
		}
		
	} // OnGUI ()
} // AdmofiUIManager

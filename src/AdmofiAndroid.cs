using UnityEngine;

/// <summary>
/// The plugin receives each value as its int position, TopLeft 0 through BottomRight 6. Reordering
/// or inserting members changes what the plugin receives.
/// </summary>
public enum AdmofiAdPlacement
{
	TopLeft,
	TopCenter,
	TopRight,
	Centered,
	BottomLeft,
	BottomCenter,
	BottomRight
}

/// <summary>
/// Static wrapper over the Java plugin object. Every call does nothing off Android, where _plugin
/// stays null.
/// </summary>
public class AdmofiAndroid
{
	static AndroidJavaObject _plugin;

	static AdmofiAndroid()
	{
		// On other platforms _plugin is never assigned, which is why each method below repeats the
		// platform check before touching it.
		if( Application.platform == RuntimePlatform.Android )
		{
			// The using disposes only the class handle. The instance it returns is kept in
			// _plugin.
			using( var pluginClass = new AndroidJavaClass( "com.admofi.sdk.lib.and.unity.AdmofiUnityPlugin" ) )
				_plugin = pluginClass.CallStatic<AndroidJavaObject>( "instance" );
		}
	} // Static ()
	
	#region Android
	
	/// <summary>
	/// set your own partner id
	/// </summary>
	/// <param name="adPartnerID">your own partner id</param>
	public static void setpartnerid(string adPartnerID)
	{
		// This check must come before _plugin is used, or editor and non-Android builds throw on
		// the null field.
		if( Application.platform != RuntimePlatform.Android )
			return;
		
		_plugin.Call( "setPartnerID", adPartnerID );
	} // setpartnerid ()
	
	/// <summary>
	/// Creates the banner AD.
	/// </summary>
	/// <param name="adUnitId">The Admofi App and AD Unit ID to use</param>
	/// <param name="position">The position on the screen where the banner should be placed.</param>
	public static void createBanner(string adUnitId, AdmofiAdPlacement position)
	{
		if( Application.platform != RuntimePlatform.Android )
			return;
		
		// The placement is sent as an int; see AdmofiAdPlacement for the mapping.
		_plugin.Call( "showBannerAd", adUnitId, (int)position );
	} // createBanner ()
	
	/// <summary>
	/// Hides the banner AD.
	/// 
	/// <b>NOTE: Admofi caches the latest Banner AD returned, this allows quicker loading of Banners that have hidden.</b>
	/// </summary>
	public static void hideBanner(bool shouldHide)
	{
		if( Application.platform != RuntimePlatform.Android )
			return;
		
		// shouldHide is passed through unchanged, so the same call serves to hide or show the
		// banner again.
		_plugin.Call( "hideBannerAd", shouldHide );
	} // hideBanner ()
	
	/// <summary>
	/// Destroys the banner AD.
	/// 
	/// <b>NOTE: Admofi does not cache destroyed Banner AD. You will need to create a new Banner AD after calling </b>
	/// </summary>
	public static void destroyBanner()
	{
		if( Application.platform != RuntimePlatform.Android )
			return;
		
		_plugin.Call( "destroyBannerAd" );
	} // destroyBanner ()
	
	/// <summary>
	/// Refreshes the banner AD.
	/// </summary>
	public static void refreshBanner()
	{
		if( Application.platform != RuntimePlatform.Android )
			return;
		
		_plugin.Call( "refreshBannerAd" );
	} // refreshBanner ()
	
	/// <summary>
	/// Creates the banner AD -2.
	/// </summary>
	/// <param name="adUnitId">The Admofi App and AD Unit ID to use</param>
	/// <param name="position">The position on the screen where the banner should be placed.</param>
	public static void createBanner1(string adUnitId, AdmofiAdPlacement position)
	{
		if( Application.platform != RuntimePlatform.Android )
			return;
		
		// The names with a 1 suffix address a second banner with its own show, hide, destroy and
		// refresh calls.
		_plugin.Call( "showBannerAd1", adUnitId, (int)position );
	} // createBanner1 ()
	
	/// <summary>
	/// Hides the banner AD-2.
	/// 
	/// <b>NOTE: Admofi caches the latest Banner AD returned, this allows quicker loading of Banners that have hidden.</b>
	/// </summary>
	public static void hideBanner1(bool shouldHide)
	{
		if( Application.platform != RuntimePlatform.Android )
			return;
		
		_plugin.Call( "hideBannerAd1", shouldHide );
	} // hideBanner1 ()
	
	/// <summary>
	/// Destroys the banner AD-2.
	/// 
	/// <b>NOTE: Admofi does not cache destroyed Banner AD. You will need to create a new Banner AD after calling </b>
	/// </summary>
	public static void destroyBanner1()
	{
		if( Application.platform != RuntimePlatform.Android )
			return;
		
		_plugin.Call( "destroyBannerAd1" );
	} // destroyBanner1 ()
	
	/// <summary>
	/// Refreshes the banner AD-2.
	/// </summary>
	public static void refreshBanner1()
	{
		if( Application.platform != RuntimePlatform.Android )
			return;
		
		_plugin.Call( "refreshBannerAd1" );
	} // refreshBanner1 ()

	public static void requestInterstitalAd1(string adUnitId)
	{
		if( Application.platform != RuntimePlatform.Android )
			return;

		// Java methods are looked up by exact string at runtime, so a mismatched name fails only
		// when called, not at compile time.
		_plugin.Call( "requestInterstitalAd1", adUnitId );
	} // requestInterstitalAd1 ()

	public static void requestInterstitalAd2(string adUnitId)
	{
		if( Application.platform != RuntimePlatform.Android )
			return;
		
		_plugin.Call( "requestInterstitalAd2", adUnitId );
	} // requestInterstitalAd2 ()

	public static void requestInterstitalAd3(string adUnitId)
	{
		if( Application.platform != RuntimePlatform.Android )
			return;
		
		_plugin.Call( "requestInterstitalAd3", adUnitId );
	} // requestInterstitalAd3 ()

	public static void requestInterstitalAd4(string adUnitId)
	{
		if( Application.platform != RuntimePlatform.Android )
			return;
		
		_plugin.Call( "requestInterstitalAd4", adUnitId );
	} // requestInterstitalAd4 ()

	public static void refreshInterstitalAd1()
	{
		if( Application.platform != RuntimePlatform.Android )
			return;
		
		// The refresh names spell "Interstitial" while the request and show names use
		// "Interstital". Each string must match its Java method as is.
		_plugin.Call( "refreshInterstitialAd1" );
	} // refreshInterstitalAd1 ()

	public static void refreshInterstitalAd2()
	{
		if( Application.platform != RuntimePlatform.Android )
			return;
		
		_plugin.Call( "refreshInterstitialAd2" );
	} // refreshInterstitalAd2 ()

	public static void refreshInterstitalAd3()
	{
		if( Application.platform != RuntimePlatform.Android )
			return;
		
		_plugin.Call( "refreshInterstitialAd3" );
	} // refreshInterstitalAd3 ()

	public static void refreshInterstitalAd4()
	{
		if( Application.platform != RuntimePlatform.Android )
			return;
		
		_plugin.Call( "refreshInterstitialAd4" );
	} // refreshInterstitalAd4 ()
	
	public static void showInterstitalAd1()
	{
		if( Application.platform != RuntimePlatform.Android )
			return;
		
		_plugin.Call( "showInterstitalAd1" );
	} // showInterstitalAd1 ()
	
	public static void showInterstitalAd2()
	{
		if( Application.platform != RuntimePlatform.Android )
			return;
		
		_plugin.Call( "showInterstitalAd2" );
	} // showInterstitalAd2 ()
	
	public static void showInterstitalAd3()
	{
		if( Application.platform != RuntimePlatform.Android )
			return;
		
		_plugin.Call( "showInterstitalAd3" );
	} // showInterstitalAd3 ()

	public static void showInterstitalAd4()
	{
		if( Application.platform != RuntimePlatform.Android )
			return;
		
		_plugin.Call( "showInterstitalAd4" );
	} // showInterstitalAd4 ()
	
	#endregion
} // AdmofiAndroid

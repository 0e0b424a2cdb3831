using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// The ad SDK part on the engine stand-in.
public class AdTests
{
	const string Plugin = "com.admofi.sdk.lib.and.unity.AdmofiUnityPlugin.";

	public AdTests ()
	{
		// the plugin's instance is fetched once, by AdmofiAndroid's static constructor
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor (typeof(AdmofiAndroid).TypeHandle);
		// Reset comes after the forced static constructor, so the plugin fetch that constructor
		// makes is not in any test's expected list.
		Host.Reset ();
	}

	[Fact]
	public void AdCommandsReachTheAdmofiPlugin ()
	{
		AdmofiAndroid.setpartnerid ("partner");
		// TopRight reaches Java as its number, 2.
		AdmofiAndroid.createBanner1 ("banner", AdmofiAdPlacement.TopRight);
		AdmofiAndroid.refreshInterstitalAd2 ();
		AdmofiAndroid.showInterstitalAd4 ();
		Assert.Equal (new[] {
			Plugin + "setPartnerID(partner)",
			Plugin + "showBannerAd1(banner, 2)",
			Plugin + "refreshInterstitialAd2()",
			Plugin + "showInterstitalAd4()"
		}, Host.JavaCalls);
	}

	[Fact]
	public void AMessageFromJavaRaisesItsEvent ()
	{
		new GameObject ().AddComponent<AdmofiAndroidManager> ();
		int raised = 0;
		Action count = () => raised++;
		AdmofiAndroidManager.onAdmNoAdInterstitialEvent += count;
		Host.Send ("AdmofiAndroidManager", "onAdmNoAdInterstitial", "");
		// No handler counts this banner message; it only has to appear in the log.
		Host.Send ("AdmofiAndroidManager", "onAdmAdClickedBanner", "");
		AdmofiAndroidManager.onAdmNoAdInterstitialEvent -= count;
		Assert.Equal (1, raised);
		Assert.Contains ("onAdmAdClickedBanner", Host.Log);
	}

	[Fact]
	public void TheDemoScreensButtonsDriveThePlugin ()
	{
		new GameObject ("Admofi").AddComponent<AdmofiUIManager> ();
		Host.Frame ();
		Host.Tap (100, 40);
		Host.Tap (100, 130);
		Host.Tap (800, 40);
		Host.Tap (800, 130);
		Host.Tap (800, 220);
		Assert.Equal (new[] {
			Plugin + "showBannerAd(YOUR_BANNER_AD_UNIT_ID, 5)",
			Plugin + "destroyBannerAd()",
			Plugin + "requestInterstitalAd1(YOUR_INTERSTITIAL_AD_UNIT_ID)",
			Plugin + "showInterstitalAd1()",
			Plugin + "hideBannerAd(True)"
		}, Host.JavaCalls);
	}

	[Fact]
	public void TheAutoLaunchServiceStartsWithNoAdToShow ()
	{
		// With ads allowed, the SettingAds call carries True. After OnDestroy no ad is pending.
		AutoInterface.isAllowAd = true;
		AutoInterface.intAds ();
		AutoInterface.OnDestroy ();
		const string Service = "com.syrenix.autotest.AutoLaunchService.";
		Assert.Equal (new[] {
			"com.unity3d.player.UnityPlayer.currentActivity",
			Service + "SettingAds(True)",
			Service + "SetContext(com.unity3d.player.UnityPlayer)",
			Service + "startService()",
			Service + "GetInstance()",
			Service + "Set()",
			Service + "Set()"
		}, Host.JavaCalls);
		Assert.False (AutoInterface.isAd);
	}
}

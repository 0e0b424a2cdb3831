/*
 * Receives callbacks about interstitial and banner ad states, logs each one, and turns it into a
 * static C# event that game code can subscribe to. Each handler takes one string argument and
 * ignores it, which matches the single-string signature of messages sent to a GameObject by name.
 * In Awake the object renames itself so that messages addressed to its type name reach it, and it
 * keeps itself across scene loads so callbacks keep arriving. Because the events are static,
 * subscribers need no reference to the component, and their subscriptions live on apart from it.
 */
using UnityEngine;

using System;

public class AdmofiAndroidManager : MonoBehaviour
{
	/// <summary>
	/// There is one interstitial event for each handler below. Each stays null until something
	/// subscribes, and the handlers check for that before raising it.
	/// </summary>
	public static event Action onAdmAdLoadedInterstitialEvent;
	public static event Action onAdmAdReadyInterstitialEvent;
	public static event Action onAdmErrorNoNetworkInterstitialEvent;
	public static event Action onAdmExceptionInterstitialEvent;
	public static event Action onAdmIllegalHttpStatusCodeInterstitialEvent;
	public static event Action onAdmAdClickedInterstitialEvent;
	public static event Action onAdmCompletedInterstitialEvent;
	public static event Action onAdmNoAdInterstitialEvent;
	
	/// <summary>
	/// The banner events mirror the interstitial set name for name and are raised by the banner
	/// handlers further down.
	/// </summary>
	public static event Action onAdmAdLoadedBannerEvent;
	public static event Action onAdmAdReadyBannerEvent;
	public static event Action onAdmErrorNoNetworkBannerEvent;
	public static event Action onAdmExceptionBannerEvent;
	public static event Action onAdmIllegalHttpStatusCodeBannerEvent;
	public static event Action onAdmAdClickedBannerEvent;
	public static event Action onAdmCompletedBannerEvent;
	public static event Action onAdmNoAdBannerEvent;
	
	void Awake()
	{
		// The class has no namespace, so GetType().ToString() yields just AdmofiAndroidManager,
		// and the GameObject takes that as its name.
		gameObject.name = GetType().ToString();
		// Keeps the object across scene loads, so callbacks that arrive after a scene change still
		// find a receiver.
		DontDestroyOnLoad( this );
	} // Awake ()
	
	// Interstitial Events
	
	public void onAdmAdLoadedInterstitial( string empty )
	{
		Debug.Log("onAdmAdLoadedInterstitial");
		// Raising an event with no subscribers would throw a NullReferenceException, so this
		// handler checks for null first, and every handler below repeats the same pattern.
		if (onAdmAdLoadedInterstitialEvent != null)
			onAdmAdLoadedInterstitialEvent();
	} // onAdmAdLoadedInterstitial ()

	public void onAdmAdReadyInterstitial( string empty )
	{
		Debug.Log("onAdmAdReadyInterstitial");
		if (onAdmAdReadyInterstitialEvent != null)
			onAdmAdReadyInterstitialEvent();
	} // onAdmAdReadyInterstitial ()

	public void onAdmErrorNoNetworkInterstitial( string empty )
	{
		Debug.Log("onAdmErrorNoNetworkInterstitial");
		if (onAdmErrorNoNetworkInterstitialEvent != null)
			onAdmErrorNoNetworkInterstitialEvent();
	} // onAdmErrorNoNetworkInterstitial ()

	public void onAdmExceptionInterstitial( string empty )
	{
		Debug.Log("onAdmExceptionInterstitial");
		if (onAdmExceptionInterstitialEvent != null)
			onAdmExceptionInterstitialEvent();
	} // onAdmExceptionInterstitial ()

	public void onAdmIllegalHttpStatusCodeInterstitial( string empty )
	{
		Debug.Log("onAdmIllegalHttpStatusCodeInterstitial");
		if (onAdmIllegalHttpStatusCodeInterstitialEvent != null)
			onAdmIllegalHttpStatusCodeInterstitialEvent();
	}
	
	public void onAdmAdClickedInterstitial( string empty )
	{
		Debug.Log("onAdmAdClickedInterstitial");
		if (onAdmAdClickedInterstitialEvent != null)
			onAdmAdClickedInterstitialEvent();
	} // onAdmAdClickedInterstitial ()
	
	public void onAdmCompletedInterstitial ( string empty )
	{
		Debug.Log("onAdmCompletedInterstitial");
		if (onAdmCompletedInterstitialEvent != null)
			onAdmCompletedInterstitialEvent();
	} // onAdmCompletedInterstitial ()
	
	

	/// <summary>
	/// Reports that no interstitial ad was available; like the others, it only logs and forwards,
	/// with no retry here.
	/// </summary>
	public void onAdmNoAdInterstitial ( string empty )
	{
		Debug.Log("onAdmNoAdInterstitial");
		if (onAdmNoAdInterstitialEvent != null)
			onAdmNoAdInterstitialEvent();
	} // onAdmNoAdInterstitial ()

	// Banner Events

	public void onAdmAdLoadedBanner ( string empty )
	{
		Debug.Log("onAdmAdLoadedBanner");
		if (onAdmAdLoadedBannerEvent != null)
			onAdmAdLoadedBannerEvent();
	} // onAdmAdLoadedBanner ()

	public void onAdmAdReadyBanner ( string empty )
	{
		Debug.Log("onAdmAdReadyBanner");
		if (onAdmAdReadyBannerEvent != null)
			onAdmAdReadyBannerEvent();
	} // onAdmAdReadyBanner ()

	public void onAdmErrorNoNetworkBanner ( string empty )
	{
		Debug.Log("onAdmErrorNoNetworkBanner");
		if (onAdmErrorNoNetworkBannerEvent != null)
			onAdmErrorNoNetworkBannerEvent();
	} // onAdmErrorNoNetworkBanner ()

	public void onAdmExceptionBanner ( string empty )
	{
		Debug.Log("onAdmExceptionBanner");
		if (onAdmExceptionBannerEvent != null)
			onAdmExceptionBannerEvent();
	} // onAdmExceptionBanner ()

	public void onAdmIllegalHttpStatusCodeBanner ( string empty )
	{
		Debug.Log("onAdmIllegalHttpStatusCodeBanner");
		if (onAdmIllegalHttpStatusCodeBannerEvent != null)
			onAdmIllegalHttpStatusCodeBannerEvent();
	} // onAdmIllegalHttpStatusCodeBanner ()

	public void onAdmAdClickedBanner ( string empty )
	{
		Debug.Log("onAdmAdClickedBanner");
		if (onAdmAdClickedBannerEvent != null)
			onAdmAdClickedBannerEvent();
	} // onAdmAdClickedBanner ()

	public void onAdmCompletedBanner ( string empty )
	{
		Debug.Log("onAdmCompletedBanner");
		if (onAdmCompletedBannerEvent != null)
			onAdmCompletedBannerEvent();
	} // onAdmCompletedBanner ()

	/// <summary>
	/// This is the last banner handler, and no handler in this class ever reads its argument
	/// string.
	/// </summary>
	public void onAdmNoAdBanner ( string empty )
	{
		Debug.Log("onAdmNoAdBanner");
		if (onAdmNoAdBannerEvent != null)
			onAdmNoAdBannerEvent();
	} // onAdmNoAdBanner ()
} // AdmofiAndroidManager

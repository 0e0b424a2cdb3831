/*
 * Sends analytics events to the Flurry Android SDK through JNI; on any other platform each call
 * returns at once, so the Java class is only created and used on Android. The object persists
 * across scene loads.
 */
using UnityEngine;

public class FlurryIntegration : MonoBehaviour
{
	private static FlurryIntegration _instance= null;
	public static FlurryIntegration SharedInstance{
		get{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(FlurryIntegration)) as FlurryIntegration;
			}
			return _instance;
		}
	}

	AndroidJavaClass flurryAgent;

	void Awake ()
	{
		DontDestroyOnLoad (gameObject);
		if (Application.platform == RuntimePlatform.Android) {
			flurryAgent = new AndroidJavaClass ("com.flurry.android.FlurryAgent");
		}
	}

	public void LogEventsFlurry (string eventName)
	{
		if (Application.platform != RuntimePlatform.Android)
			return;

		flurryAgent.CallStatic ("logEvent", eventName);
	}

	public void LogTimeEventsFlurry (string eventName)
	{
		if (Application.platform != RuntimePlatform.Android)
			return;

		// The extra true makes it a timed event, which endTimedEventFlurry closes under the same
		// name.
		flurryAgent.CallStatic ("logEvent", eventName, true);
	}

	public void endTimedEventFlurry (string eventName)
	{
		if (Application.platform != RuntimePlatform.Android)
			return;

		flurryAgent.CallStatic ("endTimedEvent", eventName);
	}
}

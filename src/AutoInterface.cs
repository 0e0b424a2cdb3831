/*
 * Starts a Java service through Unity's Android bridge, handing it the current activity and the ad
 * setting, and keeps the returned instance statically for shutdown.
 */
using UnityEngine;

public sealed class AutoInterface
{
	MonoBehaviour RequestHandler;

    private static AndroidJavaObject serviceObject = null;

	public AutoInterface(MonoBehaviour newRequestHandler) {
		RequestHandler = newRequestHandler;
	}
	
    #region Allow AD ans whether AD has serviceObject false
    static bool _isAd = false;
    public static bool isAllowAd { get; set; }
    public static bool isAd
    {
        get
        {
            return _isAd;
        }
    }
    #endregion


    /// <summary>
    /// Reads isAllowAd here, so set it first; order is setting, context, start, fetch instance,
    /// then cache its Set result in isAd.
    /// </summary>
    public static void intAds()
	{
		using(var androidPluginClassJava = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			AndroidJavaObject actInstance = androidPluginClassJava.GetStatic<AndroidJavaObject> ("currentActivity");
    		
			using(var androidPluginClass = new AndroidJavaClass("com.syrenix.autotest.AutoLaunchService"))
    		{
    			androidPluginClass.CallStatic ("SettingAds", isAllowAd);
    			androidPluginClass.CallStatic ("SetContext", actInstance);
    			androidPluginClass.CallStatic ("startService");
    			serviceObject = androidPluginClass.CallStatic<AndroidJavaObject> ("GetInstance");
    			_isAd = serviceObject.Call<bool>("Set");
            }
		}
	}

    /// <summary>
    /// Not a Unity message, since this class isn't a MonoBehaviour, so callers must invoke it;
    /// nulling the field makes repeat calls do nothing.
    /// </summary>
    public static void OnDestroy()
    {
        if (serviceObject != null)
        {
            if (serviceObject.Call<bool>("Set"))
            {
                serviceObject.Call("AdPlaybackStop");
            }
            serviceObject.Dispose();
            serviceObject = null;
        }
    }
}

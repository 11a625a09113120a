/*
 * Forwards banner and interstitial ad commands from C# to a Java plugin object on Android. Awake
 * creates that object once. Each public method then calls the Java method it maps to, but only
 * when the platform is Android. On other platforms the methods only log when Config.DEBUG is set,
 * and the two query methods return false.
 */
using UnityEngine;

public class AdmobController : MonoBehaviour {
	/// <summary>
	/// Assigned only in Awake on Android and otherwise left null; every use below sits behind the
	/// same platform check.
	/// </summary>
	private AndroidJavaObject jo;
	
	void Awake () {
	if(Application.platform == RuntimePlatform.Android) {
	// The constructor receives the banner unit ID string first and the interstitial unit ID string
	// second.
	jo = 	new AndroidJavaObject("com.teldelin.admobhover.admobhover", "YOUR_BANNER_AD_UNIT_ID", "YOUR_INTERSTITIAL_AD_UNIT_ID");
	}
	if(Config.DEBUG) {
	Debug.Log("initAdmob");
	}
}
	
	public void reloadAd () {
				if(Application.platform == RuntimePlatform.Android) {
				  jo.Call("reloadAd");
				}
		if(Config.DEBUG) {
		Debug.Log("reloadAdmob");
		}
}
	
	public void killAd () {
				if(Application.platform == RuntimePlatform.Android) {
				  jo.Call("killAd");
				}
		if(Config.DEBUG) {
		Debug.Log("killAd");
		}
}
	
	
	public void showAd () {
				if(Application.platform == RuntimePlatform.Android) {
				  jo.Call("showAd");
				}
		if(Config.DEBUG) {
		Debug.Log("showAdmob");
		}
}
	
	
	public void hideAd () {
				if(Application.platform == RuntimePlatform.Android) {
				  jo.Call("hideAd");
				  // Hiding is always followed by a reload, so one hideAd call makes two Java calls
				  // and, in debug, logs "reloadAdmob" before "hideAdmob".
				  reloadAd();
				}
		if(Config.DEBUG) {
		Debug.Log("hideAdmob");
		}
}
	
	public void pauseAd () {
				if(Application.platform == RuntimePlatform.Android) {
				  jo.Call("pauseAd");
				}
		if(Config.DEBUG) {
		Debug.Log("pauseAdmob");
		}
}
	
	public void resumeAd () {
				if(Application.platform == RuntimePlatform.Android) {
				  jo.Call("resumeAd");
				}
		if(Config.DEBUG) {
		Debug.Log("resumeAdmob");
		}
}
	
	
	public void initInterstitial () {
				if(Application.platform == RuntimePlatform.Android) {
				  jo.Call("initInterstitial");
				}
		if(Config.DEBUG) {
		Debug.Log("initInterstitial");
		}
}
	
	
	public bool isInterstitielLoaded () {
	// Starts false so that off Android the interstitial always reports as not loaded.
	bool isLoaded=false;
				if(Application.platform == RuntimePlatform.Android) {
				  // The Java method is called by its own name, which is spelled differently from
				  // this C# method.
				  isLoaded=jo.Call<bool>("isInterstitialLoaded");
				}
		if(Config.DEBUG) {
		Debug.Log("isInterstitielLoaded - "+isLoaded);
		}
		return(isLoaded);
}
	public bool isAdMini () {
	// Holds the Java isAdMini answer; the variable name is reused from the method above, and it
	// stays false off Android.
	bool isLoaded=false;
				if(Application.platform == RuntimePlatform.Android) {
				  isLoaded=jo.Call<bool>("isAdMini");
				}
		if(Config.DEBUG) {
		Debug.Log("isAdMini - "+isLoaded);
		}
		return(isLoaded);
}
	
	
	public void showInterstitial () {
				if(Application.platform == RuntimePlatform.Android) {
				  jo.Call("showInterstitial");
				}
		if(Config.DEBUG) {
		Debug.Log("showInterstitial");
		}
}
	
	
	public void loadInterstitial () {
				if(Application.platform == RuntimePlatform.Android) {
				  jo.Call("loadInterstitial");
				}
		if(Config.DEBUG) {
		Debug.Log("loadInterstitial");
		}
}
}

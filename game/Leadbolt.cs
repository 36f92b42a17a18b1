/*
 * Wraps the AppTrackerAndroid plugin for interstitial ("inapp") and video ads. Init must run
 * first, because it starts the session and subscribes the four event handlers. Ads are cached
 * ahead of time, and the cached event sets a ready flag that showInterstitialAd consumes. Closing
 * or failing a placement requests a new cache. Interstitial failures are counted so that a run of
 * them stops further requests. All logging depends on GPA.Instance.isLog.
 */
using UnityEngine;


public class Leadbolt : MonoBehaviour {
	private bool inappCached = false;
	private bool videoCached = false;
	private float xCentre = Screen.width / 2;
	private float yCentre =  Screen.height / 2;
	private int failedInterstitalAttempt;
	
	public void Init(string appKey) {
		Screen.orientation = ScreenOrientation.AutoRotation; 
	
		AppTrackerAndroid.startSession(appKey); 
		AppTrackerAndroid.onModuleClosedEvent += onModuleClosedEvent;
		AppTrackerAndroid.onModuleFailedEvent += onModuleFailedEvent;
		AppTrackerAndroid.onModuleLoadedEvent += onModuleLoadedEvent;
		AppTrackerAndroid.onModuleCachedEvent += onModuleCachedEvent;
	}
	
	public void cacheInterstitialAd() {
		// A cached interstitial resets this count, so only 20 failed loads in a row stop the
		// requests.
		if(failedInterstitalAttempt < 20)			
			
	{
		if(GPA.Instance.isLog) {
			Debug.Log("LeadBolt: cache intersitial ad called...");
			}
		AppTrackerAndroid.loadModuleToCache("inapp"); 
	}
	}
	
	/// <summary>
	/// Shows an interstitial only after it has been reported cached, and clears the flag so the
	/// same cached ad is not shown twice; it returns false when none is ready.
	/// </summary>
	public bool showInterstitialAd() {		
		if(inappCached) {
			AppTrackerAndroid.loadModule("inapp");
			inappCached = false;
			return true;
		}
		return false;
	}
	
	public void cacheVideoAd() {
		if(GPA.Instance.isLog) {
		Debug.Log("LeadBolt: cache video ad called...");
		}
		AppTrackerAndroid.loadModuleToCache("video"); 
	}
	
	/// <summary>
	/// Unlike the interstitial path, this loads the video without checking videoCached.
	/// </summary>
	public void showVideoAd() {
		AppTrackerAndroid.loadModule("video"); 
	}
	
	private void onModuleClosedEvent (string placement) {
		if(placement == "inapp") {
			// Requests the next interstitial before clearing the flag, which becomes true again
			// only on a later cached event.
			cacheInterstitialAd();
			inappCached=false;
			if(GPA.Instance.isLog) {
			Debug.Log("LeadBolt: cache inapp called onModuleClosed event...:" + placement);
			}
			
		} else if(placement == "video") {
			videoCached = false;
			cacheVideoAd();
			if(GPA.Instance.isLog) {
			Debug.Log("LeadBolt: cache video called onModuleClosed event...:" + placement);
			}
			
		}
	}
	
	private void onModuleFailedEvent(string placement, string error, bool cached) {
		if(placement == "inapp") {
			inappCached = false;
			// The count goes up before the retry, so cacheInterstitialAd sees the new total:
			// failures 1 to 19 each retry, and the 20th sends no further request.
			failedInterstitalAttempt ++;
			cacheInterstitialAd();
			if(GPA.Instance.isLog) {
			Debug.Log("LeadBolt: inapp onModuleFailed...:" + placement + ":" + error + ":" + cached);
			}
		} else if(placement == "video") {
			videoCached = false;
			// Video failures are not counted, so each one triggers another cache request.
			cacheVideoAd();
			if(GPA.Instance.isLog) {
			Debug.Log("LeadBolt: video onModuleFailed...:" + placement + ":" + error + ":" + cached);
			}		
		}
	}
	
	private void onModuleLoadedEvent(string placement) {
		if(GPA.Instance.isLog) {
		Debug.Log("LeadBolt: onModuleLoaded...:" + placement);
		}
	}
	
	private void onModuleCachedEvent(string placement) {
		if(placement == "inapp") {
			// Marks the interstitial as ready for showInterstitialAd.
			inappCached = true;
			failedInterstitalAttempt = 0;
			if(GPA.Instance.isLog) {
			Debug.Log("LeadBolt: inapp Interstital cached...");
			}
		} else if(placement == "video") {
			videoCached = true;
			if(GPA.Instance.isLog) {
			Debug.Log("LeadBolt: video Interstital cached...");
			}
		}
	}
}

/*
 * Receives WPresage ad callbacks through IADHandler, logging each one and reporting a not-found ad
 * to GPA.Instance.ShowFailedAd.
 */
using UnityEngine;
using WPresage;

public class WHandlerImpl : IADHandler {

	public WHandlerImpl () {
	}

	public void OnAdNotFound () {
						Debug.Log ("Ogury: onAdNotFound");
		GPA.Instance.ShowFailedAd(AD.Ogury);
	}	
	
	public void OnAdFound () {
						Debug.Log ("Ogury: onAdFound");
	}
	
	public void OnAdClosed () {
					Debug.Log ("Ogury: onAdClosed");
	}

}

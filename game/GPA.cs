using UnityEngine;
using WPresage;

/// <summary>
/// The game's ad mediator, made when first asked for. An interstitial comes from the first network
/// in AD's order that has one; the video comes from Leadbolt.
/// </summary>
public class GPA : MonoBehaviour
{
	static GPA instance;

	public bool isLog = true;
	/// <summary>
	/// The key that Leadbolt gives this app for its session.
	/// </summary>
	public string leadboltAppKey = "LEADBOLT_APP_KEY";

	Leadbolt leadbolt;

	public static GPA Instance
	{
		get
		{
			if (instance == null)
			{
				new GameObject("GPA").AddComponent<GPA>();
			}
			return instance;
		}
	}

	void Awake()
	{
		instance = this;
		leadbolt = gameObject.AddComponent<Leadbolt>();
		leadbolt.Init(leadboltAppKey);
		leadbolt.cacheInterstitialAd();
		leadbolt.cacheVideoAd();
	}

	/// <summary>
	/// There is no analytics service: the screen shown is logged.
	/// </summary>
	public void LogScreen(string screenName)
	{
		if (isLog)
		{
			Debug.Log("GPA: screen " + screenName);
		}
	}

	/// <summary>
	/// Place 3 is Leadbolt's video; every other place shows an interstitial, Ogury's first.
	/// </summary>
	public void ShowAd(int place)
	{
		if (place == 3)
		{
			leadbolt.showVideoAd();
		}
		else
		{
			Ads.ShowInterstitial(new WHandlerImpl());
		}
	}

	/// <summary>
	/// Asks the network after the one that had no ad.
	/// </summary>
	public void ShowFailedAd(AD network)
	{
		if (network == AD.Ogury && leadbolt.showInterstitialAd())
		{
			return;
		}
		if (isLog)
		{
			Debug.Log("GPA: no ad was shown this time");
		}
	}
}

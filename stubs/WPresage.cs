// Stand-in for Ogury's SDK (namespace WPresage), with no server: it serves its own placeholder
// interstitial, writes a line when it shows and closes it on the next frame. With NoFill (the
// player's --no-fill ogury) it has none and calls the handler's OnAdNotFound.
using StandIn;
using UnityEngine;

namespace WPresage
{
	public interface IADHandler
	{
		void OnAdNotFound();
		void OnAdFound();
		void OnAdClosed();
	}

	public static class Ads
	{
		public static bool NoFill;

		public static void ShowInterstitial(IADHandler handler)
		{
			if (NoFill)
			{
				handler.OnAdNotFound();
				return;
			}
			handler.OnAdFound();
			Debug.Log("Ogury shows its interstitial");
			Engine.Later(handler.OnAdClosed);
		}
	}
}

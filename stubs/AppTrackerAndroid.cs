// Stand-in for Leadbolt's SDK (AppTrackerAndroid), with no server: it serves its own placeholder
// ads and writes a line when one shows. Its events come on a later frame, as the real SDK's do.
// With NoFill (the player's --no-fill leadbolt) it has no ads and each load fails.
using System;
using StandIn;
using UnityEngine;

public static class AppTrackerAndroid
{
	public static bool NoFill;
	public static event Action<string> onModuleClosedEvent, onModuleLoadedEvent, onModuleCachedEvent;
	public static event Action<string, string, bool> onModuleFailedEvent;

	public static void startSession(string appKey) { }

	public static void loadModuleToCache(string placement)
	{
		Engine.Later(() =>
		{
			if (NoFill) Failed(placement);
			else if (onModuleCachedEvent != null) onModuleCachedEvent(placement);
		});
	}

	public static void loadModule(string placement)
	{
		if (NoFill)
		{
			Engine.Later(() => Failed(placement));
			return;
		}
		Debug.Log("Leadbolt shows its " + placement + " ad");
		Engine.Later(() =>
		{
			if (onModuleLoadedEvent != null) onModuleLoadedEvent(placement);
			Engine.Later(() => { if (onModuleClosedEvent != null) onModuleClosedEvent(placement); });
		});
	}

	static void Failed(string placement)
	{
		if (onModuleFailedEvent != null) onModuleFailedEvent(placement, "no ad to serve", false);
	}

	internal static void Reset()
	{
		NoFill = false;
		onModuleClosedEvent = onModuleLoadedEvent = onModuleCachedEvent = null;
		onModuleFailedEvent = null;
	}
}

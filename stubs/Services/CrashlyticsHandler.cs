// Stand-in for the Crashlytics plugin: events only report to the host.
using UnityEngine;

public static class CrashlyticsHandler
{
	public static void TrackEvent (ReachedPage page, int levelNum)
	{
		EngineHost.Report ("[analytics] crashlytics " + page + (levelNum > 0 ? " " + levelNum : ""));
	}

	public static void TrackPurchaseEvent (string productId)
	{
		EngineHost.Report ("[analytics] crashlytics purchase " + productId);
	}
}

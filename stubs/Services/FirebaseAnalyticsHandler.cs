// Stand-in for the Firebase Analytics plugin: events only report to the host.
using UnityEngine;

public static class FirebaseAnalyticsHandler
{
	public static void TrackEvent (string eventName)
	{
		EngineHost.Report ("[analytics] firebase " + eventName);
	}

	public static void TrackEvent (int levelNum, string eventName)
	{
		EngineHost.Report ("[analytics] firebase " + eventName + " " + levelNum);
	}
}

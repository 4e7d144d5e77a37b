// Stand-in for the Admob ads plugin: interstitials load on request and show once loaded; a requested rewarded video loads (raising VideoAdLoadStatusEvent), shows and rewards; all reported to the host.
using UnityEngine;

public class AdmobHandler
{
	public delegate void VideoAdLoadStatus (bool loaded);

	public static event VideoAdLoadStatus VideoAdLoadStatusEvent;

	public static readonly AdmobHandler Instance = new AdmobHandler ();

	// Static, so a fresh start (a test's reset of the static fields) has none loaded.
	static bool interstitialLoaded;

	public void RequestInterstitial ()
	{
		EngineHost.Report ("[ad] admob interstitial requested");
		interstitialLoaded = Ads.Online;
	}

	// True when a loaded interstitial was shown.
	public bool ShowIntersitial ()
	{
		if (!interstitialLoaded)
			return false;
		interstitialLoaded = false;
		EngineHost.Report ("[ad] admob interstitial shown");
		return true;
	}

	public void RequestRewardBasedVideo ()
	{
		EngineHost.Report ("[ad] admob video requested");
		bool loaded = Ads.Online;
		if (!loaded)
			EngineHost.Report ("[ad] admob video not loaded");
		if (VideoAdLoadStatusEvent != null)
		{
			foreach (VideoAdLoadStatus handler in VideoAdLoadStatusEvent.GetInvocationList ())
			{
				// Listeners on destroyed objects (from an earlier run in the same process) are dropped.
				if (handler.Target is Object && !(Object)handler.Target)
					VideoAdLoadStatusEvent -= handler;
				else
					handler (loaded);
			}
		}
		if (loaded)
			Ads.ShowRewarded ("admob");
	}
}

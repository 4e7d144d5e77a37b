// Stand-in shared by the ad network stand-ins: ads are available when the device is online; a shown rewarded video calls back AdsManager.VideoRewardSuccess.
using UnityEngine;

static class Ads
{
	public static bool Online
	{
		get { return Application.internetReachability != NetworkReachability.NotReachable; }
	}

	public static bool Show (string network)
	{
		if (!Online)
		{
			EngineHost.Report ("[ad] " + network + " video not available");
			return false;
		}
		EngineHost.Report ("[ad] " + network + " video shown");
		return true;
	}

	public static bool ShowRewarded (string network)
	{
		if (!Show (network))
			return false;
		EngineHost.Report ("[ad] " + network + " video completed");
		if (AdsManager.Instance != null)
			AdsManager.Instance.VideoRewardSuccess ();
		return true;
	}
}

// Stand-in for the Vungle ads plugin: a rewarded video shows when online (reported to the host), completes and rewards.
public class VungleAdsHandler
{
	public static readonly VungleAdsHandler Instance = new VungleAdsHandler ();

	// True when the video was shown.
	public bool ShowRewardAd ()
	{
		return Ads.ShowRewarded ("vungle");
	}
}

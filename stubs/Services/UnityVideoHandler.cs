// Stand-in for the Unity Ads plugin: a video shows when online (reported to the host); a rewarded one completes and rewards.
public class UnityVideoHandler
{
	public static readonly UnityVideoHandler Instance = new UnityVideoHandler ();

	// True when the video was shown.
	public bool ShowRewardedAd ()
	{
		return Ads.ShowRewarded ("unity");
	}

	public bool ShowSkippableAd ()
	{
		return Ads.Show ("unity");
	}
}

// Stand-in for the Facebook plugin: Share reports to the host and calls back AdsManager.ShareCallback.
using UnityEngine;

public class FacebookHandler
{
	public static readonly FacebookHandler Instance = new FacebookHandler ();

	public void Share ()
	{
		EngineHost.Report ("[share] " + Application.productName);
		if (AdsManager.Instance != null)
			AdsManager.Instance.ShareCallback ();
	}
}

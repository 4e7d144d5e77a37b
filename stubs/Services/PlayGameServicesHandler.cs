// Stand-in for the Google Play Games plugin: sign-in only reports to the host.
using UnityEngine;

public class PlayGameServicesHandler
{
	public static readonly PlayGameServicesHandler Instance = new PlayGameServicesHandler ();

	public void AuthenticateOrLogin (SignInEvent signInEvent)
	{
		EngineHost.Report ("[sign-in]");
	}
}

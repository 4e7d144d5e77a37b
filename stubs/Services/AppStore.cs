// Stand-in for the app store behind Purchaser: every purchase is reported and answers Pays (false unless a test sets it).
using UnityEngine;

public static class AppStore
{
	public static bool Pays;

	public static bool Buy (string productId)
	{
		EngineHost.Report ("[purchase] " + productId + (Pays ? ": paid" : ": unpaid"));
		return Pays;
	}
}

// Stand-in for the native Android library: toasts and dialogs go to the host, whose Answer is sent back to AdsManager; IsGameInstalled answers from InstalledPackages.
using System;
using System.Collections.Generic;
using UnityEngine;

public class CaltaVoLibHandler
{
	public static readonly CaltaVoLibHandler Instance = new CaltaVoLibHandler ();

	// Host setting: the packages IsGameInstalled finds.
	public static HashSet<string> InstalledPackages = new HashSet<string> ();

	// The open dialog: none, an alert, or a dialog with a text field.
	static bool alertOpen, textOpen;
	static string yesButton;

	public void ShowToast (string message)
	{
		EngineHost.Report ("[toast] " + message);
	}

	public void ShowAlert (string title, string message, string yesButtonName, string noButtonName, bool withEditText)
	{
		EngineHost.Report ("[dialog] " + title + ": " + message + " [" + yesButtonName + (string.IsNullOrEmpty (noButtonName) ? "" : "/" + noButtonName) + "]" + (withEditText ? " (text)" : ""));
		alertOpen = !withEditText;
		textOpen = withEditText;
		yesButton = yesButtonName;
	}

	public bool IsGameInstalled (string packageName)
	{
		return InstalledPackages.Contains (packageName);
	}

	// The host's answer to the open dialog: an alert sends AlertCallback "yes" (for "yes" or the
	// yes button's name) or "no"; a text dialog sends PromoCallback with the text.
	public static void Answer (string text)
	{
		if (!alertOpen && !textOpen)
			return;
		bool alert = alertOpen;
		alertOpen = textOpen = false;
		if (AdsManager.Instance == null)
			return;
		if (!alert)
			AdsManager.Instance.gameObject.SendMessage ("PromoCallback", text);
		else if (text.Equals ("yes", StringComparison.OrdinalIgnoreCase) || text.Equals (yesButton, StringComparison.OrdinalIgnoreCase))
			AdsManager.Instance.gameObject.SendMessage ("AlertCallback", "yes");
		else
			AdsManager.Instance.gameObject.SendMessage ("AlertCallback", "no");
	}
}

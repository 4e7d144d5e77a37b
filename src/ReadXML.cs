using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using UnityEngine;

/// <summary>
/// Base of AdsManager: the ads and store settings, read with Resources.Load ("AdsSettings"), the
/// program's Resources/AdsSettings.xml.
/// </summary>
public class ReadXML : MonoBehaviour
{
	// In the order: no ads, all themes, all goats, goats and themes, a fifth.
	public List<ProductID> productIds = new List<ProductID> ();
	public int promoCoins;
	public string promoSuccessCode;
	public int rateBonus;
	public int shareBonus;
	public string shareMessage;
	public string rateMessage;
	public List<int> shareLevels = new List<int> ();
	public List<int> rateLevels = new List<int> ();
	public string moreGamesPackage = string.Empty;
	// ReachedPage numbers that show an Admob interstitial, or another network's video.
	public List<string> admobPlacementsInfo = new List<string> ();
	public List<string> otherAdsPlacementsInfo = new List<string> ();
	public float adtoAdDelay;
	public float levelCompleteAdDelay;
	public bool isUnityVideoOnTop;
	// Where the first start reports the install; the bundle identifier is appended.
	public string installCountUrl;
	// The more-game offered for install, and the coins each more-game's install gives.
	public string currentPackageMoreGame = string.Empty;
	public Dictionary<string, int> moreGamesPopupBundleIdsValues = new Dictionary<string, int> ();
	public Texture2D moreGamesPopupTexture;
	// PlayerPrefs key of the installed more-games, separated by '#'.
	protected const string DOWNLOADED_GAMES = "DownloadedGames";

	/// <summary>
	/// Parses the settings before its first yield, so they are set once StartCoroutine returns.
	/// </summary>
	public IEnumerator LoadBaseXMLData ()
	{
		XmlDocument doc = new XmlDocument ();
		doc.LoadXml (Resources.Load<TextAsset> ("AdsSettings").text);
		XmlElement root = doc.DocumentElement;

		productIds.Clear ();
		foreach (XmlElement product in root.SelectNodes ("Product")) {
			ProductID p = new ProductID ();
			p.id = product.GetAttribute ("id");
			p.isConsumable = product.GetAttribute ("consumable") == "true";
			productIds.Add (p);
		}
		promoSuccessCode = Value (root, "PromoCode");
		promoCoins = int.Parse (Value (root, "PromoCoins"));
		rateBonus = int.Parse (Value (root, "RateBonus"));
		shareBonus = int.Parse (Value (root, "ShareBonus"));
		rateMessage = Value (root, "RateMessage");
		shareMessage = Value (root, "ShareMessage");
		rateLevels = List (root, "RateLevels").ConvertAll (int.Parse);
		shareLevels = List (root, "ShareLevels").ConvertAll (int.Parse);
		moreGamesPackage = Value (root, "MoreGamesPackage");
		admobPlacementsInfo = List (root, "AdmobPlacements");
		otherAdsPlacementsInfo = List (root, "OtherAdsPlacements");
		adtoAdDelay = float.Parse (Value (root, "AdToAdDelay"), CultureInfo.InvariantCulture);
		levelCompleteAdDelay = float.Parse (Value (root, "LevelCompleteAdDelay"), CultureInfo.InvariantCulture);
		isUnityVideoOnTop = Value (root, "IsUnityVideoOnTop") == "true";
		installCountUrl = Value (root, "InstallCountUrl");

		// The first more-game not yet installed through the popup is the one offered.
		moreGamesPopupBundleIdsValues.Clear ();
		currentPackageMoreGame = string.Empty;
		List<string> downloaded = new List<string> (PlayerPrefs.GetString (DOWNLOADED_GAMES).Split ('#'));
		foreach (XmlElement game in root.SelectNodes ("MoreGame")) {
			string package = game.GetAttribute ("package");
			moreGamesPopupBundleIdsValues [package] = int.Parse (game.GetAttribute ("coins"));
			if (currentPackageMoreGame == string.Empty && !downloaded.Contains (package))
				currentPackageMoreGame = package;
		}
		yield break;
	}

	/// <summary>
	/// Saves the more-game on offer, empty once it is installed.
	/// </summary>
	public IEnumerator SaveMoreGameDetails ()
	{
		PlayerPrefs.SetString ("CurrentMoreGame", currentPackageMoreGame);
		yield break;
	}

	static string Value (XmlElement root, string name)
	{
		return root [name].InnerText.Trim ();
	}

	// A comma list, e.g. "1,3,4".
	static List<string> List (XmlElement root, string name)
	{
		return new List<string> (Value (root, name).Split (new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries));
	}
}

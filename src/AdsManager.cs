using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnionAssets.FLE;

public class AdsManager : ReadXML
{
	#region singleton

	private static AdsManager _instance = null;
	/// <summary>
	/// Found lazily with FindObjectOfType and then cached. This stays null if no AdsManager is in a
	/// loaded scene.
	/// </summary>
	public static AdsManager Instance
	{
		get {

			if (_instance == null)
				_instance = FindObjectOfType (typeof(AdsManager)) as AdsManager;
			
			return _instance;
		}
	}

	#endregion

	public delegate void CoinsAdded (int total);

	public static event CoinsAdded CoinsAddedEvent;

	private ReachedPage currentPage = ReachedPage.None;
	private RewardType currentRewardType = RewardType.None;

	// Hold the type of the alert pop up opened
	private AlertType alertType = AlertType.None;

	protected internal bool canRequestAd = true;

	// At which ad we need to show ads (works for admob & other ads however any one of them will be triggered)
	// Shows empty value in case, the above admob ( alternative to other given ) is shown once
	private string alternativeAdsString = string.Empty;

	void Awake()
	{
		// Kept across scene loads. The Admob video event is subscribed once, here.
		DontDestroyOnLoad (this.gameObject);

		AdmobHandler.VideoAdLoadStatusEvent += AdmobVideoHandler;
	}

	// Use this for initialization
	void Start() {
		StartCoroutine (LoadBaseXMLData ());

		// The key is written only after a successful request, so a failed report is retried on the
		// next start.
		if(!PlayerPrefs.HasKey("CountIncreasedOnInstall"))
			StartCoroutine (IncreaseInstallCount ());
	}

	/// <summary>
	/// This method will be called AFTER IAP has been successfully purchased a particular item
	/// This method will have a corresponding productId for each item purchased via IAP
	/// </summary>
	public void PurchaseSuccess (string productId)
	{
		// The position in productIds decides the reward: 0 removes ads, 1 sets theme 3, 2 sets
		// goat 5, 3 sets both, and 4 grants nothing here. Every match is still tracked.
		if (productId == productIds [0].id) {
			PurchasedNoAds ();

		} else if (productId == productIds [1].id) {

			// Writes a fixed level rather than adding to the stored one.
			PlayerPrefs.SetInt (GlobalVariables.g_sEnabledTheme, 3);


		} else if (productId == productIds [2].id) {

			PlayerPrefs.SetInt (GlobalVariables.g_sEnabledGoat, 5);

		}
		else if (productId == productIds [3].id) {

			PlayerPrefs.SetInt (GlobalVariables.g_sEnabledGoat, 5);
			PlayerPrefs.SetInt (GlobalVariables.g_sEnabledTheme, 3);
		}
		else if (productId == productIds [4].id) {

		}


		CrashlyticsHandler.TrackPurchaseEvent (productId);
		Debug.Log ("purchased successfully : " + productId);
	}

	private void PurchasedNoAds ()
	{
		PlayerPrefs.SetString ("NoAdsRequired", "success");
	}

	private bool isPurchasedNoads ()
	{
		// Only the key's presence matters, not its value.
		if (PlayerPrefs.HasKey ("NoAdsRequired")) {
			return true;
		}
		return false;
	}

	IEnumerator IncreaseInstallCount ()
	{
		WWW www = new WWW (installCountUrl+Application.bundleIdentifier);
	
		yield return www;

		if (www.error == null) {
			Debug.Log("Download count increased Successfully");
			PlayerPrefs.SetString("CountIncreasedOnInstall", "Increased");
		} else {
			Debug.Log("Download count couldn't be increased");
		}
	}

	// Check if the user has the game installed
	public bool isGameInstalled (string packageName)
	{
		return CaltaVoLibHandler.Instance.IsGameInstalled (packageName);
	}

	// Add coins to the player profile, with toast (optional)
	public void AddCoins (int addCoins, bool showToast = false)
	{
		// Coins are kept under "CoinsHave". A negative amount subtracts. The toast appears only
		// for positive amounts, and listeners receive the new total.
		int totalCoins = PlayerPrefs.GetInt ("CoinsHave", 0);
		totalCoins += addCoins;
		PlayerPrefs.SetInt ("CoinsHave", totalCoins);

		if (showToast && addCoins > 0) {
			ShowToast (addCoins + " Coins added successfully");
		}

		if (CoinsAddedEvent != null)
			CoinsAddedEvent (totalCoins);
	}

	/// <summary>
	/// Alert box handling for rate, quit, etc
	/// </summary>
	/// <param name="msg">Message.</param>
	/// <param name="yesButtonName">Yes button name.</param>
	/// <param name="noButtonName">No button name.</param>
	public void ShowAlertDialog (string msg, string yesButtonName, string noButtonName = null, AlertType currentAlert = AlertType.None)
	{
		alertType = currentAlert;
		if (string.IsNullOrEmpty (noButtonName)) {
			noButtonName = string.Empty;
		}
		CaltaVoLibHandler.Instance.ShowAlert (Application.productName, msg, yesButtonName, noButtonName, false);
	}

	public void ShowDialogWithEdittext (string msg, string yesButtonName, string noButtonName)
	{
		CaltaVoLibHandler.Instance.ShowAlert (Application.productName, msg, yesButtonName, noButtonName, true);
	}

	// Show the promo code popup
	public void ShowPromoPopup ()
	{
		// Shows the stored price string for productIds[0], or "Buy" if none is stored.
		ShowDialogWithEdittext ("Enter Promocode To Get " + promoCoins + " Free, Worth " + PlayerPrefs.GetString (Instance.productIds [0].id, "Buy"), "Ok", "Cancel");
	}

	// If the promo code entered matches, it will give rewards
	void PromoCallback (string enteredCode)
	{
		Debug.Log ("Promocode entered is :: " + enteredCode);
		// Case-insensitive match. Each code redeemed is appended to "PromoSuccessCodes" with a "_"
		// prefix so it is granted once.
		if (!string.IsNullOrEmpty (promoSuccessCode) && enteredCode.ToLower ().Equals (promoSuccessCode.ToLower ())) {
			if (!PlayerPrefs.GetString ("PromoSuccessCodes", string.Empty).Contains ("_" + promoSuccessCode)) {
				PlayerPrefs.SetString ("PromoSuccessCodes", PlayerPrefs.GetString ("PromoSuccessCodes") + "_" + promoSuccessCode);
				PromoSuccess ();
				ShowToast ("Promo code applied successfully");
			} else {
				ShowToast ("Promo code is valid for one time");
			}
		} else {
			ShowToast ("Invalid code entered");
		}
	}

	// If the promo code was correct, this method will be called
	void PromoSuccess ()
	{
		// Promo coins go to the g_sTotalPointsScored total, not to "CoinsHave" used by AddCoins.
		PlayerPrefs.SetInt (GlobalVariables.g_sTotalPointsScored, PlayerPrefs.GetInt (GlobalVariables.g_sTotalPointsScored) + promoCoins);
	}

	// When the popup is open, this method will get confirmation of OK or Cancel
	void AlertCallback (string input)
	{
		Debug.Log ("Alert dialog call back :: " + input);
		// The callback input must be exactly "yes" or "no". alertType, set when the dialog opened,
		// picks the action.
		if (input.Equals ("yes")) {
			switch (alertType) {
			case AlertType.Quit:
				Application.Quit ();
				break;
			case AlertType.Rate:
				RateGame ();
				// Adds rateBonus to the points total each time. RateGame separately adds rateBonus
				// to "CoinsHave" on the first rating only.
				PlayerPrefs.SetInt (GlobalVariables.g_sTotalPointsScored, PlayerPrefs.GetInt (GlobalVariables.g_sTotalPointsScored) + rateBonus);
				break;
			case AlertType.Share:
				FacebookHandler.Instance.Share ();
				PlayerPrefs.SetInt (GlobalVariables.g_sTotalPointsScored, PlayerPrefs.GetInt (GlobalVariables.g_sTotalPointsScored) + shareBonus);
				break;
			}
		} else if (input.Equals ("no")) {
		}
	}

	// Show share dialog
	public void ShowShareDialog ()
	{
		ShowAlertDialog (shareMessage, "Share", "Cancel", AlertType.Share);
	}

	// Show share dialog if current level is in the share levels
	public void ShowShareDialog (int currentLevel)
	{
		// Shown only at levels listed in shareLevels.
		if (shareLevels.Contains (currentLevel)) {
			ShowAlertDialog (shareMessage, "Share", "Cancel", AlertType.Share);
		}
	}

	// Validation for share coins for once
	public void ShareCallback ()
	{
		// Share coins are granted once. Afterwards the presence of "SharedAlready" blocks them.
		if (!IsShared) {
			AddCoins (shareBonus);
			PlayerPrefs.SetString ("SharedAlready", "Done");
		}
	}

	// Status having shared game and coins rewarded
	public bool IsShared {
		get {
			return PlayerPrefs.HasKey ("SharedAlready");
		}
	}

	// Show rate us dialog if the game is not rated yet
	public void ShowRateDialog ()
	{
		if (!IsRated) {
			ShowAlertDialog (rateMessage, "Ok", "Cancel", AlertType.Rate);
		}
	}

	public void ShowRateDialog (int currentLevel)
	{
		if (rateLevels.Contains (currentLevel) && !IsRated) {
			ShowAlertDialog (rateMessage, "Ok", "Cancel", AlertType.Rate);
		}
	}

	// Open play store with current packageId to rate the game from user & give rewards if not rated before
	public void RateGame ()
	{

		// The store page opens on every call. The reward is given only before "RatedAlready"
		// exists.
		Application.OpenURL ("market://details?id=" + Application.bundleIdentifier);

		if (!IsRated) {
			AddCoins (rateBonus, true);
			PlayerPrefs.SetString ("RatedAlready", "Done");
		}
	}

	// Status having rate the game and coins rewarded
	public bool IsRated {
		get {
			return PlayerPrefs.HasKey ("RatedAlready");
		}
	}

	// Show android toast with given message
	public void ShowToast (string msg)
	{
		CaltaVoLibHandler.Instance.ShowToast (msg);
	}

	public void HandleMoreGamesDownload ()
	{
		// Check if the currently clicked package has been installed
		if (!isGameInstalled (currentPackageMoreGame)) {
			return;
		}

		if (!PlayerPrefs.HasKey (DOWNLOADED_GAMES)) {
			PlayerPrefs.SetString (DOWNLOADED_GAMES, currentPackageMoreGame);
		} else {
			// DOWNLOADED_GAMES holds installed packages separated by '#'.
			PlayerPrefs.SetString (DOWNLOADED_GAMES, PlayerPrefs.GetString (DOWNLOADED_GAMES) + "#" + currentPackageMoreGame);
		}
		PlayerPrefs.SetInt (GlobalVariables.g_sTotalPointsScored, PlayerPrefs.GetInt (GlobalVariables.g_sTotalPointsScored) + moreGamesPopupBundleIdsValues [currentPackageMoreGame]);
		if (moreGamesPopupBundleIdsValues [currentPackageMoreGame] > 0) {
			ShowToast ("Thank you for installing, You have earned " + moreGamesPopupBundleIdsValues [currentPackageMoreGame] + " coins");
		}

		// Hide the repeated more game
		MoreGamesPopupHandler.Instance.MoreGameButton.SetActive (false);

		// Nullify all the values & save them
		currentPackageMoreGame = string.Empty;
		// Cleared before the save so the saved details reflect the reset.
		moreGamesPopupTexture = null;

		StartCoroutine (SaveMoreGameDetails ());
	}


	// Check if reward video is available to show to user
	public void ShowRewardedVideo (RewardType type)
	{
		// Remembered so VideoRewardSuccess knows what to grant. It is reset to None after
		// granting.
		currentRewardType = type;

		if (isUnityVideoOnTop) {
			if (type != RewardType.None ? !UnityVideoHandler.Instance.ShowRewardedAd () : !UnityVideoHandler.Instance.ShowSkippableAd ()) {
				// Admob is requested only when the Vungle attempt also returns false.
				if (!VungleAdsHandler.Instance.ShowRewardAd ()) {
					AdmobHandler.Instance.RequestRewardBasedVideo ();
				}
			}
		} else {
			AdmobHandler.Instance.RequestRewardBasedVideo ();
		}
	}

	/// <summary>
	/// If both unity video & admob video are not available, show Vungle
	/// </summary>
	/// <param name="loaded">If set to <c>true</c> loaded.</param>
	void AdmobVideoHandler (bool loaded)
	{
		// Runs when the Admob video finishes loading. On failure it falls back to Unity (when
		// Unity is not on top) and then to Vungle.
		if (!loaded) {

			if (isUnityVideoOnTop) {
				VungleAdsHandler.Instance.ShowRewardAd ();
			} else if (!UnityVideoHandler.Instance.ShowRewardedAd ()) {
				VungleAdsHandler.Instance.ShowRewardAd ();
			}

		}
	}

	// When the reward video is success (Unity & Admob)
	public void VideoRewardSuccess ()
	{
		Debug.Log ("VideoRewardSuccess here");
		switch (currentRewardType) {
		case RewardType.None:
			break;
		case RewardType.Coins:
			PlayerPrefs.SetInt (GlobalVariables.g_sTotalPointsScored, PlayerPrefs.GetInt (GlobalVariables.g_sTotalPointsScored) + 500);
			CaltaVoLibHandler.Instance.ShowToast ("500 Coins Added Successfully");
			if (GoatSelectionHandler.Instance) {
				int totalPoints = PlayerPrefs.GetInt (GlobalVariables.g_sTotalPointsScored);
				GoatSelectionHandler.Instance.mg_AvaliablePoints.text = totalPoints.ToString ();
				Debug.LogError (totalPoints);
			}
			break;
		case RewardType.Unlock:
			// Each WatchVideoToN counter drops by one per video, and at zero or below the horse
			// unlocks: 5 enables goat 3, 7 enables goat 4, 10 enables goat 5. An unset counter
			// reads 0, so its first video gives -1 and unlocks at once.
			if (GoatMenuHandler.currentHorseId == 5) {
				PlayerPrefs.SetInt ("WatchVideoTo5", PlayerPrefs.GetInt ("WatchVideoTo5") - 1);
				if (PlayerPrefs.GetInt ("WatchVideoTo5") > 0) {
					GoatMenuHandler.Instance.VideoCount.text = string.Empty + PlayerPrefs.GetInt ("WatchVideoTo5");
				} else {
					GoatMenuHandler.Instance.VideoCount.text = string.Empty;
					GoatMenuHandler.Instance.HorseBTNs [3].enabled = false;
					GoatMenuHandler.Instance.HorseBTNs [3].gameObject.SetActive (false);
					PlayerPrefs.SetInt (GlobalVariables.g_sEnabledGoat, 3);
					GoatSelectionHandler.Instance.mg_StoreBuyButton.SetActive (false);
				}
			}
			if (GoatMenuHandler.currentHorseId == 7) {
				PlayerPrefs.SetInt ("WatchVideoTo7", PlayerPrefs.GetInt ("WatchVideoTo7") - 1);
				if (PlayerPrefs.GetInt ("WatchVideoTo7") > 0) {
					GoatMenuHandler.Instance.VideoCount.text = string.Empty + PlayerPrefs.GetInt ("WatchVideoTo7");
				} else {
					GoatMenuHandler.Instance.VideoCount.text = string.Empty;
					GoatMenuHandler.Instance.HorseBTNs [4].enabled = false;
					GoatMenuHandler.Instance.HorseBTNs [4].gameObject.SetActive (false);
					PlayerPrefs.SetInt (GlobalVariables.g_sEnabledGoat, 4);
					GoatSelectionHandler.Instance.mg_StoreBuyButton.SetActive (false);
				}
			}
			if (GoatMenuHandler.currentHorseId == 10) {
				PlayerPrefs.SetInt ("WatchVideoTo10", PlayerPrefs.GetInt ("WatchVideoTo10") - 1);
				if (PlayerPrefs.GetInt ("WatchVideoTo10") > 0) {
					GoatMenuHandler.Instance.VideoCount.text = string.Empty + PlayerPrefs.GetInt ("WatchVideoTo10");
				} else {
					GoatMenuHandler.Instance.VideoCount.text = string.Empty;
					GoatMenuHandler.Instance.HorseBTNs [5].enabled = false;
					GoatMenuHandler.Instance.HorseBTNs [5].gameObject.SetActive (false);
					PlayerPrefs.SetInt (GlobalVariables.g_sEnabledGoat, 5);
					GoatSelectionHandler.Instance.mg_StoreBuyButton.SetActive (false);
				}
			}
			break;
		case RewardType.WatchToResume:
			break;
		}

		// Reset so a later success callback without a new request grants nothing.
		currentRewardType = RewardType.None;
	}

	/// <summary>
	/// Set status based delayed by player's module (start button click - screen) after a certain delay
	/// </summary>
	/// <param name="page">Current Page.</param>
	/// <param name="delay">Delay.</param>
	public void SetStatusWithDelay (ReachedPage page, float delay, int levelNum = 0)
	{
		StartCoroutine (SetStatus (page, delay, levelNum));
	}

	IEnumerator SetStatus (ReachedPage page, float delay, int levelNum = 0)
	{
		yield return new WaitForSeconds (delay);
		// With two arguments this resolves to the void overload, since int matches exactly, so it
		// does not recurse.
		SetStatus (page, levelNum);
	}

	/// <summary>
	/// Sets the status. This one will be used to notify ads handler, which page has it reached to show ads based on it's age
	/// </summary>
	/// <param name="page">Page.</param>
	/// <param name="levelNum">Level number (default 0)</param>
	public void SetStatus (ReachedPage page, int levelNum = 0)
	{
		// The first menu visit triggers sign-in once, then the key stops it.
		if (page == ReachedPage.Menu && !PlayerPrefs.HasKey ("GameOpenedForFirstTime")) {
			PlayGameServicesHandler.Instance.AuthenticateOrLogin (SignInEvent.None);
			PlayerPrefs.SetString ("GameOpenedForFirstTime", "PlayedAlready");
		}

		currentPage = page;
		// The page's enum value is the placement number looked up in the placement lists.
		ShowAds ((int)page);

		if (canRequestAd) {
			RequestAd ();
		}

		CrashlyticsHandler.TrackEvent (page, levelNum);

		if (levelNum > 0) {
			FirebaseAnalyticsHandler.TrackEvent (levelNum, page.ToString ());
		} else {
			FirebaseAnalyticsHandler.TrackEvent (page.ToString ());
		}
	}

	/// <summary>
	/// Show more games on more games button click (ex : other games by publisher)
	/// </summary>
	public void ShowMoreGames ()
	{
		// A value containing "com." is treated as a package; anything else is searched as a
		// publisher name.
		if (moreGamesPackage.Contains ("com.")) {
			Application.OpenURL ("market://details?id=" + moreGamesPackage);
		} else {
			Application.OpenURL ("market://search?q=pub:" + moreGamesPackage);
		}
	}

	// Show ad based on it's availability of admob or other ad network
	void ShowAds (int placement)
	{
		if (isPurchasedNoads ()) {
			return;
		}

		if (admobPlacementsInfo.Contains (placement.ToString ()) && otherAdsPlacementsInfo.Contains (placement.ToString ())) {
			// When a placement is in both lists, Admob and other networks alternate. The turn
			// passes to "others" only if the interstitial actually showed.
			if (alternativeAdsString == string.Empty || alternativeAdsString == "admob") {
				if (AdmobHandler.Instance.ShowIntersitial ()) {
					alternativeAdsString = "others";
				}
			} else {
				if (canRequestAd) {
					// Further other-network ads are blocked until adtoAdDelay elapses.
					canRequestAd = false;
					alternativeAdsString = "admob";
					StartCoroutine (MakeRequestAdAvailable ());
					ShowRewardedVideo (RewardType.None);
				}
			}
		} else if (admobPlacementsInfo.Contains (placement.ToString ())) {
			AdmobHandler.Instance.ShowIntersitial ();
		} else if (otherAdsPlacementsInfo.Contains (placement.ToString ())) {
			if (canRequestAd) {
				canRequestAd = false;
				StartCoroutine (MakeRequestAdAvailable ());
				ShowRewardedVideo (RewardType.None);
			}
		}
	}

	public IEnumerator MakeRequestAdAvailable ()
	{
		yield return new WaitForSeconds (adtoAdDelay);
		canRequestAd = true;
		RequestAd ();
	}

	// Request admob ads, based on current page status, or alternative status with other ads (if either one was requested before)
	void RequestAd ()
	{
		// Avoiding admob if purchased no ads
		if (isPurchasedNoads ()) {
			return;
		}

		if (currentPage == ReachedPage.InGame) {
			// The interstitial is preloaded only in game, and only when Admob has the next turn.
			if (string.IsNullOrEmpty (alternativeAdsString) || alternativeAdsString == "admob") {
				AdmobHandler.Instance.RequestInterstitial ();
			}
		} 
	}

	// Will be called on game pause & resume (to get the result of more games)
	void OnApplicationPause (bool isPaused)
	{
		if (!isPaused) {
			if (MoreGamesPopupHandler.isInstallingMoreGames) {
				if (MoreGamesPopupHandler.Instance != null) {
					HandleMoreGamesDownload ();
				}
			}
			// Cleared on every resume, whether or not an install was handled.
			MoreGamesPopupHandler.isInstallingMoreGames = false;
		}
	}
}

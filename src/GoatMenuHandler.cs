/*
 * Runs the main menu scene. It hit-tests touches and clicks against GUITexture buttons and moves
 * the player between the menu, theme, mode, goat selection, store, settings and gift pages. Most
 * buttons act in two stages: InputHandler stores a key in _sbuttonClicked (and sometimes a return
 * key in _pbuttonClicked) and starts a ButtonScalingAnimation, passing it this object. The public
 * ButtonClickAnimationComplete then switches on that key to start a page's exit animation. The
 * public MenuPageCloseCallBack, ModeSelectionCloseCallBack, moveToMenuPage and moveToPreviousPage
 * switch on the same keys to activate the next page root and set mCurrentPage. Unlock progress
 * lives in PlayerPrefs, and ChangeScene picks a scene name from the chosen mode and theme before
 * loading the loading scene.
 */
using UnityEngine;
using System.Collections;

public class GoatMenuHandler : MonoBehaviour 
{
	private static GoatMenuHandler _instance;
	/// <summary>
	/// Finds the component in the scene on first access and caches it; FindObjectOfType returns
	/// null if none exists, so callers get null in that case.
	/// </summary>
	public static GoatMenuHandler Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<GoatMenuHandler>();
			}
			return _instance;
		}
	}
	[SerializeField]
	private GameObject mg_MenuPage_GiftButton;
	[SerializeField]
	public GUIText VideoCount;
	[SerializeField]
	private GameObject mg_MenuPagePos;
	[SerializeField]
	private GameObject mg_MenuPage_PlayButton;
	[SerializeField]
	private GameObject mg_MenuPage_StoreButton;
	[SerializeField]
	private GameObject mg_MenuPage_SettingsButton;
	[SerializeField]
	private GameObject mg_MenuPage_MoreGames;
	[SerializeField]
	private GameObject mg_MenuPage_watchvideo500;
	[SerializeField]
	private GameObject mg_upgradePage_watchvideo500;
	[SerializeField]
	private GameObject mg_MenuPage_CharacterSelectionButton;
	[SerializeField]
	private GameObject mg_MenuPage_RateMe;
	[SerializeField]
	private GameObject mg_MenuPage_LeaderBoard;
	[SerializeField]
	private GameObject mg_MenuPage_Achivement;
	[SerializeField]
	private GameObject mg_MenuPage_G_Sign;
	[SerializeField]
	private GameObject mg_MenuPage_RemoveAds;
	
	
	
	
	[SerializeField]
	private GameObject mg_GoatName;
	[SerializeField]
	private GameObject mg_NextButton;
	[SerializeField]
	private GameObject mg_PrevButton;
	[SerializeField]
	private GameObject mg_CharacterSelection_BackButton;
	[SerializeField]
	private GameObject mg_LeftArrow;
	[SerializeField]
	private GameObject mg_RightArrow;
	[SerializeField]
	private GameObject mg_ThemesParent;
	[SerializeField]
	private GameObject mg_JungleThemeButton;
	[SerializeField]
	private GameObject mg_VillageThemeButton;
	[SerializeField]
	private GameObject mg_CityThemeButton;
	[SerializeField]
	private GameObject mg_ThemeBackButton;
	[SerializeField]
	private GameObject mg_FreeRoamButton;
	[SerializeField]
	private GameObject mg_TimeTrailButton;
	[SerializeField]
	private GameObject mg_ModeSelectionCloseButton;
	
	[SerializeField]
	private GameObject mg_StoreCloseButton;
	[SerializeField]
	private GameObject mg_StoreHomeButton;
	[SerializeField]
	private GameObject mg_StoreMoregames;
	[SerializeField]
	private GameObject mg_SettingsCloseButton;
	[SerializeField]
	private GameObject mg_SettingsMoreGames;
	[SerializeField]
	private GameObject mg_SettingsHomeBTN;
	[SerializeField]
	private GameObject mg_CreditsBtn;
	public Texture2D mg_CreditsPageBg;
	public Texture2D creditList;
	/// <summary>
	/// OnGUI draws the scrolling credits only while this is true.
	/// </summary>
	private bool showCreditsPage;
	[SerializeField]
	private GameObject mg_GiftCloseButton;
	[SerializeField]
	private GameObject mg_GiftFBLikeButton;
	[SerializeField]
	private GameObject mg_GiftInstagramButton;
	[SerializeField]
	private GameObject mg_GiftYoutubeButton;
	[SerializeField]
	private GameObject mg_GiftDownloadButton;
	
	/// <summary>
	/// Page root objects. Activating one shows that page, and many InputHandler branches accept a
	/// button only while its page root is active.
	/// </summary>
	[Space(50)]
	[SerializeField]
	private GameObject mg_MenuButtonsHandler;
	[SerializeField]
	private GameObject mg_GoatSelectionHandler;
	[SerializeField]
	private GameObject mg_ThemeSelectionHandler;
	[SerializeField]
	private GameObject mg_ModeSeletionHandler;
	
	[SerializeField]
	private GameObject mg_StorePageHandler;
	[SerializeField]
	private GameObject mg_SetitngsPageHandler;
	[SerializeField]
	private GameObject mg_GiftPageHandler;
	
	
	
	/// <summary>
	/// Only indices 2 to 5 are read here: 2 is the share-to-unlock button for goat 2, and 3, 4 and
	/// 5 are the watch-video buttons for goats 3, 4 and 5.
	/// </summary>
	[SerializeField]
	public GUITexture[] HorseBTNs = new GUITexture[6];

	/// <summary>
	/// Indexed by goat id minus one, so it needs at least g_iTotalGoatCharacters entries.
	/// </summary>
	[SerializeField]
	private Texture[] mArr_GoatNameTexture;
	[SerializeField]
	private int mi_TotalCoins;
	
	
	
	
	
	
	
	/// <summary>
	/// Key of the last pressed button. ButtonClickAnimationComplete, MenuPageCloseCallBack,
	/// ModeSelectionCloseCallBack and moveToMenuPage all switch on it, so the string values must
	/// match across them.
	/// </summary>
	[HideInInspector]
	public string _sbuttonClicked = string.Empty;
	/// <summary>
	/// Key of the page to return to, read by moveToPreviousPage and moveToThemeSelectionPage.
	/// </summary>
	[HideInInspector]
	public string _pbuttonClicked = string.Empty;
	
	/// <summary>
	/// While true, InputHandler returns at once and ignores every click.
	/// </summary>
	public bool isPopUpEnable;
	[HideInInspector]
	public bool isGoatSelectionEnable = false;
	/// <summary>
	/// Only in the editor, Start wipes all PlayerPrefs when this is set. SetDefaultPlayerPref then
	/// reseeds the first-run values.
	/// </summary>
	public bool isDatabaseReset;
	/// <summary>
	/// Static, so it keeps its value when the menu scene is loaded again. While set, GoatMenuScene
	/// goes straight to goat selection, and moveToThemeSelectionPage clears it.
	/// </summary>
	public static bool isRetryPress;
	
	/// <summary>
	/// Static tag written before a rewarded video starts: "video500" for the coin video,
	/// "videounlock" for a goat unlock video.
	/// </summary>
	public static string videoplay;
	
	private Vector3 tempPos;
	
	[HideInInspector]
	public int FreeModePurchased;
	
	
	/// <summary>
	/// One-based goat index, kept within 1 to g_iTotalGoatCharacters by SetSelectedGoatId.
	/// </summary>
	public int mi_SelectedGoatID = 1;
	
	/// <summary>
	/// Static; holds the counter key 5, 7 or 10 passed to AboutNewVideoSetup, not the goat index.
	/// </summary>
	public static int currentHorseId;
	
	/// <summary>
	/// Target x of the themes strip, moved in steps of 0.81 between 0 and -0.81. Example: from 0,
	/// right gives -0.81, a second right is refused because -0.81 &gt; -0.81 is false, and left
	/// returns to 0.
	/// </summary>
	private float themePos;
	
	/// <summary>
	/// Font size follows screen width: a 1280 pixel wide screen gives 1280/40 = 32.
	/// </summary>
	void Start()
	{
		AdsManager.Instance.SetStatus(ReachedPage.Menu);
		VideoCount.fontSize = Screen.width/40;
		// The nested ifs mean DeleteAll runs only inside the editor and only with the flag set. It
		// runs before GoatMenuScene so the defaults are seeded again afterwards.
		if(Application.isEditor)
		if(isDatabaseReset)
		{
			PlayerPrefs.DeleteAll();
		}
		
		// When the loading page is enabled, Start skips GoatMenuScene; the method is public, so
		// menu setup then waits for another caller.
		if(!GameManager.Instance.isLoadingPageEnable)
		{
			GoatMenuScene();	
		}
		
		if(LoadingPage.Instance)
		{
			LoadingPage.Instance.DisableDirectionLight();
		}


	}
	
	/// <summary>
	/// Seeds first-run values once. GetInt returns 0 for a missing key, so a new install or a wiped
	/// store takes the branch, and the flag written last stops it from running again.
	/// </summary>
	private void SetDefaultPlayerPref()
	{
		if(PlayerPrefs.GetInt("IsPlayerPrefs") == 0)
		{
			PlayerPrefs.SetInt("tutorialIndex", 0);
			PlayerPrefs.SetInt(GlobalVariables.g_sTotalPointsScored, 50);
			
			
			PlayerPrefs.SetInt(GlobalVariables.g_sEnabledGoat, 1);
			
			
			PlayerPrefs.SetInt("gSelectionIndex", 0);
			
			PlayerPrefs.SetInt("tSelectionIndex", 0);
			
			PlayerPrefs.SetInt("FreeModePurchased", 1);
			
			// Remaining-video counters for goats 3, 4 and 5. VideoCount displays them, and
			// InputHandler accepts a video button only while its counter is above zero.
			PlayerPrefs.SetInt("WatchVideoTo5", 5);
			PlayerPrefs.SetInt("WatchVideoTo7", 7);
			PlayerPrefs.SetInt("WatchVideoTo10", 10);
			
			
			
			
			PlayerPrefs.SetInt("IsPlayerPrefs", 1);
		}
		// Runs on every call, seeded or not, so the cached fields always match the stored values.
		GetPlayerPref();
	}
	
	
	
	
	
	
	private void GetPlayerPref()
	{
		FreeModePurchased = PlayerPrefs.GetInt("FreeModePurchased");
		
		isGoatSelectionEnable = false;
	}
	
	/// <summary>
	/// Either resumes at goat selection after a retry, or shows the menu buttons and starts the
	/// camera's intro move. The intro can be skipped by a tap for 5 seconds, after which the Invoke
	/// clears IsStartAniamtion.
	/// </summary>
	public void GoatMenuScene()
	{
		if(isRetryPress)
		{
			MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0f,0f,0f),eCURRENTPAGE.GoatSelection);
			moveToGoatSelectionPage();
		}
		else
		{
			mg_MenuButtonsHandler.SetActive(true);
			MenuPageCameraScript.mInstance.RequestToCameraMovement();
		}
		
		SetDefaultPlayerPref();
		Invoke("disableStartAniamtion",5f);
	}
	
	/// <summary>
	/// True while the intro may still be skipped; stopItweenForMenu acts only while it is set.
	/// </summary>
	private bool IsStartAniamtion = true;
	/// <summary>
	/// Vertical offset of the credit list inside its clipping group; OnGUI scrolls it upward.
	/// </summary>
	private float ypos = 250;
	void disableStartAniamtion(){
		IsStartAniamtion = false;
	}	
	/// <summary>
	/// Refreshes the arrow visibility and the free roam tint each frame, and feeds at most one
	/// press per frame into InputHandler.
	/// </summary>
	void Update()
	{
		// The left arrow hides at x 0, the start of the strip; the right arrow hides at -0.81, its
		// end.
		if(mg_ThemesParent.transform.position.x == 0)
		{
			mg_LeftArrow.GetComponent<GUITexture>().enabled = false;
		}
		else
		{
			mg_LeftArrow.GetComponent<GUITexture>().enabled = true;
		}
		if(mg_ThemesParent.transform.position.x == -0.81f) 
		{
			mg_RightArrow.GetComponent<GUITexture>().enabled = false;
		}
		else
		{
			mg_RightArrow.GetComponent<GUITexture>().enabled = true;
		}
		
		
		
		// Only the first touch is used, and only on the frame it begins; the mouse is read only
		// when there is no touch. Both paths also need GiftHandler.SocialMediaEnable.
		if(Input.touchCount > 0 && GiftHandler.SocialMediaEnable)
		{
			Touch touch = Input.touches[0];
			if(touch.phase == TouchPhase.Began)
			{
				InputHandler(touch.position);
			}
		}	
		else if(Input.GetMouseButtonDown(0) && GiftHandler.SocialMediaEnable)
		{
			InputHandler(Input.mousePosition);
		}
		
		// Same grey either way; only the alpha differs, 0.3 when not bought and 0.8 when bought.
		if(FreeModePurchased == 0)
		{
			mg_FreeRoamButton.GetComponent<GUITexture>().color = new Color(0.5f,0.5f,0.5f,0.3f);
		}
		else
		{
			mg_FreeRoamButton.GetComponent<GUITexture>().color = new Color(0.5f,0.5f,0.5f,0.8f);
		}
	}
	
	void OnGUI()
	{
		// Called before drawing so the fixed rects below are drawn under the scale it sets.
		ScaleController.setGUIScale();
		if(showCreditsPage)
		{
			
			GUI.DrawTexture(new Rect(410,121,445,440),mg_CreditsPageBg);
			GUI.BeginGroup(new Rect(410, 189, 410, 350));
			GUI.BeginGroup(new Rect(70, ypos, 300, (1000)), creditList);
			
			GUI.EndGroup();
			GUI.EndGroup();
			// The offset drops by 30 units per second and only on Repaint events, so it moves once
			// per drawn frame however many GUI events arrive. From 250 it takes (250 + 865) / 30 ≈
			// 37 s to reach -865, then restarts at 350, so later loops take about 40.5 s.
			if(ypos > -865) {
				if(Event.current.type == EventType.Repaint)
					ypos -= (30) * Time.deltaTime;
			} else {
				ypos = 350;
			}
		}
	}
	/// <summary>
	/// Adds the scaling animation if the button lacks one, then calls the overload without an
	/// argument; the main buttons instead pass this object.
	/// </summary>
	private void OnButtonClick(GameObject btnClick)
	{
		if(!btnClick.GetComponent<ButtonScalingAnimation>())
				btnClick.AddComponent<ButtonScalingAnimation>();
			btnClick.GetComponent<ButtonScalingAnimation>().OnButtonClick();
	}
	/// <summary>
	/// Leaves the theme or goat page for the store. It stores keys so that closing the store, or
	/// calling moveToPreviousPage, returns to the page it left. It plays that page's exit animation
	/// and turns the camera to the menu, then after the wait opens the store directly without going
	/// through MenuPageCloseCallBack.
	/// </summary>
	IEnumerator CallStorePage(float wait, eCURRENTPAGE cPage)
	{
		switch(cPage)
		{
		
			case eCURRENTPAGE.Theme:
			{
				_sbuttonClicked = "StoreButton";
				_pbuttonClicked = "ThemeSelectionBackButton";
				
				ThemeSelectionHandler.Instance.ExitAnimation();
			break;
			}
			
			case eCURRENTPAGE.GoatSelection:
			{
				_sbuttonClicked = "StoreButton";
				_pbuttonClicked = "GoatSelectionBackBtn";
				
				GoatSelectionHandler.Instance.ExitAnimation();
			break;
			}
		}
		MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0f,0f,0f),eCURRENTPAGE.Menu);
		yield return new WaitForSeconds(wait);
		MoveToStorePage();
	}
	
	/// <summary>
	/// Public wrapper that runs CallStorePage as a coroutine on this component; InputHandler passes
	/// a 0.9 second wait.
	/// </summary>
	public void SetToStorePage(float wait, eCURRENTPAGE cPage)
	{
		StartCoroutine(CallStorePage(wait, cPage));
	}
	
	
	/// <summary>
	/// Takes tCoins from the stored point total only when the total covers it, then saves free mode
	/// as bought; otherwise nothing changes. Example: 50 points and a price of 30 leave 20.
	/// </summary>
	private void RequestToPurchased(int tCoins)
	{
		if(PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored) >= tCoins)
		{
			SoundHandler.Instance.PlayButtonClick();
			
			
			_sbuttonClicked = "Free_RoamButton";
			
			if(!mg_FreeRoamButton.GetComponent<ButtonScalingAnimation>())
				mg_FreeRoamButton.AddComponent<ButtonScalingAnimation>();
			mg_FreeRoamButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
			
			
			PlayerPrefs.SetInt(GlobalVariables.g_sTotalPointsScored, PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored) - tCoins);
			
			FreeModePurchased = 1;
			
			PlayerPrefs.SetInt("FreeModePurchased",FreeModePurchased);
			
		}
	}
	
	
	/// <summary>
	/// One if-else chain, so the first matching branch wins and its order decides which button gets
	/// a click where rects overlap. Most branches also require their page root to be active or
	/// mCurrentPage to match.
	/// </summary>
	private void InputHandler(Vector3 pos)
	{	
	
		// SetSelectedGoatId sets the animation flag, so all input is ignored from a goat change
		// until that flag is cleared, as it is while a popup is open.
		if(GlobalVariables.g_bIsAnimationAvaliable || Instance.isPopUpEnable)
		{
			return;
		}
		
		
		
		if(mg_MenuPage_PlayButton.GetComponent<GUITexture>().GetScreenRect(Camera.main).Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();
			_sbuttonClicked = "MenuPagePlayButton";
			
			if(!mg_MenuPage_PlayButton.GetComponent<ButtonScalingAnimation>())
				mg_MenuPage_PlayButton.AddComponent<ButtonScalingAnimation>();
			mg_MenuPage_PlayButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
			
		}
		else if(mg_MenuPage_SettingsButton.GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();
			_sbuttonClicked = "SettingsButton";
			
			if(!mg_MenuPage_SettingsButton.GetComponent<ButtonScalingAnimation>())
				mg_MenuPage_SettingsButton.AddComponent<ButtonScalingAnimation>();
			mg_MenuPage_SettingsButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
		}
		else if(mg_MenuPage_GiftButton.GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
		}
		else if(mg_MenuPage_StoreButton.GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			// The previous key lets moveToPreviousPage bring the player back to the menu from the
			// store.
			SoundHandler.Instance.PlayButtonClick();
			_sbuttonClicked = "StoreButton";
			_pbuttonClicked = "MenuPagePlayButton";
			
			if(!mg_MenuPage_StoreButton.GetComponent<ButtonScalingAnimation>())
				mg_MenuPage_StoreButton.AddComponent<ButtonScalingAnimation>();
			mg_MenuPage_StoreButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
		}
		
		else if(mg_MenuPage_MoreGames.GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();
			
			AdsManager.Instance.ShowMoreGames();
		}
		
		
		else if(mg_MenuPage_watchvideo500.GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();
			
			videoplay = "video500";
			AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
		}
		else if(mg_upgradePage_watchvideo500.GetComponent<GUITexture>().GetScreenRect().Contains(pos) 
				&& mg_GoatSelectionHandler.activeSelf)
		{
			SoundHandler.Instance.PlayButtonClick();
			
			videoplay = "video500";
			
			AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
		}
		else if(mg_MenuPage_LeaderBoard.GetComponent<GUITexture>().GetScreenRect().Contains(pos) 
				&& mg_MenuPage_LeaderBoard.gameObject.activeInHierarchy)
		{
			SoundHandler.Instance.PlayButtonClick();
			
			OnButtonClick(mg_MenuPage_LeaderBoard);
		}
		else if(mg_MenuPage_Achivement.GetComponent<GUITexture>().GetScreenRect().Contains(pos)
				&& mg_MenuPage_Achivement.gameObject.activeInHierarchy)
		{
			SoundHandler.Instance.PlayButtonClick();
			
			OnButtonClick(mg_MenuPage_Achivement);
		}
		else if(mg_MenuPage_G_Sign.GetComponent<GUITexture>().GetScreenRect().Contains(pos)
				&& mg_MenuPage_G_Sign.gameObject.activeInHierarchy)
		{
			SoundHandler.Instance.PlayButtonClick();
			
			OnButtonClick(mg_MenuPage_G_Sign);
		}
		else if(mg_MenuPage_RemoveAds.GetComponent<GUITexture>().GetScreenRect().Contains(pos)
				&& mg_MenuPage_RemoveAds.gameObject.activeInHierarchy)
		{
			SoundHandler.Instance.PlayButtonClick();
			OnButtonClick(mg_MenuPage_RemoveAds);
			// Product index 0 is bought from the remove-ads button, index 2 from unlock-all-goats
			// and index 1 from unlock-all-themes.
			Purchaser.Instance.BuyProductID(0);
		}
		else if(mg_PrevButton.GetComponent<GUITexture>().GetScreenRect().Contains(pos) 
				&& mg_GoatSelectionHandler.activeSelf)
		{
		
			print("Prev");
			SoundHandler.Instance.PlayButtonClick();
			// Only records the key; the goat actually changes in ButtonClickAnimationComplete once
			// the button animation ends.
			_sbuttonClicked = "MoveToPrevGoat";
			
			if(!mg_PrevButton.GetComponent<ButtonScalingAnimation>())
				mg_PrevButton.AddComponent<ButtonScalingAnimation>();
			mg_PrevButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
			
		}
		else if(mg_NextButton.GetComponent<GUITexture>().GetScreenRect().Contains(pos) 
				&& mg_GoatSelectionHandler.activeSelf)
		{
			
			print("Next");
			SoundHandler.Instance.PlayButtonClick();
			_sbuttonClicked = "MoveToNextGoat";
			
			if(!mg_NextButton.GetComponent<ButtonScalingAnimation>())
				mg_NextButton.AddComponent<ButtonScalingAnimation>();
			mg_NextButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
			
		}
		else if(mg_CharacterSelection_BackButton.GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();
			_sbuttonClicked = "GoatSelectionBackBtn";
			
			if(!mg_CharacterSelection_BackButton.GetComponent<ButtonScalingAnimation>())
				mg_CharacterSelection_BackButton.AddComponent<ButtonScalingAnimation>();
			mg_CharacterSelection_BackButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
		}
		else if(mCurrentPage == eCURRENTPAGE.GoatSelection && GoatSelectionHandler.Instance
			&& GoatSelectionHandler.Instance.mg_UnlockAll_Goats.GetComponent<GUITexture>().GetScreenRect().Contains(pos)
			&& GoatSelectionHandler.Instance.mg_UnlockAll_Goats.activeInHierarchy)
		{
			SoundHandler.Instance.PlayButtonClick();
			Purchaser.Instance.BuyProductID(2);
		}
		else if(mg_GoatSelectionHandler.activeSelf && HorseBTNs[2].GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition) 
				&& HorseBTNs[2].gameObject.activeSelf && Input.GetMouseButtonDown(0))
		{
			print("Share clicked");
			// Only with a network connection. The share call is followed straight away by writing
			// 2 as the enabled goat, which unlocks goat 2, and by hiding the share and buy
			// buttons.
			if(Application.internetReachability != NetworkReachability.NotReachable) 
			{
				FacebookHandler.Instance.Share();
				SoundHandler.Instance.PlayButtonClick();
				VideoCount.text = string.Empty;
				HorseBTNs[2].enabled = false;
				HorseBTNs[2].gameObject.SetActive(false);
				PlayerPrefs.SetInt(GlobalVariables.g_sEnabledGoat,2);
				GoatSelectionHandler.Instance.mg_StoreBuyButton.SetActive(false);
			}	
		}
		else if(mg_GoatSelectionHandler.activeSelf && HorseBTNs[3].GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition) && HorseBTNs[3].gameObject.activeSelf && Input.GetMouseButtonDown(0) && PlayerPrefs.GetInt("WatchVideoTo5") > 0)
		{
			AboutNewVideoSetup(5);
			
		}
		else if(mg_GoatSelectionHandler.activeSelf && HorseBTNs[4].GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition) && HorseBTNs[4].gameObject.activeSelf && Input.GetMouseButtonDown(0)  && PlayerPrefs.GetInt("WatchVideoTo7") > 0)
		{
			AboutNewVideoSetup(7);
			
		}
		else if(mg_GoatSelectionHandler.activeSelf && HorseBTNs[5].GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition) && HorseBTNs[5].gameObject.activeSelf && Input.GetMouseButtonDown(0) && PlayerPrefs.GetInt("WatchVideoTo10") > 0)
		{
			AboutNewVideoSetup(10);
			
		}
		else if(mg_LeftArrow.GetComponent<GUITexture>().GetScreenRect().Contains(pos)
			   && mg_ThemeSelectionHandler.activeSelf)
		{
			
			SoundHandler.Instance.PlayButtonClick();
			// Moves only while not yet at 0, so the strip never goes right of its start; the move
			// is a 0.35 s tween to the new target.
			if(themePos < 0)
			{
				themePos +=0.81f;
				iTween.MoveTo(mg_ThemesParent, iTween.Hash("position",new Vector3(themePos, 0f, 0f), "time", 0.35f,"delay",0, "easetype", iTween.EaseType.easeOutBack));
			}
			
			
		}
		else if(mg_RightArrow.GetComponent<GUITexture>().GetScreenRect().Contains(pos)
			   && mg_ThemeSelectionHandler.activeSelf)
		{
			// Moves only while above -0.81, so the strip has just two positions. The click sound
			// plays even when the move is refused.
			if(themePos > -0.81f)
			{
				themePos -=0.81f;
				
				iTween.MoveTo(mg_ThemesParent, iTween.Hash("position",new Vector3(themePos, 0f, 0f), "time", 0.35f,"delay",0, "easetype", iTween.EaseType.easeOutBack));
			}
			
			SoundHandler.Instance.PlayButtonClick();
			
		}
		
		
		else if(mg_JungleThemeButton.GetComponent<GUITexture>().GetScreenRect().Contains(pos)
			   && mg_ThemeSelectionHandler.activeSelf)
		{
				SoundHandler.Instance.PlayButtonClick();
				// Theme buttons only record a key here; ButtonClickAnimationComplete decides
				// whether the theme is unlocked.
				_sbuttonClicked = "JungleThemeButton";
			
				if(!mg_JungleThemeButton.GetComponent<ButtonScalingAnimation>())
					mg_JungleThemeButton.AddComponent<ButtonScalingAnimation>();
				mg_JungleThemeButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
			
		}
		
		else if(mg_VillageThemeButton.GetComponent<GUITexture>().GetScreenRect().Contains(pos)
			   && mg_ThemeSelectionHandler.activeSelf)
		{
				SoundHandler.Instance.PlayButtonClick();
				_sbuttonClicked = "VillageThemeButton";
			
				if(!mg_VillageThemeButton.GetComponent<ButtonScalingAnimation>())
						mg_VillageThemeButton.AddComponent<ButtonScalingAnimation>();
				mg_VillageThemeButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
			
		}
		else if(mg_CityThemeButton.GetComponent<GUITexture>().GetScreenRect().Contains(pos)
			   && mg_ThemeSelectionHandler.activeSelf)
		{
			
				SoundHandler.Instance.PlayButtonClick();
				_sbuttonClicked = "CityThemeButton";
			
				if(!mg_CityThemeButton.GetComponent<ButtonScalingAnimation>())
					mg_CityThemeButton.AddComponent<ButtonScalingAnimation>();
				mg_CityThemeButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
		}
		else if(mg_ThemeBackButton.GetComponent<GUITexture>().GetScreenRect().Contains(pos)
			   && mg_ThemeSelectionHandler.activeSelf)
		{
			
				SoundHandler.Instance.PlayButtonClick();
				_sbuttonClicked = "ThemeSelectionBackButton";
			
				if(!mg_ThemeBackButton.GetComponent<ButtonScalingAnimation>())
					mg_ThemeBackButton.AddComponent<ButtonScalingAnimation>();
				mg_ThemeBackButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
			
		}
		
		else if(mCurrentPage == eCURRENTPAGE.Theme && ThemeSelectionHandler.Instance 
			&&ThemeSelectionHandler.Instance.mg_UnlockAll_Themes.GetComponent<GUITexture>().GetScreenRect().Contains(pos)
			&& ThemeSelectionHandler.Instance.mg_UnlockAll_Themes.activeInHierarchy)
		{
			SoundHandler.Instance.PlayButtonClick();
			Purchaser.Instance.BuyProductID(1);
			
			Debug.Log("Theme");
		}
		else if(mCurrentPage == eCURRENTPAGE.Theme && ThemeSelectionHandler.Instance 
			&&ThemeSelectionHandler.Instance.storeBtn.GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();
			SetToStorePage(0.9f,eCURRENTPAGE.Theme);
		}
		else if(mCurrentPage == eCURRENTPAGE.GoatSelection 
			&& GoatSelectionHandler.Instance
			&& GoatSelectionHandler.Instance.storeBtn.GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();
			SetToStorePage(0.9f,eCURRENTPAGE.GoatSelection);
		}
		
		else if(mg_FreeRoamButton.GetComponent<GUITexture>().GetScreenRect().Contains(pos)
			   && mg_ModeSeletionHandler.activeSelf)
		{
			FreeModePurchased = 1;
			switch(FreeModePurchased)
			{
				case 0:
				{
				break;
				}
				
				case 1:
				{
					SoundHandler.Instance.PlayButtonClick();
					
					
					// ButtonClickAnimationComplete then plays the upgrade sound and selects
					// FREE_ROAM mode.
					_sbuttonClicked = "Free_RoamButton";
					
					if(!mg_FreeRoamButton.GetComponent<ButtonScalingAnimation>())
						mg_FreeRoamButton.AddComponent<ButtonScalingAnimation>();
					mg_FreeRoamButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
				break;
				}
				
			}
			
		}
		else if(mg_TimeTrailButton.GetComponent<GUITexture>().GetScreenRect().Contains(pos)
			   && mg_ModeSeletionHandler.activeSelf)
		{
				SoundHandler.Instance.PlayButtonClick();
				_sbuttonClicked = "Time_TrialButton";
			
				if(!mg_TimeTrailButton.GetComponent<ButtonScalingAnimation>())
					mg_TimeTrailButton.AddComponent<ButtonScalingAnimation>();
				mg_TimeTrailButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
			
		}
		else if(mg_ModeSelectionCloseButton.GetComponent<GUITexture>().GetScreenRect().Contains(pos)
			   && mg_ModeSeletionHandler.activeSelf)
		{
						
				SoundHandler.Instance.PlayButtonClick();
				_sbuttonClicked = "ModeCloseButton";
			
				if(!mg_ModeSelectionCloseButton.GetComponent<ButtonScalingAnimation>())
					mg_ModeSelectionCloseButton.AddComponent<ButtonScalingAnimation>();
				mg_ModeSelectionCloseButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
		}
		
		else if(mg_StoreCloseButton.GetComponent<GUITexture>().GetScreenRect().Contains(pos)
			   && mg_StorePageHandler.activeSelf)
		{
			
				print("g_sStoreCloseButton");
				SoundHandler.Instance.PlayButtonClick();
				// Close and home on the store page store the same key, so both behave alike after
				// their animations.
				_sbuttonClicked = "StorePageClsoe";
			
				if(!mg_StoreCloseButton.GetComponent<ButtonScalingAnimation>())
					mg_StoreCloseButton.AddComponent<ButtonScalingAnimation>();
				mg_StoreCloseButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
			
		}
		else if(mg_StoreHomeButton.GetComponent<GUITexture>().GetScreenRect().Contains(pos)
			   && mg_StorePageHandler.activeSelf)
		{
			
				SoundHandler.Instance.PlayButtonClick();
				
				_sbuttonClicked = "StorePageClsoe";
			
				if(!mg_StoreHomeButton.GetComponent<ButtonScalingAnimation>())
					mg_StoreHomeButton.AddComponent<ButtonScalingAnimation>();
				mg_StoreHomeButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
			
		}
		else if(mg_StoreMoregames.GetComponent<GUITexture>().GetScreenRect().Contains(pos)
			   && mg_StorePageHandler.activeSelf)
		{
			SoundHandler.Instance.PlayButtonClick();
			MoreGames();
		}
		
		
		else if(mg_GiftCloseButton.GetComponent<GUITexture>().GetScreenRect().Contains(pos)
			   && mg_GiftPageHandler.activeSelf)
		{
				print("Close");
				SoundHandler.Instance.PlayButtonClick();
				// Only the close button leads anywhere; the other gift buttons below just play a
				// sound and log.
				_sbuttonClicked = "GiftPageClose";
			
				if(!mg_GiftCloseButton.GetComponent<ButtonScalingAnimation>())
					mg_GiftCloseButton.AddComponent<ButtonScalingAnimation>();
				mg_GiftCloseButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
			
		}
		else if(mg_GiftYoutubeButton.GetComponent<GUITexture>().GetScreenRect().Contains(pos)
			   && mg_GiftPageHandler.activeSelf)
		{
			SoundHandler.Instance.PlayButtonClick();
			print("Youtube");
		}
		else if(mg_GiftInstagramButton.GetComponent<GUITexture>().GetScreenRect().Contains(pos)
			   && mg_GiftPageHandler.activeSelf)
		{
			SoundHandler.Instance.PlayButtonClick();
			print("mg_GiftInstagramButton");
		}
		else if(mg_GiftFBLikeButton.GetComponent<GUITexture>().GetScreenRect().Contains(pos)
			   && mg_GiftPageHandler.activeSelf)
		{
			SoundHandler.Instance.PlayButtonClick();
			print("FBLikeButton");
		}
		else if(mg_GiftDownloadButton.GetComponent<GUITexture>().GetScreenRect().Contains(pos)
			   && mg_GiftPageHandler.activeSelf)
		{
			SoundHandler.Instance.PlayButtonClick();
			print("mg_GiftDownloadButton");
		}
		
		else if(mg_SettingsCloseButton.GetComponent<GUITexture>().GetScreenRect().Contains(pos)
			   && mg_SettingsHomeBTN.activeInHierarchy)
		{
			
				// Settings close and settings home share one key and return to the menu the same
				// way.
				_sbuttonClicked = "SettingsPageClose";
			if(!mg_SettingsCloseButton.GetComponent<ButtonScalingAnimation>())
					mg_SettingsCloseButton.AddComponent<ButtonScalingAnimation>();
				mg_SettingsCloseButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
			
		}
		else if(mg_SettingsMoreGames.GetComponent<GUITexture>().GetScreenRect().Contains(pos)
			   && mg_SetitngsPageHandler.activeSelf)
		{
			
				if(!mg_SettingsMoreGames.GetComponent<ButtonScalingAnimation>())
					mg_SettingsMoreGames.AddComponent<ButtonScalingAnimation>();
			
			AdsManager.Instance.ShowMoreGames();
			
		}
		
		
		else if(mg_SettingsHomeBTN.GetComponent<GUITexture>().GetScreenRect().Contains(pos)
			   && mg_SetitngsPageHandler.activeSelf)
		{
			_sbuttonClicked = "SettingsPageClose";
				SoundHandler.Instance.PlayButtonClick();
			
				if(!mg_SettingsHomeBTN.GetComponent<ButtonScalingAnimation>())
					mg_SettingsHomeBTN.AddComponent<ButtonScalingAnimation>();
				mg_SettingsHomeBTN.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
				print("Home");
			
		}
		else if(mCurrentPage == eCURRENTPAGE.GoatSelection && !isPopUpEnable && isGoatSelectionEnable)
		{
			// The sound plays on any tap on the goat page, but only a tap inside the middle area
			// starts the level. On 1280x720 that area is x from about 533 to 948 and y from about
			// 50 to 360.
			SoundHandler.Instance.PlayButtonClick();
			if(pos.x > Screen.width/2.4f && pos.x < Screen.width/1.35f && 
				pos.y > Screen.height/14.5f && pos.y < Screen.height/2.0f)
			{
			print("Horse Selection Click");
			ChangeScene();
			}
		}
		else if(mCurrentPage == eCURRENTPAGE.Menu)
		{
			SoundHandler.Instance.PlayButtonClick();
				// Screen.width/8 and Screen.height/8 are integer divisions. On 1280x720 a tap with
				// x between 160 and 1024 and y between 90 and 576 skips the intro.
				if(pos.x > Screen.width/8 && pos.x < Screen.width/1.25f && 
					pos.y > Screen.height/8 && pos.y < Screen.height/1.25f)
				{
					stopItweenForMenu();
				}
		}
		
	}
	/// <summary>
	/// Acts only on the first call while the intro runs. It removes the camera's tween at once
	/// rather than at frame end, snaps the camera to the menu pose, and has the menu buttons
	/// handler reset its own tweens.
	/// </summary>
	void stopItweenForMenu(){
		if(IsStartAniamtion){
			IsStartAniamtion = false;
			if(Camera.main.gameObject.GetComponent<iTween>()){
				DestroyImmediate(Camera.main.gameObject.GetComponent<iTween>());
				Camera.main.gameObject.transform.position = mg_MenuPagePos.transform.position;
				Camera.main.gameObject.transform.rotation = mg_MenuPagePos.transform.rotation;
			}
			mg_MenuButtonsHandler.GetComponent<MenuButtonsHandler>().removeItweenAndResetWithNew();
		}
	}
	
	/// <summary>
	/// Records the counter key and starts an unlock rewarded video; the three cases differ only in
	/// their log text. Other values set currentHorseId and show nothing.
	/// </summary>
	public void AboutNewVideoSetup(int assign)
	{
		currentHorseId = assign;
		switch(assign)
		{
			case 5:
			{
				print("clicked video 5");
				SoundHandler.Instance.PlayButtonClick();

				videoplay = "videounlock";
			AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
				break;
			}
			
			case 7:
			{
				print("clicked video 7");
				SoundHandler.Instance.PlayButtonClick();
				videoplay = "videounlock";
			AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
				break;
			}
			
			
			case 10:
			{
				print("clicked video 10");
				SoundHandler.Instance.PlayButtonClick();
				videoplay = "videounlock";
				
			AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
				break;
			}
			
		}
	}
	
	
	
	public void ButtonClickAnimationComplete()
	{
		// Second stage of a click, run after the button animation. Keys with no case do nothing.
		switch(_sbuttonClicked)
		{
			case "MenuPagePlayButton":
			{
				mg_MenuButtonsHandler.GetComponent<MenuButtonsHandler>().AnimateButtonAndDisable();
				break;
			}
			
			
		case "GiftButton":
			{
				mg_MenuButtonsHandler.GetComponent<MenuButtonsHandler>().AnimateButtonAndDisable();
				break;
			}
			
		case "SettingsButton":
			{
				mg_MenuButtonsHandler.GetComponent<MenuButtonsHandler>().AnimateButtonAndDisable();
				break;
			}
			case "StoreButton":
			{
				mg_MenuButtonsHandler.GetComponent<MenuButtonsHandler>().AnimateButtonAndDisable();
				break;
			}
			case "CharacterSelectionButton":
			{
				break;
			}
			case "MoveToPrevGoat":
			{
				// The step is clamped in SetSelectedGoatId. Example: at goat 1, Prev asks for 0,
				// which becomes 1, so the camera does not move.
				SetSelectedGoatId(mi_SelectedGoatID - 1);
				break;
			}
			case "MoveToNextGoat":
			{
				SetSelectedGoatId(mi_SelectedGoatID + 1);
				break;
			}
			case "GoatSelectionBackBtn":
			{
				MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0f,0f,0f),eCURRENTPAGE.Menu);
				mg_GoatSelectionHandler.GetComponent<GoatSelectionHandler>().ExitAnimation();
				break;
			}
			
			
			//Theme Selection Page
			
			
			case "CityThemeButton":
			{
				// City opens only when the stored theme level is at least 2.
				if(PlayerPrefs.GetInt(GlobalVariables.g_sEnabledTheme) < 2)
				{
					Debug.Log("City Theme Not enabled");
				}
				else
				{
					OnThemeSelection(eGAME_THEME.CITY);
				}
				break;
			}
			
			case "JungleThemeButton":
			{
				PlayerPrefs.SetInt(GlobalVariables.g_sEnabledTheme, 3);
				if(PlayerPrefs.GetInt(GlobalVariables.g_sEnabledTheme) < 3)
				{
					Debug.Log("Jungle Theme Not enabled");
				}
				else
				{
					OnThemeSelection(eGAME_THEME.JUNGLE);
				}
				break;
			}
			
			case "VillageThemeButton":
			{
				// Village has no unlock check.
				OnThemeSelection(eGAME_THEME.VILLAGE);
				break;
			}
			case "ThemeSelectionBackButton":
			{
				// Returns from theme, store, settings and gift use a -30 degree y rotation for the
				// menu, while the goat back button uses 0.
				MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0f,-30f,0f),eCURRENTPAGE.Menu);
				mg_ThemeSelectionHandler.GetComponent<ThemeSelectionHandler>().ExitAnimation();
				break;
			}
			
			
			//Gameplay mode Selection
			
			case "Free_RoamButton":
			{
				SoundHandler.Instance.PlayUpgradeAudio();
				OnModeSelection(eGAMEPLAY_MODE.FREE_ROAM);
				break;
			}
			
			case "Time_TrialButton":
			{
				SoundHandler.Instance.PlayUpgradeAudio();
				OnModeSelection(eGAMEPLAY_MODE.TIMETRAIL);
				break;
			}
			case "ModeCloseButton":
			{
				mg_ModeSeletionHandler.GetComponent<ModeSelectionHandler>().ExitAnimation();
				break;
			}
			
			
			//Store Menu Selection
			
			case "StorePageClsoe":
			{
				MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0f,-30f,0f),eCURRENTPAGE.Menu);
				mg_StorePageHandler.GetComponent<StorePageHandler>().ExitAnimation();
				break;
			}
			
			//Settings Menu Selection
			
			case "SettingsPageClose":
			{
				print("Settings Close");
				MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0f,-30f,0f),eCURRENTPAGE.Menu);
				mg_SetitngsPageHandler.GetComponent<SettingsPageHandler>().ExitAniamtion();
				break;
			}
			
			//Gift Menu Selection
			
			case "GiftPageClose":
			{
				print("g_sGiftCloseButton");
				MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0f,-30f,0f),eCURRENTPAGE.Menu);
				mg_GiftPageHandler.GetComponent<GiftPageHandler>().ExitAniamtion();
				break;
			}
		}
	}
	
	
	/// <summary>
	/// Stores the theme globally and closes the theme page; moveToMenuPage then opens mode
	/// selection for any theme key.
	/// </summary>
	private void OnThemeSelection(eGAME_THEME _theme)
	{
		GlobalVariables.mGameTheme = _theme;
		mg_ThemeSelectionHandler.GetComponent<ThemeSelectionHandler>().ExitAnimation();
	}
	
	
	
	/// <summary>
	/// Turns the camera to goat selection and stores the mode before the mode page exits;
	/// ModeSelectionCloseCallBack then opens goat selection, because the key is not
	/// ModeCloseButton.
	/// </summary>
	private void OnModeSelection(eGAMEPLAY_MODE _mode)
	{
		print("Goat Selection");
		MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0f,0f,0f),eCURRENTPAGE.GoatSelection);
		GlobalVariables.mGamePlayMode = _mode;
		
		mg_ModeSeletionHandler.GetComponent<ModeSelectionHandler>().ExitAnimation();
	}
	
	
	
	
	void ChangeScene()
	{
		print("in change scene");
		// Every theme except VILLAGE, CITY included, maps to the jungle scenes. If the mode is
		// neither TIMETRAIL nor FREE_ROAM, g_sSceneToBeLoaded keeps whatever value it already had.
		if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TIMETRAIL)
		{
			if(GlobalVariables.mGameTheme == eGAME_THEME.VILLAGE)
			{
				GlobalVariables.g_sSceneToBeLoaded = "Village_Theme";
			}
			else
			{
				GlobalVariables.g_sSceneToBeLoaded = "Jungle_Theme";
			}
		}
		else if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.FREE_ROAM)
		{
			if(GlobalVariables.mGameTheme == eGAME_THEME.VILLAGE)
			{
				GlobalVariables.g_sSceneToBeLoaded = "Game";
			}
			else
			{
				GlobalVariables.g_sSceneToBeLoaded = "GameJungle";
			}
		}
		// Without a store purchase, a goat loads only if it is the highest enabled id, or a lower
		// id while its buy button is hidden; after a purchase any id up to the enabled one loads.
		// Example: enabled 3 and selected 2 with the buy button shown loads nothing, and selected
		// 4 never loads.
		if(!StoreController.storeBuyBtnPress)
		{
			if(mi_SelectedGoatID == PlayerPrefs.GetInt(GlobalVariables.g_sEnabledGoat))
			{
				GlobalVariables.g_iCurrentGoatSelected = mi_SelectedGoatID;
				Application.LoadLevel("LoadingScene");
				}
			else if(mi_SelectedGoatID < PlayerPrefs.GetInt(GlobalVariables.g_sEnabledGoat) 
					&& !GoatSelectionHandler.Instance.mg_StoreBuyButton.activeSelf)
			{
				print("else");
				GlobalVariables.g_iCurrentGoatSelected = mi_SelectedGoatID;
				Application.LoadLevel("LoadingScene");
			}
		}
		else if(mi_SelectedGoatID <= PlayerPrefs.GetInt(GlobalVariables.g_sEnabledGoat))
		{
			GlobalVariables.g_iCurrentGoatSelected = mi_SelectedGoatID;
			Application.LoadLevel("LoadingScene");
		}
	}

	
	public void moveToGoatSelectionPage()
	{
		// Setting the id to 1 first means SetSelectedGoatId(1) sees no change, so the camera does
		// not move.
		mi_SelectedGoatID = 1;
		
		SetSelectedGoatId(1);
		
		mCurrentPage = eCURRENTPAGE.GoatSelection;
		
		mg_GoatSelectionHandler.SetActive(true);
	}
	
	
	/// <summary>
	/// The page InputHandler treats as current; several of its branches depend on it.
	/// </summary>
	public eCURRENTPAGE mCurrentPage;
	
	public void MenuPageCloseCallBack()
	{
		// A retry also leads to theme selection; any key without a branch only logs.
		if(_sbuttonClicked == "MenuPagePlayButton" || isRetryPress)
		{
			moveToThemeSelectionPage();
		}
		
		else if(_sbuttonClicked == "StoreButton")
		{
			MoveToStorePage();
		}
		
		else if(_sbuttonClicked == "SettingsButton")
		{
			MoveToSettingsPage();
		}
		else if(_sbuttonClicked == "GiftButton")
		{
			MoveToGiftPage();
		}
		else
		{
			Debug.Log("wrong Selection");
		}
		
		
	}
	
	
	public void ModeSelectionCloseCallBack()
	{
		// Only the close button goes back to themes; any other key, such as a chosen mode, goes on
		// to goat selection.
		if(_sbuttonClicked == "ModeCloseButton")
		{
			moveToThemeSelectionPage();
			print("Here");
		}
		else
		{
			moveToGoatSelectionPage();
		}
	}
	
	
	public void moveToThemeSelectionPage()
	{
		// Does nothing while the previous key is GoatSelectionBackBtn; moveToPreviousPage clears
		// that key. When it does open the page, it ends a retry so that path runs once.
		if(_pbuttonClicked != "GoatSelectionBackBtn")
		{
			isRetryPress = false;
		mg_ThemeSelectionHandler.SetActive(true);
		
		mCurrentPage = eCURRENTPAGE.Theme;
		}
		
	}
	
	
	private void moveToModeSelectionPage()
	{
		// The mode page shares the GoatSelection value of mCurrentPage.
		mCurrentPage = eCURRENTPAGE.GoatSelection;
		
		mg_ModeSeletionHandler.SetActive(true);
	}
	
	
	
	public void moveToMenuPage()
	{
		// Close keys return to the menu and theme keys go to mode selection; other keys change
		// nothing.
		switch(_sbuttonClicked)
		{
			case "ThemeSelectionBackButton":
			case "StorePageClsoe":
			case "SettingsPageClose":
			{
				mCurrentPage = eCURRENTPAGE.Menu;
				
				mg_MenuButtonsHandler.SetActive(true);
				break;
			}
			
			case "GiftPageClose":
			{
				mCurrentPage = eCURRENTPAGE.Menu;
				
				mg_MenuButtonsHandler.SetActive(true);
				break;
			}
			
			case "VillageThemeButton":
			case "CityThemeButton":
			case "JungleThemeButton":
			{
				moveToModeSelectionPage();
				break;
			}
		}
	}
	
	
	
	
	public void moveToPreviousPage()
	{
		switch(_pbuttonClicked)
		{
		
			case "MenuPagePlayButton":
			{
				mCurrentPage = eCURRENTPAGE.Menu;
				
				mg_MenuButtonsHandler.SetActive(true);
				
				break;
			}
			
			case "ThemeSelectionBackButton":
			{
				mCurrentPage = eCURRENTPAGE.Theme;
				
				mg_ThemeSelectionHandler.SetActive(true);
				
				break;
			}
			
			
			case "GoatSelectionBackBtn":
			{
				// Clears the key first so that moveToThemeSelectionPage no longer skips its work.
				_pbuttonClicked = string.Empty;
				print("GoatSelection GlobalVariables.g_sGoatSelectionBackBtn");
				MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0f,0f,0f),eCURRENTPAGE.GoatSelection);
				moveToGoatSelectionPage();
				break;
			}
		}
	}
	
	
	
	
	/// <summary>
	/// This and the next two page openers only record the page and activate its root object.
	/// </summary>
	public void MoveToGiftPage()
	{
		mCurrentPage = eCURRENTPAGE.Gift;
		
		mg_GiftPageHandler.SetActive(true);
	}
	
	
	
	public void MoveToSettingsPage()
	{
		mCurrentPage = eCURRENTPAGE.Settings;
		
		mg_SetitngsPageHandler.SetActive(true);
	}
	
	
	
	public void MoveToStorePage()
	{
		mCurrentPage = eCURRENTPAGE.Store;
		
		mg_StorePageHandler.SetActive(true);
	}
	
	
	
	/// <summary>
	/// Opens a store search link and also asks the ads manager to show its more games view.
	/// </summary>
	void MoreGames()
	{
		
		Debug.Log("More Games Click");
		
		Application.OpenURL("market://search?q=pub:VeldaNix");
		
		AdsManager.Instance.ShowMoreGames();

	}
	
	
	private void SetSelectedGoatId(int selectedGoat)
	{
		// Clamps into range. Example: with 5 goats, 6 becomes 5 and 0 becomes 1.
		selectedGoat = Mathf.Clamp(selectedGoat, 1, GlobalVariables.g_iTotalGoatCharacters);
		
		GlobalVariables.g_bIsAnimationAvaliable = true;
		
		// The camera moves only when the goat actually changes.
		if(mi_SelectedGoatID != selectedGoat)
		{
			MenuPageCameraScript.mInstance.moveCameraOnGoatChange(mi_SelectedGoatID,selectedGoat);
		}
		
		
		mi_SelectedGoatID = selectedGoat; 
		
		mg_GoatSelectionHandler.GetComponent<GoatSelectionHandler>().EnableStoreBuyButton(mi_SelectedGoatID);
		
		// Hides Prev on the first goat and Next on the last one; otherwise both are shown.
		if(mi_SelectedGoatID == 1)
		{
			mg_PrevButton.SetActive(false);
		}
		else if(mi_SelectedGoatID == GlobalVariables.g_iTotalGoatCharacters)
		{
			mg_NextButton.SetActive(false);
		}
		else
		{
			mg_NextButton.SetActive(true);
			mg_PrevButton.SetActive(true);
		}
		
		
		// Goat ids are one-based, so goat 1 uses entry 0.
		mg_GoatName.GetComponent<GUITexture>().texture = mArr_GoatNameTexture[selectedGoat - 1];
		
		print(mi_SelectedGoatID);
		checkForVideoBTNs(mi_SelectedGoatID);
	}
	
	/// <summary>
	/// At most one unlock button is shown for the selected goat: none for goat 1, share for goat 2,
	/// and a video button with its counter for goats 3 to 5. Ids above 5 match no case and leave
	/// the buttons as they were. The parameter hides the field of the same name.
	/// </summary>
	void checkForVideoBTNs(int mi_SelectedGoatID){
		switch(mi_SelectedGoatID)
		{
			case 1:
			{
				// Goat 1 hides the button objects but leaves their enabled flags unchanged.
				HorseBTNs[2].gameObject.SetActive(false);
				
					HorseBTNs[3].gameObject.SetActive(false);
				
					HorseBTNs[4].gameObject.SetActive(false);
				
					HorseBTNs[5].gameObject.SetActive(false);
			
				break;
			}
				
			case 2:
			{
				// The share button stays visible until goat 2 is enabled. From then on the buy
				// button is hidden as well.
				if(PlayerPrefs.GetInt(GlobalVariables.g_sEnabledGoat) < 2){
					HorseBTNs[2].gameObject.SetActive(true);
					HorseBTNs[2].enabled = true;
				} else {
					HorseBTNs[2].gameObject.SetActive(false);
					HorseBTNs[2].enabled = false;
					GoatSelectionHandler.Instance.mg_StoreBuyButton.SetActive(false);
				}
				
				HorseBTNs[3].gameObject.SetActive(false);
				
				HorseBTNs[4].gameObject.SetActive(false);
				
				HorseBTNs[5].gameObject.SetActive(false);
				
				HorseBTNs[3].enabled = false;
				
				HorseBTNs[4].enabled = false;
				
				HorseBTNs[5].enabled = false;
				
				break;
			}
				
			case 3:
			{
				// The video button shows only while videos remain and this goat is not yet
				// enabled.
				if(PlayerPrefs.GetInt("WatchVideoTo5") > 0
					&& PlayerPrefs.GetInt(GlobalVariables.g_sEnabledGoat) < 3)
				{
					HorseBTNs[3].enabled = true;
					
					HorseBTNs[3].gameObject.SetActive(true);
					
					VideoCount.text = "" + PlayerPrefs.GetInt("WatchVideoTo5");
				}
				else
				{
					HorseBTNs[3].enabled = false;
					
					HorseBTNs[3].gameObject.SetActive(false);
					
					VideoCount.text = string.Empty;
					
					GoatSelectionHandler.Instance.mg_StoreBuyButton.SetActive(false);
				}
				
				HorseBTNs[2].gameObject.SetActive(false);
				
				HorseBTNs[4].gameObject.SetActive(false);
				
				HorseBTNs[5].gameObject.SetActive(false);
				
			
				
				HorseBTNs[2].enabled = false;
				
				HorseBTNs[4].enabled = false;
				
				HorseBTNs[5].enabled = false;
				
				break;
			}
				
				
			case 4:
			{
				// Same rule as goat 3, using the WatchVideoTo7 counter and goat 4.
				if(PlayerPrefs.GetInt("WatchVideoTo7") > 0
					&& PlayerPrefs.GetInt(GlobalVariables.g_sEnabledGoat) < 4)
				{
					HorseBTNs[4].gameObject.SetActive(true);
					
					HorseBTNs[4].enabled = true;
					
					VideoCount.text = "" + PlayerPrefs.GetInt("WatchVideoTo7");
				}
				else
				{
					HorseBTNs[4].enabled = false;
					
					HorseBTNs[4].gameObject.SetActive(false);
					
					VideoCount.text = string.Empty;
					
					GoatSelectionHandler.Instance.mg_StoreBuyButton.SetActive(false);
				}
				
				
				HorseBTNs[2].enabled = false;
				
				HorseBTNs[3].enabled = false;
				
				HorseBTNs[5].enabled = false;
				
				
				HorseBTNs[2].gameObject.SetActive(false);
				
				HorseBTNs[3].gameObject.SetActive(false);
				
				HorseBTNs[5].gameObject.SetActive(false);
				
			
				
				break;
			}
				
				
			case 5:
			{
				// Same rule as goat 3, using the WatchVideoTo10 counter and goat 5.
				if(PlayerPrefs.GetInt("WatchVideoTo10") > 0
					&& PlayerPrefs.GetInt(GlobalVariables.g_sEnabledGoat) < 5)
				{
					HorseBTNs[5].gameObject.SetActive(true);
					
					HorseBTNs[5].enabled = true;
					
					VideoCount.text = "" + PlayerPrefs.GetInt("WatchVideoTo10");
				}
				else
				{
					HorseBTNs[5].enabled = false;
					
					HorseBTNs[5].gameObject.SetActive(false);
					
					VideoCount.text = string.Empty;
					
					GoatSelectionHandler.Instance.mg_StoreBuyButton.SetActive(false);
				}
				
				HorseBTNs[2].enabled = false;
				
				HorseBTNs[3].enabled = false;
				
				HorseBTNs[4].enabled = false;
				
				HorseBTNs[2].gameObject.SetActive(false);
				
				HorseBTNs[3].gameObject.SetActive(false);
				
				HorseBTNs[4].gameObject.SetActive(false);
				
				break;
			}
		}
				
	}
}

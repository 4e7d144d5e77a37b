// GoatSelectionScene: the goat menu and its pages. A page's parts start where its exit animation
// leaves them (off screen) and its entry animation brings them in; pages start inactive and the
// menu's scripts activate them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void GoatSelectionScene()
	{
		// The menu stop faces down the -z axis from z 135 with a 10 degree tilt, so GoatHead at z
		// 130 and the goats from z 123.29 down lie in front of it.
		GameObject menuPos = Obj("MenuCameraPos", new Vector3(0f, 3f, 135f));
		menuPos.transform.eulerAngles = new Vector3(10f, 180f, 0f);
		// The goat stop has the same z as stops[0], goat 1's place, and a yaw of 270 faces the
		// camera toward -x, so from x 6 it looks side-on at the goats standing on x 0.
		GameObject goatPos = Obj("GoatCameraPos", new Vector3(6f, 2f, 123.29f));
		goatPos.transform.eulerAngles = new Vector3(5f, 270f, 0f);
		// The camera starts at the menu stop with that stop's rotation; MenuPageCameraScript,
		// added near the end, is given both stops.
		Camera cam = MainCamera(menuPos.transform.position);
		cam.transform.rotation = menuPos.transform.rotation;
		cam.gameObject.AddComponent<Animation>();

		// Menu buttons, with the gift page that the gift box opens over them.
		GameObject menu = MenuPage("MenuButtons");
		// The gift page is built next to the menu because MenuButtonsHandler is given it as
		// GiftBoxPopUp.
		GameObject gift = MenuPage("GiftPage");
		// Sizes are fractions of the 1280 by 800 layout, so the title's inset is 512 by 200 pixels
		// before GUISizeHandler fits it to the screen.
		GameObject title = MenuGui("MenuTitle", 0.3f, 0.6f, menu, 0.4f, 0.25f);
		// Alpha 0 makes the title start invisible, and the mid grey leaves its texture untinted.
		title.GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0f);
		// Following the header, a y of -2 puts these buttons below the screen and the next row's 2
		// puts them above it; buttons given no size take MenuGui's default of 0.07 by 0.11, which
		// is 89.6 by 88 pixels.
		GameObject play = MenuGui("PlayButton", 0.39f, -2f, menu, 0.22f, 0.15f), gSign = MenuGui("GSignButton", 0.25f, -2f, menu, 0.18f, 0.1f), fb = MenuGui("FacebookButton", 0.57f, -2f, menu, 0.18f, 0.1f);
		GameObject board = MenuGui("MoneyBoard", 0.72f, 2f, menu, 0.18f, 0.09f), store = MenuGui("StoreButton", 0.92f, 2f, menu), video = MenuGui("WatchVideoButton", 0.03f, 2f, menu);
		// The left column uses x -2 and the right column x 2, off the side edges, each with rows
		// at y 0.7, 0.56 and 0.42.
		GameObject leaders = MenuGui("LeaderBoardButton", -2f, 0.7f, menu), achieve = MenuGui("AchievementButton", -2f, 0.56f, menu), more = MenuGui("MoreGamesButton", -2f, 0.42f, menu);
		GameObject giftBox = MenuGui("GiftButton", 2f, 0.7f, menu), settings = MenuGui("SettingsButton", 2f, 0.56f, menu), noAds = MenuGui("RemoveAdsButton", 2f, 0.42f, menu);
		// MenuButtonsHandler gets alternating field names and objects; the points label is built
		// inline with empty text.
		Add<MenuButtonsHandler>(menu, "mg_Title", title, "mg_PlayButton", play, "mg_G_Sign", gSign, "mg_Fconnect", fb, "mg_LeaderBoard", leaders,
			"mg_Achivement", achieve, "mg_MoreGames", more, "mg_SettingsButton", settings, "mg_RemoveAds", noAds, "mg_StoreButton", store,
			"mg_MoneyBoard", board, "mg_AvaliablePoints", Text("MenuPoints", 0.78f, 0.95f, "", menu).gameObject, "mg_WatchVideo", video, "mg_GiftBox", giftBox, "GiftBoxPopUp", gift);
		// The more-games button sits under the menu page, so it is shown and hidden with the menu,
		// while its handler lives on a separate object that is not a page.
		Add<MoreGamesPopupHandler>(Obj("MoreGamesPopup"), "MoreGameButton", MenuGui("MoreGameButton", 0.03f, 0.28f, menu));

		// The close button waits above the screen, and the four link buttons all start at the same
		// point below it.
		GameObject giftClose = MenuGui("GiftCloseButton", 0.8f, 2f, gift), fbLike = MenuGui("FacebookLikeButton", 0.28f, -2f, gift, 0.16f, 0.1f);
		GameObject youtube = MenuGui("YoutubeButton", 0.28f, -2f, gift, 0.16f, 0.1f), insta = MenuGui("InstagramButton", 0.28f, -2f, gift, 0.16f, 0.1f), download = MenuGui("DownloadButton", 0.28f, -2f, gift, 0.16f, 0.1f);
		// The background covers the whole screen from the origin, while the strip and title wait
		// above it at y 1.5.
		Add<GiftPageHandler>(gift, "mg_BG", MenuGui("GiftBG", 0f, 0f, gift, 1f, 1f), "mg_TitleStrip", MenuGui("GiftTitleStrip", 0.31f, 1.5f, gift, 0.38f, 0.1f), "mg_Title", MenuGui("GiftTitle", 0.39f, 1.5f, gift, 0.22f, 0.08f),
			"mg_BackButton", giftClose, "mg_instagram", insta, "mg_Youtube", youtube, "mg_Download", download, "mg_FacebookLike", fbLike);

		// Theme page: the theme cards sit on a strip that the arrows move by 0.81.
		GameObject theme = MenuPage("ThemeSelection");
		GameObject themes = Obj("Themes", theme);
		// The cards are 0.35 wide at x 0.1, 0.55 and 0.91; the city card reaches past the right
		// edge until the arrows move the strip.
		GameObject village = MenuGui("VillageThemeButton", 0.1f, 0.28f, themes, 0.35f, 0.36f), jungle = MenuGui("JungleThemeButton", 0.55f, 0.28f, themes, 0.35f, 0.36f), city = MenuGui("CityThemeButton", 0.91f, 0.28f, themes, 0.35f, 0.36f);
		// Each indicator sits 0.05 right of its card's corner and 0.08 below it, and both start
		// hidden; ThemeSelectionHandler gets them as mg_CityIndicator and mg_CityIndicator2.
		GameObject cityLock = MenuGui("CityIndicator", 0.96f, 0.2f, themes, 0.25f, 0.06f), jungleLock = MenuGui("CityIndicator2", 0.6f, 0.2f, themes, 0.25f, 0.06f);
		cityLock.SetActive(false);
		jungleLock.SetActive(false);
		// Moving the strip's parent down to y -1 starts the cards below the screen with the page's
		// other parts.
		themes.transform.position = new Vector3(0f, -1f, 0f);
		GameObject themeBack = MenuGui("ThemeSelectionBackButton", 0.02f, 1.1f, theme, 0.06f, 0.08f), left = MenuGui("LeftArrow", 0.01f, 0.41f, theme, 0.05f, 0.1f), right = MenuGui("RightArrow", 0.94f, 0.41f, theme, 0.05f, 0.1f);
		// The offer is a page nested in the theme page, so it stays inactive when the theme page
		// is shown.
		GameObject themeOffer = MenuPage("AllThemesOffer", theme);
		// The panel and close button wait above the screen at y 1 and the buy button waits below
		// it at y -1.
		Add<ThemePopUpHandler>(themeOffer, "mg_ALL_THEMES", MenuGui("AllThemesPanel", 0.35f, 1f, themeOffer, 0.3f, 0.35f), "mg_CloseBtn", MenuGui("AllThemesClose", 0.57f, 1f, themeOffer, 0.06f, 0.09f), "mg_BuyButton", MenuGui("AllThemesBuy", 0.445f, -1f, themeOffer, 0.11f, 0.08f));
		// Both this handler and GoatMenuHandler receive themes and the three card buttons, so two
		// scripts reach the same objects.
		Add<ThemeSelectionHandler>(theme, "mg_TitleStrip", MenuGui("ThemeTitleStrip", 0.3f, 2f, theme, 0.4f, 0.1f), "mg_ThemesParent", themes, "mg_JungleThemeBtn", jungle, "mg_VillageThemeBtn", village,
			"mg_CityThemeBtn", city, "mg_ThemeBackBtn", themeBack, "mg_BG", MenuGui("ThemeBG", 0f, 0f, theme, 1f, 1f), "mg_Title", MenuGui("ThemeTitle", 0.335f, 1.25f, theme, 0.3f, 0.1f),
			"mg_AvaliablePoints", Text("ThemePoints", 0.75f, 0.95f, "", theme).gameObject, "mg_CityIndicator", cityLock, "mg_CityIndicator2", jungleLock,
			"storeBtn", MenuGui("ThemeStoreButton", 0.92f, 0.88f, theme), "AllThemesUnlock", themeOffer, "mg_UnlockAll_Themes", MenuGui("UnlockAllThemesButton", 0.74f, -0.5f, theme, 0.22f, 0.1f));

		// Mode page.
		GameObject mode = MenuPage("ModeSelection");
		// Both mode buttons start at the same point below the screen, and the close button starts
		// above it.
		GameObject freeRoam = MenuGui("FreeRoamButton", 0.33f, -2f, mode, 0.34f, 0.13f), timeTrial = MenuGui("TimeTrialButton", 0.33f, -2f, mode, 0.34f, 0.13f), modeClose = MenuGui("ModeCloseButton", 0.03f, 1.1f, mode, 0.06f, 0.08f);
		Add<ModeSelectionHandler>(mode, "mg_FreeRoamBtn", freeRoam, "mg_TimeTrailBtn", timeTrial, "mg_BG", MenuGui("ModeBG", 0f, 0f, mode, 1f, 1f), "mg_Title", MenuGui("ModeTitle", 0.336f, 2f, mode, 0.33f, 0.1f),
			"mg_TitleStrip", MenuGui("ModeTitleStrip", 0.3f, 2f, mode, 0.4f, 0.1f), "mg_AvaliablePoints", Text("ModePoints", 0.75f, 0.95f, "", mode).gameObject, "mg_BackBTN", modeClose);

		// Goat selection page: the goats stand in 3D; a tap on the goat area starts the round.
		GameObject goat = MenuPage("GoatSelection");
		// The arrows stand at x 0.33 and 0.83, either side of the goat area, and
		// MenuPageCameraScript also gets prev and next as its left and right arrows.
		GameObject next = MenuGui("NextButton", 0.83f, 0.3f, goat, 0.06f, 0.1f), prev = MenuGui("PrevButton", 0.33f, 0.3f, goat, 0.06f, 0.1f), goatBack = MenuGui("GoatSelectionBackBtn", 0.03f, 1.1f, goat, 0.06f, 0.08f);
		GameObject goatName = MenuGui("GoatName", 0.43f, -0.5f, goat, 0.3f, 0.08f), goatVideo = MenuGui("GoatWatchVideoButton", 0.03f, 0.75f, goat, 0.06f, 0.1f);
		// StoreBuyButton is a plain object that parents the buy button and the price text, so all
		// three go to the handler as mg_StoreBuyButton, mg_BuyButton and mg_Text.
		GameObject buy = Obj("StoreBuyButton", goat);
		GameObject goatOffer = MenuPage("AllGoatsOffer", goat);
		Add<GoatPopUpHandler>(goatOffer, "mg_ALL_GOATS", MenuGui("AllGoatsPanel", 0.4f, 1f, goatOffer, 0.3f, 0.35f), "mg_CloseBtn", MenuGui("AllGoatsClose", 0.57f, 1f, goatOffer, 0.06f, 0.09f), "mg_BuyButton", MenuGui("AllGoatsBuy", 0.445f, -1f, goatOffer, 0.11f, 0.08f));
		GUIText videoCount = Text("VideoCount", 0.88f, 0.52f, "", goat);
		// Six slots are filled from index 2 on: for i above 0, goat i+1 puts its button in slot
		// i+1, so goat 2 gets ShareButton in slot 2, goat 3 gets VideoButton3 in slot 3, and slots
		// 0 and 1 stay null.
		GUITexture[] horseButtons = new GUITexture[6];
		GameObject[] details = new GameObject[GlobalVariables.g_iTotalGoatCharacters];
		Texture[] goatNames = new Texture[GlobalVariables.g_iTotalGoatCharacters];
		for (int i = 0; i < GlobalVariables.g_iTotalGoatCharacters; i++)
		{
			if (i > 0)
				horseButtons[i + 1] = MenuGui(i == 1 ? "ShareButton" : "VideoButton" + (i + 1), 0.8f, 0.45f, goat).GetComponent<GUITexture>();
			// Every goat's details panel shares one spot, and only goat 1's is enabled, which
			// matches the camera starting at goat 1's stop.
			details[i] = MenuGui("Goat" + (i + 1) + "Details", 0.05f, 0.35f, goat, 0.22f, 0.3f);
			details[i].GetComponent<GUITexture>().enabled = i == 0;
			// The textures are named GoatName1 onward, in goat order, and are handed on as
			// mArr_GoatNameTexture.
			goatNames[i] = Tex("GoatName" + (i + 1));
		}
		Add<GoatSelectionHandler>(goat, "mg_GoatTitleStrip", MenuGui("GoatTitleStrip", 0.3f, 2f, goat, 0.4f, 0.1f), "mg_NextButton", next, "mg_PrevButton", prev, "mg_BackButton", goatBack,
			"mg_GoatName", goatName, "mg_GoatTitle", MenuGui("GoatTitle", 0.35f, 1.2f, goat, 0.3f, 0.1f), "mg_StoreBuyButton", buy, "mg_BuyButton", MenuGui("BuyButton", 0.8f, 0.12f, buy, 0.12f, 0.1f),
			"mg_UnlockAll_Goats", MenuGui("UnlockAllGoatsButton", 0.07f, -0.5f, goat, 0.2f, 0.1f), "mg_Text", Text("GoatPrice", 0.82f, 0.19f, "", buy),
			"mg_AvaliablePoints", Text("GoatPoints", 0.75f, 0.95f, "", goat), "storeBtn", MenuGui("GoatStoreButton", 0.92f, 0.88f, goat), "AllGoatUnlock", goatOffer);

		// Store page: the four products with their prices.
		GameObject shop = MenuPage("StorePage");
		// The prices page is nested in the store page and starts inactive like every MenuPage.
		GameObject prices = MenuPage("Prices", shop);
		GameObject storeClose = MenuGui("StoreCloseButton", 0.03f, 1.1f, shop, 0.06f, 0.08f), storeHome = MenuGui("StoreHomeButton", 0.38f, -2f, shop), storeMore = MenuGui("StoreMoreGamesButton", 0.54f, -2f, shop);
		string[] products = { "NoAds", "AllGoats", "AllThemes", "GoatsAndThemes" };
		GameObject[] productButtons = new GameObject[4];
		Text[] labels = new Text[4];
		for (int i = 0; i < 4; i++)
		{
			// The products stand 0.21 apart from x 0.1, at 0.1, 0.31, 0.52 and 0.73, and each is
			// 230.4 by 320 pixels in the layout.
			productButtons[i] = MenuGui(products[i] + "Button", 0.1f + 0.21f * i, -0.5f, shop, 0.18f, 0.4f);
			// These labels are UnityEngine.UI Text components on plain objects, unlike the GUIText
			// that the Text helper returns.
			labels[i] = Obj(products[i] + "Price", prices).AddComponent<Text>();
		}
		Add<StorePageHandler>(shop, "mg_Title", MenuGui("StoreTitle", 0.425f, 1.5f, shop, 0.15f, 0.08f), "mg_TitleBackStrip", MenuGui("StoreTitleStrip", 0.3f, 2f, shop, 0.4f, 0.12f),
			"mg_NoAds", productButtons[0], "mg_BuyAllGoats", productButtons[1], "mg_BuyAllThemes", productButtons[2], "mg_BuyAll", productButtons[3],
			"mg_HomeBtn", storeHome, "mg_MoreGamesBtn", storeMore, "mg_StorePopup", MenuGui("StorePanel", 0.05f, 0.25f, shop, 0.9f, 0.5f), "mg_BackBTN", storeClose, "Prices", prices);
		// StoreController gets the same four buttons as GUITextures, in product order: no ads, all
		// goats, all themes, both.
		Add<StoreController>(shop, "Btn_Buy_NoAds", productButtons[0].GetComponent<GUITexture>(), "Btn_Buy_UnLckAllGoats", productButtons[1].GetComponent<GUITexture>(),
			"Btn_Buy_UnLckAllThemes", productButtons[2].GetComponent<GUITexture>(), "Btn_Buy_UnLckGoats_Themes", productButtons[3].GetComponent<GUITexture>());
		// Costs gets the labels by the same index, 0 to 3, as products.
		Add<Costs>(prices, "NoAds", labels[0], "UnlockAllHorses", labels[1], "UnlockAllLevels", labels[2], "LevelsNHorses", labels[3]);

		// Settings page, with the sound switch.
		GameObject set = MenuPage("SettingsPage");
		GameObject setClose = MenuGui("SettingsCloseButton", 0.8f, 2f, set), setMore = MenuGui("SettingsMoreGamesButton", 0.46f, -2f, set, 0.08f, 0.12f), setHome = MenuGui("SettingsHomeButton", 0.35f, -2f, set, 0.08f, 0.12f);
		GameObject sound = MenuGui("SoundButton", 0.57f, -2f, set, 0.08f, 0.12f);
		// The sound button's mute script holds SoundOff as Mute and SoundOn as Unmute.
		Add<mute>(sound, "Mute", Tex("SoundOff"), "Unmute", Tex("SoundOn"));
		Add<SettingsPageHandler>(set, "mg_BG", MenuGui("SettingsBG", 0f, 0f, set, 1f, 1f), "mg_TitleStrip", MenuGui("SettingsTitleStrip", 0.31f, 1.5f, set, 0.38f, 0.1f), "mg_Title", MenuGui("SettingsTitle", 0.39f, 1.5f, set, 0.22f, 0.08f),
			"mg_BackButton", setClose, "mg_MoreGames", setMore, "mg_HomeBTN", setHome, "mg_SoundButton", sound, "mg_MTS", MenuGui("SettingsPanel", 0.25f, 0.3f, set, 0.5f, 0.45f));

		// GoatMenuHandler sits on an object that is not a page, so it stays active while pages are
		// switched; it gets every page root and nearly every button, plus horseButtons and the
		// goat name textures.
		Add<GoatMenuHandler>(Obj("GoatMenuHandler"), "mg_MenuPage_GiftButton", giftBox, "VideoCount", videoCount, "mg_MenuPagePos", menuPos, "mg_MenuPage_PlayButton", play,
			"mg_MenuPage_StoreButton", store, "mg_MenuPage_SettingsButton", settings, "mg_MenuPage_MoreGames", more, "mg_MenuPage_watchvideo500", video,
			"mg_upgradePage_watchvideo500", goatVideo, "mg_MenuPage_LeaderBoard", leaders, "mg_MenuPage_Achivement", achieve, "mg_MenuPage_G_Sign", gSign,
			"mg_MenuPage_RemoveAds", noAds, "mg_GoatName", goatName, "mg_NextButton", next, "mg_PrevButton", prev, "mg_CharacterSelection_BackButton", goatBack,
			"mg_LeftArrow", left, "mg_RightArrow", right, "mg_ThemesParent", themes, "mg_JungleThemeButton", jungle, "mg_VillageThemeButton", village,
			"mg_CityThemeButton", city, "mg_ThemeBackButton", themeBack, "mg_FreeRoamButton", freeRoam, "mg_TimeTrailButton", timeTrial,
			"mg_ModeSelectionCloseButton", modeClose, "mg_StoreCloseButton", storeClose, "mg_StoreHomeButton", storeHome, "mg_StoreMoregames", storeMore,
			"mg_SettingsCloseButton", setClose, "mg_SettingsMoreGames", setMore, "mg_SettingsHomeBTN", setHome, "mg_GiftCloseButton", giftClose,
			"mg_GiftFBLikeButton", fbLike, "mg_GiftInstagramButton", insta, "mg_GiftYoutubeButton", youtube, "mg_GiftDownloadButton", download,
			"mg_MenuButtonsHandler", menu, "mg_GoatSelectionHandler", goat, "mg_ThemeSelectionHandler", theme, "mg_ModeSeletionHandler", mode,
			"mg_StorePageHandler", shop, "mg_SetitngsPageHandler", set, "mg_GiftPageHandler", gift, "HorseBTNs", horseButtons, "mArr_GoatNameTexture", goatNames);
		// details holds the description panels built in the goat loop above, one per goat.
		Add<MenuPageCameraScript>(cam.gameObject, "mg_MenuPos", menuPos, "mg_GoatSelectonStartPos", goatPos, "leftArrow", prev, "rightArrow", next, "mg_HorseDetails", details);

		// The menu goats, one at each camera stop of goat selection, each with two walks.
		float[] stops = { 123.29f, 119f, 114.6f, 110f, 105.7f };
		// One set of five clips is shared by every menu goat, each clip named for its idle, eat,
		// roar or walk role.
		AnimationClip[] clips = new AnimationClip[5];
		string[] clipNames = { "idle1", "idle2", "eat", "roar", "walk" };
		for (int i = 0; i < 5; i++)
			clips[i] = new AnimationClip { name = clipNames[i] };
		for (int i = 0; i < GlobalVariables.g_iTotalGoatCharacters; i++)
		{
			// Goat i+1 stands at x 0 on stops[i], so the goats are spaced 4.29 to 4.6 apart along
			// z.
			GameObject g = Obj("Goat" + (i + 1), new Vector3(0f, 0f, stops[i]));
			Add<MenuGoatManager>(g, "idleAnimation1", clips[0], "idleAnimation2", clips[1], "eatAnimtion", clips[2], "roarAniamtion", clips[3], "walkAniamtion", clips[4],
				"mf_Idle1Speed", 1f, "mf_Idle2Speed", 1f, "mf_EatSpeed", 1f, "mf_RoarSpeed", 1f, "mf_GoatWalkSpeed", 1f, "m_Animtion", g.AddComponent<Animation>(),
				"mi_GoatID", i + 1, "_mat", new Material((Shader)null), "_tex", Tex("Goat" + (i + 1) + "Skin"));
			// Each goat gets Path1 and Path2, with names that match their objects; path p swings p
			// units to each side, so goat 1's second path runs (2,0,124.29), (-2,0,122.29), and
			// back to its stop at (0,0,123.29).
			for (int p = 1; p <= 2; p++)
				Add<iTweenPath>(Obj("Goat" + (i + 1) + "Path" + p), "pathName", "Goat" + (i + 1) + "Path" + p,
					"nodes", new List<Vector3> { new Vector3(p, 0f, stops[i] + 1f), new Vector3(-p, 0f, stops[i] - 1f), new Vector3(0f, 0f, stops[i]) });
		}
		// The head stands 5 in front of the menu camera, at z 130 against the camera's 135.
		GameObject head = Obj("GoatHead", new Vector3(0f, 2f, 130f));
		head.AddComponent<Animator>();
		head.AddComponent<MeshRenderer>();
		head.AddComponent<GoatHeadAnimationHandler>();

		GameObject audio = Obj("SoundHandler");
		// Music loops, and UpgradeMusic does not play on awake, so only the menu music starts by
		// itself.
		AudioSource music = Obj("Music", audio).AddComponent<AudioSource>(), upgrade = Obj("UpgradeMusic", audio).AddComponent<AudioSource>();
		music.clip = MenuClip("MenuMusic");
		music.loop = true;
		upgrade.clip = MenuClip("UpgradeMusic");
		upgrade.playOnAwake = false;
		// The three extra sources are added to the handler's own object, apart from the two music
		// children.
		Add<SoundHandler>(audio, "mAudioSource", audio.AddComponent<AudioSource>(), "mGoatWalkSource", audio.AddComponent<AudioSource>(), "mAchievementSound", audio.AddComponent<AudioSource>(),
			"bgAudio", music, "bgAudio2", upgrade, "mButtonClick", MenuClip("ButtonClick"), "mWalkSound", MenuClip("GoatWalk"), "mHitSteel", MenuClip("HitSteel"));
		Add<Purchaser>(Obj("Purchaser"));
	}

	// A GUITexture as the menu lays them out: its corner at the viewport point (x, y), w by h
	// (fractions of the 1280 by 800 layout) in its pixel inset, which GUISizeHandler fits to the screen.
	static GameObject MenuGui(string name, float x, float y, GameObject parent, float w = 0.07f, float h = 0.11f)
	{
		GUITexture g = Gui(name, x, y, 0f, 0f, parent);
		// With w 0.22 and h 0.15, the inset is 281.6 by 120 pixels and grows right and up from the
		// corner point.
		g.pixelInset = new Rect(0f, 0f, w * 1280f, h * 800f);
		g.gameObject.AddComponent<GUISizeHandler>();
		return g.gameObject;
	}

	static GameObject MenuPage(string name, GameObject parent = null)
	{
		GameObject go = Obj(name, parent);
		// Nested pages such as the two offers stay inactive when their parent page is activated.
		go.SetActive(false);
		return go;
	}

	static AudioClip MenuClip(string name)
	{
		// The clip is 44100 samples of one channel at 44100 Hz and is not streamed, so it is a
		// one-second mono clip.
		return AudioClip.Create(name, 44100, 1, 44100, false);
	}
}

// GoatSelectionScene: the goat menu and its pages. A page's parts start where its exit animation
// leaves them (off screen) and its entry animation brings them in; pages start inactive and the
// menu's scripts activate them.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void GoatSelectionScene()
	{
		GameObject menuPos = Obj("MenuCameraPos", new Vector3(0f, 3f, 135f));
		menuPos.transform.eulerAngles = new Vector3(10f, 180f, 0f);
		GameObject goatPos = Obj("GoatCameraPos", new Vector3(6f, 2f, 123.29f));
		goatPos.transform.eulerAngles = new Vector3(5f, 270f, 0f);
		Camera cam = MainCamera(menuPos.transform.position);
		cam.transform.rotation = menuPos.transform.rotation;
		cam.gameObject.AddComponent<Animation>();

		// Menu buttons, with the gift page that the gift box opens over them.
		GameObject menu = Page("MenuButtons");
		GameObject gift = Page("GiftPage");
		GameObject title = Btn("MenuTitle", 0.3f, 0.6f, menu, 0.4f, 0.25f);
		title.GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0f);
		GameObject play = Btn("PlayButton", 0.39f, -2f, menu, 0.22f, 0.15f), gSign = Btn("GSignButton", 0.25f, -2f, menu, 0.18f, 0.1f), fb = Btn("FacebookButton", 0.57f, -2f, menu, 0.18f, 0.1f);
		GameObject board = Btn("MoneyBoard", 0.72f, 2f, menu, 0.18f, 0.09f), store = Btn("StoreButton", 0.92f, 2f, menu), video = Btn("WatchVideoButton", 0.03f, 2f, menu);
		GameObject leaders = Btn("LeaderBoardButton", -2f, 0.7f, menu), achieve = Btn("AchievementButton", -2f, 0.56f, menu), more = Btn("MoreGamesButton", -2f, 0.42f, menu);
		GameObject giftBox = Btn("GiftButton", 2f, 0.7f, menu), settings = Btn("SettingsButton", 2f, 0.56f, menu), noAds = Btn("RemoveAdsButton", 2f, 0.42f, menu);
		Add<MenuButtonsHandler>(menu, "mg_Title", title, "mg_PlayButton", play, "mg_G_Sign", gSign, "mg_Fconnect", fb, "mg_LeaderBoard", leaders,
			"mg_Achivement", achieve, "mg_MoreGames", more, "mg_SettingsButton", settings, "mg_RemoveAds", noAds, "mg_StoreButton", store,
			"mg_MoneyBoard", board, "mg_AvaliablePoints", Text("MenuPoints", 0.78f, 0.95f, "", menu).gameObject, "mg_WatchVideo", video, "mg_GiftBox", giftBox, "GiftBoxPopUp", gift);
		Add<MoreGamesPopupHandler>(Obj("MoreGamesPopup"), "MoreGameButton", Btn("MoreGameButton", 0.03f, 0.28f, menu));

		GameObject giftClose = Btn("GiftCloseButton", 0.8f, 2f, gift), fbLike = Btn("FacebookLikeButton", 0.28f, -2f, gift, 0.16f, 0.1f);
		GameObject youtube = Btn("YoutubeButton", 0.28f, -2f, gift, 0.16f, 0.1f), insta = Btn("InstagramButton", 0.28f, -2f, gift, 0.16f, 0.1f), download = Btn("DownloadButton", 0.28f, -2f, gift, 0.16f, 0.1f);
		Add<GiftPageHandler>(gift, "mg_BG", Btn("GiftBG", 0f, 0f, gift, 1f, 1f), "mg_TitleStrip", Btn("GiftTitleStrip", 0.31f, 1.5f, gift, 0.38f, 0.1f), "mg_Title", Btn("GiftTitle", 0.39f, 1.5f, gift, 0.22f, 0.08f),
			"mg_BackButton", giftClose, "mg_instagram", insta, "mg_Youtube", youtube, "mg_Download", download, "mg_FacebookLike", fbLike);

		// Theme page: the theme cards sit on a strip that the arrows move by 0.81.
		GameObject theme = Page("ThemeSelection");
		GameObject themes = Obj("Themes", theme);
		GameObject village = Btn("VillageThemeButton", 0.1f, 0.28f, themes, 0.35f, 0.36f), jungle = Btn("JungleThemeButton", 0.55f, 0.28f, themes, 0.35f, 0.36f), city = Btn("CityThemeButton", 0.91f, 0.28f, themes, 0.35f, 0.36f);
		GameObject cityLock = Btn("CityIndicator", 0.96f, 0.2f, themes, 0.25f, 0.06f), jungleLock = Btn("CityIndicator2", 0.6f, 0.2f, themes, 0.25f, 0.06f);
		cityLock.SetActive(false);
		jungleLock.SetActive(false);
		themes.transform.position = new Vector3(0f, -1f, 0f);
		GameObject themeBack = Btn("ThemeSelectionBackButton", 0.02f, 1.1f, theme, 0.06f, 0.08f), left = Btn("LeftArrow", 0.01f, 0.41f, theme, 0.05f, 0.1f), right = Btn("RightArrow", 0.94f, 0.41f, theme, 0.05f, 0.1f);
		GameObject themeOffer = Page("AllThemesOffer", theme);
		Add<ThemePopUpHandler>(themeOffer, "mg_ALL_THEMES", Btn("AllThemesPanel", 0.35f, 1f, themeOffer, 0.3f, 0.35f), "mg_CloseBtn", Btn("AllThemesClose", 0.57f, 1f, themeOffer, 0.06f, 0.09f), "mg_BuyButton", Btn("AllThemesBuy", 0.445f, -1f, themeOffer, 0.11f, 0.08f));
		Add<ThemeSelectionHandler>(theme, "mg_TitleStrip", Btn("ThemeTitleStrip", 0.3f, 2f, theme, 0.4f, 0.1f), "mg_ThemesParent", themes, "mg_JungleThemeBtn", jungle, "mg_VillageThemeBtn", village,
			"mg_CityThemeBtn", city, "mg_ThemeBackBtn", themeBack, "mg_BG", Btn("ThemeBG", 0f, 0f, theme, 1f, 1f), "mg_Title", Btn("ThemeTitle", 0.335f, 1.25f, theme, 0.3f, 0.1f),
			"mg_AvaliablePoints", Text("ThemePoints", 0.75f, 0.95f, "", theme).gameObject, "mg_CityIndicator", cityLock, "mg_CityIndicator2", jungleLock,
			"storeBtn", Btn("ThemeStoreButton", 0.92f, 0.88f, theme), "AllThemesUnlock", themeOffer, "mg_UnlockAll_Themes", Btn("UnlockAllThemesButton", 0.74f, -0.5f, theme, 0.22f, 0.1f));

		// Mode page.
		GameObject mode = Page("ModeSelection");
		GameObject freeRoam = Btn("FreeRoamButton", 0.33f, -2f, mode, 0.34f, 0.13f), timeTrial = Btn("TimeTrialButton", 0.33f, -2f, mode, 0.34f, 0.13f), modeClose = Btn("ModeCloseButton", 0.03f, 1.1f, mode, 0.06f, 0.08f);
		Add<ModeSelectionHandler>(mode, "mg_FreeRoamBtn", freeRoam, "mg_TimeTrailBtn", timeTrial, "mg_BG", Btn("ModeBG", 0f, 0f, mode, 1f, 1f), "mg_Title", Btn("ModeTitle", 0.336f, 2f, mode, 0.33f, 0.1f),
			"mg_TitleStrip", Btn("ModeTitleStrip", 0.3f, 2f, mode, 0.4f, 0.1f), "mg_AvaliablePoints", Text("ModePoints", 0.75f, 0.95f, "", mode).gameObject, "mg_BackBTN", modeClose);

		// Goat selection page: the goats stand in 3D; a tap on the goat area starts the round.
		GameObject goat = Page("GoatSelection");
		GameObject next = Btn("NextButton", 0.83f, 0.3f, goat, 0.06f, 0.1f), prev = Btn("PrevButton", 0.33f, 0.3f, goat, 0.06f, 0.1f), goatBack = Btn("GoatSelectionBackBtn", 0.03f, 1.1f, goat, 0.06f, 0.08f);
		GameObject goatName = Btn("GoatName", 0.43f, -0.5f, goat, 0.3f, 0.08f), goatVideo = Btn("GoatWatchVideoButton", 0.03f, 0.75f, goat, 0.06f, 0.1f);
		GameObject buy = Obj("StoreBuyButton", goat);
		GameObject goatOffer = Page("AllGoatsOffer", goat);
		Add<GoatPopUpHandler>(goatOffer, "mg_ALL_GOATS", Btn("AllGoatsPanel", 0.4f, 1f, goatOffer, 0.3f, 0.35f), "mg_CloseBtn", Btn("AllGoatsClose", 0.57f, 1f, goatOffer, 0.06f, 0.09f), "mg_BuyButton", Btn("AllGoatsBuy", 0.445f, -1f, goatOffer, 0.11f, 0.08f));
		GUIText videoCount = Text("VideoCount", 0.88f, 0.52f, "", goat);
		GUITexture[] horseButtons = new GUITexture[6];
		GameObject[] details = new GameObject[5];
		Texture[] goatNames = new Texture[5];
		for (int i = 0; i < 5; i++)
		{
			if (i > 0)
				horseButtons[i + 1] = Btn(i == 1 ? "ShareButton" : "VideoButton" + (i + 1), 0.8f, 0.45f, goat).GetComponent<GUITexture>();
			details[i] = Btn("Goat" + (i + 1) + "Details", 0.05f, 0.35f, goat, 0.22f, 0.3f);
			details[i].GetComponent<GUITexture>().enabled = i == 0;
			goatNames[i] = Tex("GoatName" + (i + 1));
		}
		Add<GoatSelectionHandler>(goat, "mg_GoatTitleStrip", Btn("GoatTitleStrip", 0.3f, 2f, goat, 0.4f, 0.1f), "mg_NextButton", next, "mg_PrevButton", prev, "mg_BackButton", goatBack,
			"mg_GoatName", goatName, "mg_GoatTitle", Btn("GoatTitle", 0.35f, 1.2f, goat, 0.3f, 0.1f), "mg_StoreBuyButton", buy, "mg_BuyButton", Btn("BuyButton", 0.8f, 0.12f, buy, 0.12f, 0.1f),
			"mg_UnlockAll_Goats", Btn("UnlockAllGoatsButton", 0.07f, -0.5f, goat, 0.2f, 0.1f), "mg_Text", Text("GoatPrice", 0.82f, 0.19f, "", buy),
			"mg_AvaliablePoints", Text("GoatPoints", 0.75f, 0.95f, "", goat), "storeBtn", Btn("GoatStoreButton", 0.92f, 0.88f, goat), "AllGoatUnlock", goatOffer);

		// Store page: the four products with their prices.
		GameObject shop = Page("StorePage");
		GameObject prices = Page("Prices", shop);
		GameObject storeClose = Btn("StoreCloseButton", 0.03f, 1.1f, shop, 0.06f, 0.08f), storeHome = Btn("StoreHomeButton", 0.38f, -2f, shop), storeMore = Btn("StoreMoreGamesButton", 0.54f, -2f, shop);
		string[] products = { "NoAds", "AllGoats", "AllThemes", "GoatsAndThemes" };
		GameObject[] productButtons = new GameObject[4];
		Text[] labels = new Text[4];
		for (int i = 0; i < 4; i++)
		{
			productButtons[i] = Btn(products[i] + "Button", 0.1f + 0.21f * i, -0.5f, shop, 0.18f, 0.4f);
			labels[i] = Obj(products[i] + "Price", prices).AddComponent<Text>();
		}
		Add<StorePageHandler>(shop, "mg_Title", Btn("StoreTitle", 0.425f, 1.5f, shop, 0.15f, 0.08f), "mg_TitleBackStrip", Btn("StoreTitleStrip", 0.3f, 2f, shop, 0.4f, 0.12f),
			"mg_NoAds", productButtons[0], "mg_BuyAllGoats", productButtons[1], "mg_BuyAllThemes", productButtons[2], "mg_BuyAll", productButtons[3],
			"mg_HomeBtn", storeHome, "mg_MoreGamesBtn", storeMore, "mg_StorePopup", Btn("StorePanel", 0.05f, 0.25f, shop, 0.9f, 0.5f), "mg_BackBTN", storeClose, "Prices", prices);
		Add<StoreController>(shop, "Btn_Buy_NoAds", productButtons[0].GetComponent<GUITexture>(), "Btn_Buy_UnLckAllGoats", productButtons[1].GetComponent<GUITexture>(),
			"Btn_Buy_UnLckAllThemes", productButtons[2].GetComponent<GUITexture>(), "Btn_Buy_UnLckGoats_Themes", productButtons[3].GetComponent<GUITexture>());
		Add<Costs>(prices, "NoAds", labels[0], "UnlockAllHorses", labels[1], "UnlockAllLevels", labels[2], "LevelsNHorses", labels[3]);

		// Settings page, with the sound switch.
		GameObject set = Page("SettingsPage");
		GameObject setClose = Btn("SettingsCloseButton", 0.8f, 2f, set), setMore = Btn("SettingsMoreGamesButton", 0.46f, -2f, set, 0.08f, 0.12f), setHome = Btn("SettingsHomeButton", 0.35f, -2f, set, 0.08f, 0.12f);
		GameObject sound = Btn("SoundButton", 0.57f, -2f, set, 0.08f, 0.12f);
		Add<mute>(sound, "Mute", Tex("SoundOff"), "Unmute", Tex("SoundOn"));
		Add<SettingsPageHandler>(set, "mg_BG", Btn("SettingsBG", 0f, 0f, set, 1f, 1f), "mg_TitleStrip", Btn("SettingsTitleStrip", 0.31f, 1.5f, set, 0.38f, 0.1f), "mg_Title", Btn("SettingsTitle", 0.39f, 1.5f, set, 0.22f, 0.08f),
			"mg_BackButton", setClose, "mg_MoreGames", setMore, "mg_HomeBTN", setHome, "mg_SoundButton", sound, "mg_MTS", Btn("SettingsPanel", 0.25f, 0.3f, set, 0.5f, 0.45f));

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
		Add<MenuPageCameraScript>(cam.gameObject, "mg_MenuPos", menuPos, "mg_GoatSelectonStartPos", goatPos, "leftArrow", prev, "rightArrow", next, "mg_HorseDetails", details);

		// The menu goats, one at each camera stop of goat selection, each with two walks.
		float[] stops = { 123.29f, 119f, 114.6f, 110f, 105.7f };
		AnimationClip[] clips = new AnimationClip[5];
		string[] clipNames = { "idle1", "idle2", "eat", "roar", "walk" };
		for (int i = 0; i < 5; i++)
			clips[i] = new AnimationClip { name = clipNames[i] };
		for (int i = 0; i < 5; i++)
		{
			GameObject g = Obj("Goat" + (i + 1), new Vector3(0f, 0f, stops[i]));
			Add<MenuGoatManager>(g, "idleAnimation1", clips[0], "idleAnimation2", clips[1], "eatAnimtion", clips[2], "roarAniamtion", clips[3], "walkAniamtion", clips[4],
				"mf_Idle1Speed", 1f, "mf_Idle2Speed", 1f, "mf_EatSpeed", 1f, "mf_RoarSpeed", 1f, "mf_GoatWalkSpeed", 1f, "m_Animtion", g.AddComponent<Animation>(),
				"mi_GoatID", i + 1, "_mat", new Material((Shader)null), "_tex", Tex("Goat" + (i + 1) + "Skin"));
			for (int p = 1; p <= 2; p++)
				Add<iTweenPath>(Obj("Goat" + (i + 1) + "Path" + p), "pathName", "Goat" + (i + 1) + "Path" + p,
					"nodes", new System.Collections.Generic.List<Vector3> { new Vector3(p, 0f, stops[i] + 1f), new Vector3(-p, 0f, stops[i] - 1f), new Vector3(0f, 0f, stops[i]) });
		}
		GameObject head = Obj("GoatHead", new Vector3(0f, 2f, 130f));
		head.AddComponent<Animator>();
		head.AddComponent<MeshRenderer>();
		head.AddComponent<GoatHeadAnimationHandler>();

		GameObject audio = Obj("SoundHandler");
		AudioSource music = Obj("Music", audio).AddComponent<AudioSource>(), upgrade = Obj("UpgradeMusic", audio).AddComponent<AudioSource>();
		music.clip = Clip("MenuMusic");
		music.loop = true;
		upgrade.clip = Clip("UpgradeMusic");
		upgrade.playOnAwake = false;
		Add<SoundHandler>(audio, "mAudioSource", audio.AddComponent<AudioSource>(), "mGoatWalkSource", audio.AddComponent<AudioSource>(), "mAchievementSound", audio.AddComponent<AudioSource>(),
			"bgAudio", music, "bgAudio2", upgrade, "mButtonClick", Clip("ButtonClick"), "mWalkSound", Clip("GoatWalk"), "mHitSteel", Clip("HitSteel"));
		Add<Purchaser>(Obj("Purchaser"));
	}

	// A GUITexture as the menu lays them out: its corner at the viewport point (x, y), w by h
	// (fractions of the 1280 by 800 layout) in its pixel inset, which GUISizeHandler fits to the screen.
	static GameObject Btn(string name, float x, float y, GameObject parent, float w = 0.07f, float h = 0.11f)
	{
		GUITexture g = Gui(name, x, y, 0f, 0f, parent);
		g.pixelInset = new Rect(0f, 0f, w * 1280f, h * 800f);
		g.gameObject.AddComponent<GUISizeHandler>();
		return g.gameObject;
	}

	static GameObject Page(string name, GameObject parent = null)
	{
		GameObject go = Obj(name, parent);
		go.SetActive(false);
		return go;
	}

	static AudioClip Clip(string name)
	{
		return AudioClip.Create(name, 44100, 1, 44100, false);
	}
}

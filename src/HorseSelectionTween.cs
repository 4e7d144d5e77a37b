/*
 * Runs a main menu built from GUITexture buttons, with a horse selection panel, a settings panel
 * and a store panel, all animated with iTween. Start finds each GUITexture by name and sizes it to
 * the current screen width through buttoncalculations, then slides the main menu in. Each frame,
 * Update passes the mouse position to buttonClickFunDown, which shrinks a pressed button, and to
 * buttonClickFun, which acts on release by tweening the current panel out and the next one in. The
 * static horseIndex (1 to 6) picks the horse card and 3D horse that are shown. next/previous
 * presses are accepted only after makeHorseRun has been set back to true three seconds after the
 * previous accepted press.
 */
using UnityEngine;

/// <summary>
/// Every GameObject name passed to GameObject.Find in Start has to exist and be active in the
/// scene. The Inspector has to fill horse1..horse6 and horsesArray before play starts.
/// </summary>
public class HorseSelectionTween : MonoBehaviour
{
	/// <summary>
	/// Scene horses moved by iTween along z. Field n goes with horseIndex n and with animatHorse n.
	/// Update returns any of them that reaches z -30 or beyond to horseStartPos.
	/// </summary>
	public GameObject horse1;
	public GameObject horse2;
	public GameObject horse3;
	public GameObject horse4;
	public GameObject horse5;
	public GameObject horse6;

	/// <summary>
	/// Horse currently shown, kept between 1 and 6 by the &lt; 6 and &gt; 1 checks in
	/// buttonClickFun. Start sets it to 1, and each accepted next/previous press moves it by one.
	/// Being static, it keeps its value across scene loads. Selectionplay copies it to
	/// GlobalVariables just before loading.
	/// </summary>
	public static int horseIndex;
	/// <summary>
	/// Set to "Player1".."Player6" from horseIndex only when the main-menu play button is released.
	/// Later next/previous presses do not change it.
	/// </summary>
	public static string charSelected;

	/// <summary>
	/// Taken from horsesArray[0..5] in Start. Their "run" bool is set true for the leaving and
	/// arriving horse of a swap, and makeRunFalse clears it on all six 0.1 s later.
	/// </summary>
	private Animator animatHorse1;
	private Animator animatHorse2;
	private Animator animatHorse3;
	private Animator animatHorse4;
	private Animator animatHorse5;
	private Animator animatHorse6;

	/// <summary>
	/// Needs at least six entries, because Start reads elements 0 to 5 for the animators; a shorter
	/// array throws IndexOutOfRangeException there. Positions are tweened on horse1..horse6 while
	/// the run bool is set on these entries, so the two line up only when both are assigned in the
	/// same order.
	/// </summary>
	public GameObject[] horsesArray;
	/// <summary>
	/// Gate for the next and previous buttons. It is false for the first three seconds after Start
	/// and during each horse swap, and makeHorseRunFun sets it true. Arrow presses made while it is
	/// false are ignored entirely, including the index change.
	/// </summary>
	private bool makeHorseRun;

	/// <summary>
	/// Found by name in Start and sized there once. After that they are only moved, faded and
	/// rescaled by iTween; this class never creates or destroys them.
	/// </summary>
	private GUITexture Text3d;
	private GUITexture acchivements;
	private GUITexture horseTitle;
	private GUITexture leaderboards;
	private GUITexture Menuplay;
	private GUITexture menuRun;
	private GUITexture MenuSetting;
	private GUITexture menuStick;
	private GUITexture MenuStore;
	private GUITexture moregames;
	private GUITexture background;
	private GUITexture oTitle;
	private GUITexture Horse1GUI;
	private GUITexture Horse2GUI;
	private GUITexture Horse3GUI;
	private GUITexture Horse4GUI;
	private GUITexture Horse5GUI;
	private GUITexture Horse6GUI;
	private GUITexture next;
	private GUITexture previous;
	private GUITexture selectHorseBoard;
	private GUITexture SelectionHome;
	private GUITexture Selectionplay;
	private GUITexture SelectionStore;
	private GUITexture SettingsHome;
	private GUITexture SettingsBoard;
	private GUITexture settingTitle;
	private GUITexture soundOn;
	private GUITexture moregamesSett;
	private GUITexture StoreHome;
	private GUITexture StoreBoard;
	private GUITexture StoreTitle;
	private GUITexture moregamesStore;
	private GUITexture BuyNoAds;
	private GUITexture BuyHorses;

	public GameObject menuGuiBtns;

	/// <summary>
	/// Scratch results of buttoncalculations, shared by every button and overwritten on each call.
	/// xval = width / height, xdashval = width * 480 / 1280, ydashval = 480 / xdashval and zval =
	/// xval * ydashval. Start reads ydashval and zval right after each call, before the next button
	/// overwrites them.
	/// </summary>
	private float xval;
	private float xdashval;
	private float ydashval;
	private float zval;

	/// <summary>
	/// Far spawn point, at z 200. A horse is teleported here before being tweened toward z -15, and
	/// Update parks a horse here once it passes z -30.
	/// </summary>
	private Vector3 horseStartPos = new Vector3(75f, -2.2f, 200f);
	/// <summary>
	/// On-screen targets in viewport units, where 0..1 spans the screen from left to bottom, for
	/// each GUITexture transform's x and y. The tweens never use z. The matching hiding spots are
	/// literals in the OUT methods, for example y 1.30 for horseTitle, which is above the top edge.
	/// </summary>
	private Vector3 Text3dPos = new Vector3(0.68f, 0.6f, 0f);
	private Vector3 acchivementsPos = new Vector3(0.07000017f, 0.8700008f, 0f);
	private Vector3 horseTitlePos = new Vector3(0.25f, 0.7299995f, 0f);
	private Vector3 leaderboardsPos = new Vector3(0f, 0.8700008f, 0f);
	private Vector3 MenuplayPos = new Vector3(0.8000002f, 0.2600002f, 0f);
	private Vector3 menuRunPos = new Vector3(0.46f, 0.59f, 0f);
	private Vector3 MenuSettingPos = new Vector3(0.015f, 0f, 0f);
	private Vector3 menuStickPos = new Vector3(0.84f, 0f, 0f);
	private Vector3 MenuStorePos = new Vector3(0.8400002f, 0.01000023f, 0f);
	private Vector3 moregamesPos = new Vector3(0.89f, 0.14f, 0f);
	private Vector3 oTitlePos = new Vector3(0.323f, 0.7f, 0f);
	private Vector3 nextPos = new Vector3(0.9012551f, 0.01866913f, 0f);
	private Vector3 previousPos = new Vector3(0.01866913f, 0.01866913f, 0f);
	private Vector3 selectHorseBoardPos = new Vector3(0.1832552f, 0.7786674f, 0f);
	/// <summary>
	/// All six card targets hold the same point, so the cards share one slot. Every tween that
	/// brings a card in reads Horse1GUIPos.
	/// </summary>
	private Vector3 Horse1GUIPos = new Vector3(0.5632548f, 0.5786686f, 0f);
	private Vector3 Horse2GUIPos = new Vector3(0.5632548f, 0.5786686f, 0f);
	private Vector3 Horse3GUIPos = new Vector3(0.5632548f, 0.5786686f, 0f);
	private Vector3 Horse4GUIPos = new Vector3(0.5632548f, 0.5786686f, 0f);
	private Vector3 Horse5GUIPos = new Vector3(0.5632548f, 0.5786686f, 0f);
	private Vector3 Horse6GUIPos = new Vector3(0.5632548f, 0.5786686f, 0f);
	private Vector3 moregamesSettPos = new Vector3(0.4299998f, 0.02000046f, 0f);
	private Vector3 SettingsHomePos = new Vector3(0.2599998f, 0.02000046f, 0f);
	private Vector3 SettingsBoardPos = new Vector3(0.08999968f, 0.05000114f, 0f);
	private Vector3 settingTitlePos = new Vector3(0.4499998f, 0.6700001f, 0f);
	private Vector3 soundOnPos = new Vector3(0.5999999f, 0.02000046f, 0f);
	private Vector3 moregamesStorePos = new Vector3(0.5299997f, 0.02000046f, 0f);
	private Vector3 StoreHomePos = new Vector3(0.3799996f, 0.02000046f, 0f);
	private Vector3 StoreBoardPos = new Vector3(0.08999968f, 0.05000114f, 0f);
	private Vector3 StoreTitlePos = new Vector3(0.4499998f, 0.6700001f, 0f);
	private Vector3 BuyNoAdsPos = new Vector3(0.2529998f, 0.1200008f, 0f);
	private Vector3 BuyHorsesPos = new Vector3(0.6199999f, 0.1200008f, 0f);

	/// <summary>
	/// The makeHorseRun timer is started first, and horse1 is sent forward over the same three
	/// seconds. GameObject.Find returns null for a missing or inactive object, and the GetComponent
	/// call that follows would then throw. That would end Start before menuTweenINFirst runs,
	/// leaving the menu unplaced.
	/// </summary>
	void Start()
	{
		print(".........................");
		makeHorseRun = false;
		// The 3 s delay equals the length of the horse1 tween below, so the arrows stay disabled
		// until the first horse has arrived.
		Invoke("makeHorseRunFun", 3);
		// Reset on every scene start, which overrides whatever the static held from an earlier
		// visit to this scene.
		horseIndex = 1;
		// iTween moves horse1 from wherever the scene placed it to (61, -2.2, -15) over 3 s. The
		// other five horses stay where the scene put them.
		iTween.MoveTo(horse1, iTween.Hash("x", 61, "y", -2.2, "z", -15, "time", 3));

		animatHorse1 = horsesArray[0].GetComponent<Animator>();
		animatHorse2 = horsesArray[1].GetComponent<Animator>();
		animatHorse3 = horsesArray[2].GetComponent<Animator>();
		animatHorse4 = horsesArray[3].GetComponent<Animator>();
		animatHorse5 = horsesArray[4].GetComponent<Animator>();
		animatHorse6 = horsesArray[5].GetComponent<Animator>();

		//Text3d
		Text3d = GameObject.Find("3d").GetComponent<GUITexture>();
		// Scales the authored inset by Screen.width / 1280 and keeps its aspect ratio. For an
		// inset of 200x100 on a 640-wide screen: xval = 2, xdashval = 75, ydashval = 6.4 and zval
		// = 12.8. The new size is 640 / 6.4 = 100 by 640 / 12.8 = 50. The 480 argument cancels out
		// of both results.
		buttoncalculations(Text3d.gameObject.GetComponent<GUITexture>().pixelInset.width, Text3d.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		// The origin is reset to (0,0), so the texture's lower-left corner sits at its transform
		// position, which the tweens later move. ydashval and zval must still hold this button's
		// values, which is why each assignment directly follows its own buttoncalculations call.
		Text3d.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//acchivements
		acchivements = GameObject.Find("acchivements").GetComponent<GUITexture>();
		buttoncalculations(acchivements.gameObject.GetComponent<GUITexture>().pixelInset.width, acchivements.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		acchivements.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//horseTitle
		horseTitle = GameObject.Find("horseTitle").GetComponent<GUITexture>();
		buttoncalculations(horseTitle.gameObject.GetComponent<GUITexture>().pixelInset.width, horseTitle.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		horseTitle.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//leaderboards
		leaderboards = GameObject.Find("leaderboards").GetComponent<GUITexture>();
		buttoncalculations(leaderboards.gameObject.GetComponent<GUITexture>().pixelInset.width, leaderboards.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		leaderboards.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//Menuplay
		Menuplay = GameObject.Find("Menuplay").GetComponent<GUITexture>();
		buttoncalculations(Menuplay.gameObject.GetComponent<GUITexture>().pixelInset.width, Menuplay.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		Menuplay.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//menuRun
		menuRun = GameObject.Find("menuRun").GetComponent<GUITexture>();
		buttoncalculations(menuRun.gameObject.GetComponent<GUITexture>().pixelInset.width, menuRun.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		menuRun.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//MenuSetting
		MenuSetting = GameObject.Find("MenuSetting").GetComponent<GUITexture>();
		buttoncalculations(MenuSetting.gameObject.GetComponent<GUITexture>().pixelInset.width, MenuSetting.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		MenuSetting.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//menuStick
		menuStick = GameObject.Find("menuStick").GetComponent<GUITexture>();
		buttoncalculations(menuStick.gameObject.GetComponent<GUITexture>().pixelInset.width, menuStick.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		menuStick.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//MenuStore
		MenuStore = GameObject.Find("MenuStore").GetComponent<GUITexture>();
		buttoncalculations(MenuStore.gameObject.GetComponent<GUITexture>().pixelInset.width, MenuStore.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		MenuStore.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//moregames
		moregames = GameObject.Find("moregames").GetComponent<GUITexture>();
		buttoncalculations(moregames.gameObject.GetComponent<GUITexture>().pixelInset.width, moregames.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		moregames.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//oTitle
		oTitle = GameObject.Find("oTitle").GetComponent<GUITexture>();
		buttoncalculations(oTitle.gameObject.GetComponent<GUITexture>().pixelInset.width, oTitle.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		oTitle.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//Horse1GUI
		Horse1GUI = GameObject.Find("Horse1GUI").GetComponent<GUITexture>();
		// The six horse cards are sized like every other texture and start wherever the scene
		// placed them. selectHorseIN later brings in only the card for horseIndex.
		buttoncalculations(Horse1GUI.gameObject.GetComponent<GUITexture>().pixelInset.width, Horse1GUI.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		Horse1GUI.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//Horse2GUI
		Horse2GUI = GameObject.Find("Horse2GUI").GetComponent<GUITexture>();
		buttoncalculations(Horse2GUI.gameObject.GetComponent<GUITexture>().pixelInset.width, Horse2GUI.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		Horse2GUI.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//Horse3GUI
		Horse3GUI = GameObject.Find("Horse3GUI").GetComponent<GUITexture>();
		buttoncalculations(Horse3GUI.gameObject.GetComponent<GUITexture>().pixelInset.width, Horse3GUI.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		Horse3GUI.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//Horse4GUI
		Horse4GUI = GameObject.Find("Horse4GUI").GetComponent<GUITexture>();
		buttoncalculations(Horse4GUI.gameObject.GetComponent<GUITexture>().pixelInset.width, Horse4GUI.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		Horse4GUI.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//Horse5GUI
		Horse5GUI = GameObject.Find("Horse5GUI").GetComponent<GUITexture>();
		buttoncalculations(Horse5GUI.gameObject.GetComponent<GUITexture>().pixelInset.width, Horse5GUI.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		Horse5GUI.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//Horse6GUI
		Horse6GUI = GameObject.Find("Horse6GUI").GetComponent<GUITexture>();
		buttoncalculations(Horse6GUI.gameObject.GetComponent<GUITexture>().pixelInset.width, Horse6GUI.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		Horse6GUI.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//previous
		previous = GameObject.Find("previous").GetComponent<GUITexture>();
		// The previous and next arrows go through the same sizing. Their fades below and in
		// selectHorseIN only change alpha, so a dimmed arrow still receives clicks.
		buttoncalculations(previous.gameObject.GetComponent<GUITexture>().pixelInset.width, previous.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		previous.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		// Dimmed to alpha 0.1 because horseIndex starts at 1, so there is no earlier horse.
		// selectHorseIN applies the same fade whenever it shows horse 1.
		iTween.FadeTo(previous.gameObject, iTween.Hash("alpha", 0.1, "time", 4, "delay", 0.1, "easetype", "easeOutQuint"));

		//next
		next = GameObject.Find("next").GetComponent<GUITexture>();
		buttoncalculations(next.gameObject.GetComponent<GUITexture>().pixelInset.width, next.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		next.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//selectHorseBoard
		selectHorseBoard = GameObject.Find("selectHorseBoard").GetComponent<GUITexture>();
		buttoncalculations(selectHorseBoard.gameObject.GetComponent<GUITexture>().pixelInset.width, selectHorseBoard.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		selectHorseBoard.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//SelectionHome
		SelectionHome = GameObject.Find("SelectionHome").GetComponent<GUITexture>();
		buttoncalculations(SelectionHome.gameObject.GetComponent<GUITexture>().pixelInset.width, SelectionHome.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		SelectionHome.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//Selectionplay
		Selectionplay = GameObject.Find("Selectionplay").GetComponent<GUITexture>();
		buttoncalculations(Selectionplay.gameObject.GetComponent<GUITexture>().pixelInset.width, Selectionplay.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		Selectionplay.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//SelectionStore
		SelectionStore = GameObject.Find("SelectionStore").GetComponent<GUITexture>();
		buttoncalculations(SelectionStore.gameObject.GetComponent<GUITexture>().pixelInset.width, SelectionStore.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		SelectionStore.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//SettingsHome
		SettingsHome = GameObject.Find("SettingsHome").GetComponent<GUITexture>();
		buttoncalculations(SettingsHome.gameObject.GetComponent<GUITexture>().pixelInset.width, SettingsHome.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		SettingsHome.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//SettingsBoard
		SettingsBoard = GameObject.Find("SettingsBoard").GetComponent<GUITexture>();
		buttoncalculations(SettingsBoard.gameObject.GetComponent<GUITexture>().pixelInset.width, SettingsBoard.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		SettingsBoard.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//settingTitle
		settingTitle = GameObject.Find("settingTitle").GetComponent<GUITexture>();
		buttoncalculations(settingTitle.gameObject.GetComponent<GUITexture>().pixelInset.width, settingTitle.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		settingTitle.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//soundOn
		soundOn = GameObject.Find("soundOn").GetComponent<GUITexture>();
		buttoncalculations(soundOn.gameObject.GetComponent<GUITexture>().pixelInset.width, soundOn.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		soundOn.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//moregamesSett
		moregamesSett = GameObject.Find("moregamesSett").GetComponent<GUITexture>();
		buttoncalculations(moregamesSett.gameObject.GetComponent<GUITexture>().pixelInset.width, moregamesSett.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		moregamesSett.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//StoreHome
		StoreHome = GameObject.Find("StoreHome").GetComponent<GUITexture>();
		buttoncalculations(StoreHome.gameObject.GetComponent<GUITexture>().pixelInset.width, StoreHome.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		StoreHome.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//StoreBoard
		StoreBoard = GameObject.Find("StoreBoard").GetComponent<GUITexture>();
		buttoncalculations(StoreBoard.gameObject.GetComponent<GUITexture>().pixelInset.width, StoreBoard.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		StoreBoard.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//StoreTitle
		StoreTitle = GameObject.Find("StoreTitle").GetComponent<GUITexture>();
		buttoncalculations(StoreTitle.gameObject.GetComponent<GUITexture>().pixelInset.width, StoreTitle.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		StoreTitle.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//moregamesStore
		moregamesStore = GameObject.Find("moregamesStore").GetComponent<GUITexture>();
		buttoncalculations(moregamesStore.gameObject.GetComponent<GUITexture>().pixelInset.width, moregamesStore.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		moregamesStore.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//BuyNoAds
		BuyNoAds = GameObject.Find("BuyNoAds").GetComponent<GUITexture>();
		buttoncalculations(BuyNoAds.gameObject.GetComponent<GUITexture>().pixelInset.width, BuyNoAds.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		BuyNoAds.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		//BuyHorses
		BuyHorses = GameObject.Find("BuyHorses").GetComponent<GUITexture>();
		buttoncalculations(BuyHorses.gameObject.GetComponent<GUITexture>().pixelInset.width, BuyHorses.gameObject.GetComponent<GUITexture>().pixelInset.height, 1280, 480);
		BuyHorses.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		// Runs last because it tweens fields that are only assigned above.
		menuTweenINFirst();
	}

	/// <summary>
	/// Slides the main-menu pieces from their scene positions to the matching *Pos targets. Each
	/// move takes 0.5 s with easeOutQuint, and the delays step by 0.1 s from 0.2 s to 1.2 s so the
	/// pieces arrive one after another.
	/// </summary>
	void menuTweenINFirst()
	{
		iTween.MoveTo(horseTitle.gameObject, iTween.Hash("x", horseTitlePos.x, "y", horseTitlePos.y, "time", 0.5, "delay", 0.2, "easetype", "easeOutQuint"));
		iTween.MoveTo(menuRun.gameObject, iTween.Hash("x", menuRunPos.x, "y", menuRunPos.y, "time", 0.5, "delay", 0.3, "easetype", "easeOutQuint"));
		iTween.MoveTo(oTitle.gameObject, iTween.Hash("x", oTitlePos.x, "y", oTitlePos.y, "time", 0.5, "delay", 0.4, "easetype", "easeOutQuint"));
		// oTitle fades up to full alpha over 6 s. menuTweenOUT hides it again by fading it to 0
		// rather than moving it.
		iTween.FadeTo(oTitle.gameObject, iTween.Hash("alpha", 1, "time", 6, "delay", 0.1, "easetype", "easeOutQuint"));
		// Scale is tweened to 0 because a GUITexture's transform scale adds a fraction of the
		// screen size to its pixel inset. At 0 the size comes only from the inset set in Start.
		iTween.ScaleTo(oTitle.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.3, "delay", 0.1, "easetype", "easeOutQuint"));
		iTween.MoveTo(Text3d.gameObject, iTween.Hash("x", Text3dPos.x, "y", Text3dPos.y, "time", 0.5, "delay", 0.5, "easetype", "easeOutQuint"));
		iTween.MoveTo(acchivements.gameObject, iTween.Hash("x", acchivementsPos.x, "y", acchivementsPos.y, "time", 0.5, "delay", 0.6, "easetype", "easeOutQuint"));
		iTween.MoveTo(leaderboards.gameObject, iTween.Hash("x", leaderboardsPos.x, "y", leaderboardsPos.y, "time", 0.5, "delay", 0.7, "easetype", "easeOutQuint"));
		iTween.MoveTo(MenuSetting.gameObject, iTween.Hash("x", MenuSettingPos.x, "y", MenuSettingPos.y, "time", 0.5, "delay", 0.8, "easetype", "easeOutQuint"));
		iTween.MoveTo(menuStick.gameObject, iTween.Hash("x", menuStickPos.x, "y", menuStickPos.y, "time", 0.5, "delay", 0.9, "easetype", "easeOutQuint"));
		iTween.MoveTo(Menuplay.gameObject, iTween.Hash("x", MenuplayPos.x, "y", MenuplayPos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(MenuStore.gameObject, iTween.Hash("x", MenuStorePos.x, "y", MenuStorePos.y, "time", 0.5, "delay", 1.1, "easetype", "easeOutQuint"));
		iTween.MoveTo(moregames.gameObject, iTween.Hash("x", moregamesPos.x, "y", moregamesPos.y, "time", 0.5, "delay", 1.2, "easetype", "easeOutQuint"));
	}

	/// <summary>
	/// Same targets and order as menuTweenINFirst, but every delay is one second later, running
	/// from 1.2 s to 2.2 s. It is always called right after a panel's OUT method, whose delays end
	/// by 1 s, so the outgoing tweens have all started before these begin.
	/// </summary>
	void menuTweenIN()
	{
		iTween.MoveTo(horseTitle.gameObject, iTween.Hash("x", horseTitlePos.x, "y", horseTitlePos.y, "time", 0.5, "delay", 1.2, "easetype", "easeOutQuint"));
		iTween.MoveTo(menuRun.gameObject, iTween.Hash("x", menuRunPos.x, "y", menuRunPos.y, "time", 0.5, "delay", 1.3, "easetype", "easeOutQuint"));
		iTween.MoveTo(oTitle.gameObject, iTween.Hash("x", oTitlePos.x, "y", oTitlePos.y, "time", 0.5, "delay", 1.4, "easetype", "easeOutQuint"));
		iTween.FadeTo(oTitle.gameObject, iTween.Hash("alpha", 1, "time", 6, "delay", 1.1, "easetype", "easeOutQuint"));
		iTween.ScaleTo(oTitle.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.3, "delay", 1.1, "easetype", "easeOutQuint"));
		iTween.MoveTo(Text3d.gameObject, iTween.Hash("x", Text3dPos.x, "y", Text3dPos.y, "time", 0.5, "delay", 1.5, "easetype", "easeOutQuint"));
		iTween.MoveTo(acchivements.gameObject, iTween.Hash("x", acchivementsPos.x, "y", acchivementsPos.y, "time", 0.5, "delay", 1.6, "easetype", "easeOutQuint"));
		iTween.MoveTo(leaderboards.gameObject, iTween.Hash("x", leaderboardsPos.x, "y", leaderboardsPos.y, "time", 0.5, "delay", 1.7, "easetype", "easeOutQuint"));
		iTween.MoveTo(MenuSetting.gameObject, iTween.Hash("x", MenuSettingPos.x, "y", MenuSettingPos.y, "time", 0.5, "delay", 1.8, "easetype", "easeOutQuint"));
		iTween.MoveTo(menuStick.gameObject, iTween.Hash("x", menuStickPos.x, "y", menuStickPos.y, "time", 0.5, "delay", 1.9, "easetype", "easeOutQuint"));
		iTween.MoveTo(Menuplay.gameObject, iTween.Hash("x", MenuplayPos.x, "y", MenuplayPos.y, "time", 0.5, "delay", 2, "easetype", "easeOutQuint"));
		iTween.MoveTo(MenuStore.gameObject, iTween.Hash("x", MenuStorePos.x, "y", MenuStorePos.y, "time", 0.5, "delay", 2.1, "easetype", "easeOutQuint"));
		iTween.MoveTo(moregames.gameObject, iTween.Hash("x", moregamesPos.x, "y", moregamesPos.y, "time", 0.5, "delay", 2.2, "easetype", "easeOutQuint"));
	}

	/// <summary>
	/// Hides the main menu by sending each piece to a literal position past a viewport edge, such
	/// as y 1.30 for horseTitle or x -0.46 for menuRun. The pieces leave on staggered delays from
	/// 0.2 s to 1.2 s. The release checks in buttonClickFun test the current screen rect, so a
	/// piece moved wholly off-screen can no longer be hit.
	/// </summary>
	void menuTweenOUT()
	{
		iTween.MoveTo(horseTitle.gameObject, iTween.Hash("x", 0.25f, "y", 1.30f, "time", 0.5, "delay", 0.2, "easetype", "easeOutQuint"));
		iTween.MoveTo(menuRun.gameObject, iTween.Hash("x", -0.46f, "y", 0.59f, "time", 0.5, "delay", 0.3, "easetype", "easeOutQuint"));
		// oTitle is sent to its own on-screen position; only the fade on the next line hides it.
		iTween.MoveTo(oTitle.gameObject, iTween.Hash("x", oTitlePos.x, "y", oTitlePos.y, "time", 0.5, "delay", 0.4, "easetype", "easeOutQuint"));
		iTween.FadeTo(oTitle.gameObject, iTween.Hash("alpha", 0, "time", 0.8, "delay", 0.1, "easetype", "easeOutQuint"));
		iTween.MoveTo(Text3d.gameObject, iTween.Hash("x", 1.28f, "y", 0.60f, "time", 0.5, "delay", 0.5, "easetype", "easeOutQuint"));
		iTween.MoveTo(acchivements.gameObject, iTween.Hash("x", 0.07000017f, "y", 1.05f, "time", 0.5, "delay", 0.6, "easetype", "easeOutQuint"));
		iTween.MoveTo(leaderboards.gameObject, iTween.Hash("x", 0, "y", 1.05f, "time", 0.5, "delay", 0.7, "easetype", "easeOutQuint"));
		iTween.MoveTo(MenuSetting.gameObject, iTween.Hash("x", 0.015f, "y", -0.48f, "time", 0.5, "delay", 0.8, "easetype", "easeOutQuint"));
		iTween.MoveTo(MenuStore.gameObject, iTween.Hash("x", 0.8400002f, "y", -0.34f, "time", 0.5, "delay", 0.9, "easetype", "easeOutQuint"));
		iTween.MoveTo(moregames.gameObject, iTween.Hash("x", 0.89f, "y", -0.22f, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(Menuplay.gameObject, iTween.Hash("x", 0.8000002f, "y", -0.59f, "time", 0.5, "delay", 1.1, "easetype", "easeOutQuint"));
		iTween.MoveTo(menuStick.gameObject, iTween.Hash("x", 0.84f, "y", -1.21f, "time", 0.5, "delay", 1.2, "easetype", "easeOutQuint"));
	}

	/// <summary>
	/// Brings the selection panel in: the board at 1.4 s, the card for horseIndex at 1.5 s, the
	/// arrows at 1.7 s and 1.9 s, and the three panel buttons by 2 s. Each branch also sets the
	/// arrow fades: previous dims to 0.1 at index 1, next dims to 0.1 at index 6, and both are at 1
	/// in between. An index outside 1..6 brings in no card.
	/// </summary>
	void selectHorseIN()
	{
		iTween.MoveTo(selectHorseBoard.gameObject, iTween.Hash("x", selectHorseBoardPos.x, "y", selectHorseBoardPos.y, "time", 0.5, "delay", 1.4, "easetype", "easeOutQuint"));

		if (horseIndex == 1)
		{
			iTween.MoveTo(Horse1GUI.gameObject, iTween.Hash("x", Horse1GUIPos.x, "y", Horse1GUIPos.y, "time", 0.5, "delay", 1.5, "easetype", "easeOutQuint"));
			iTween.FadeTo(previous.gameObject, iTween.Hash("alpha", 0.1, "time", 4, "delay", 0.1, "easetype", "easeOutQuint"));
			iTween.FadeTo(next.gameObject, iTween.Hash("alpha", 1, "time", 4, "delay", 0.1, "easetype", "easeOutQuint"));
		}
		else if (horseIndex == 2)
		{
			// Every card goes to Horse1GUIPos, the slot all six cards share.
			iTween.MoveTo(Horse2GUI.gameObject, iTween.Hash("x", Horse1GUIPos.x, "y", Horse1GUIPos.y, "time", 0.5, "delay", 1.5, "easetype", "easeOutQuint"));
			iTween.FadeTo(previous.gameObject, iTween.Hash("alpha", 1, "time", 4, "delay", 0.1, "easetype", "easeOutQuint"));
			iTween.FadeTo(next.gameObject, iTween.Hash("alpha", 1, "time", 4, "delay", 0.1, "easetype", "easeOutQuint"));
		}
		else if (horseIndex == 3)
		{
			iTween.MoveTo(Horse3GUI.gameObject, iTween.Hash("x", Horse1GUIPos.x, "y", Horse1GUIPos.y, "time", 0.5, "delay", 1.5, "easetype", "easeOutQuint"));
			iTween.FadeTo(previous.gameObject, iTween.Hash("alpha", 1, "time", 4, "delay", 0.1, "easetype", "easeOutQuint"));
			iTween.FadeTo(next.gameObject, iTween.Hash("alpha", 1, "time", 4, "delay", 0.1, "easetype", "easeOutQuint"));
		}
		else if (horseIndex == 4)
		{
			iTween.MoveTo(Horse4GUI.gameObject, iTween.Hash("x", Horse1GUIPos.x, "y", Horse1GUIPos.y, "time", 0.5, "delay", 1.5, "easetype", "easeOutQuint"));
			iTween.FadeTo(previous.gameObject, iTween.Hash("alpha", 1, "time", 4, "delay", 0.1, "easetype", "easeOutQuint"));
			iTween.FadeTo(next.gameObject, iTween.Hash("alpha", 1, "time", 4, "delay", 0.1, "easetype", "easeOutQuint"));
		}
		else if (horseIndex == 5)
		{
			iTween.MoveTo(Horse5GUI.gameObject, iTween.Hash("x", Horse1GUIPos.x, "y", Horse1GUIPos.y, "time", 0.5, "delay", 1.5, "easetype", "easeOutQuint"));
			iTween.FadeTo(previous.gameObject, iTween.Hash("alpha", 1, "time", 4, "delay", 0.1, "easetype", "easeOutQuint"));
			iTween.FadeTo(next.gameObject, iTween.Hash("alpha", 1, "time", 4, "delay", 0.1, "easetype", "easeOutQuint"));
		}
		else if (horseIndex == 6)
		{
			iTween.MoveTo(Horse6GUI.gameObject, iTween.Hash("x", Horse1GUIPos.x, "y", Horse1GUIPos.y, "time", 0.5, "delay", 1.5, "easetype", "easeOutQuint"));
			iTween.FadeTo(previous.gameObject, iTween.Hash("alpha", 1, "time", 4, "delay", 0.1, "easetype", "easeOutQuint"));
			iTween.FadeTo(next.gameObject, iTween.Hash("alpha", 0.1, "time", 4, "delay", 0.1, "easetype", "easeOutQuint"));
		}

		// The arrows and panel buttons come in after the card. selectHorseOUT sends the arrows to
		// y -0.13 and the panel buttons to y -0.49, below the bottom edge.
		iTween.MoveTo(next.gameObject, iTween.Hash("x", nextPos.x, "y", nextPos.y, "time", 0.5, "delay", 1.7, "easetype", "easeOutQuint"));
		iTween.MoveTo(previous.gameObject, iTween.Hash("x", previousPos.x, "y", previousPos.y, "time", 0.5, "delay", 1.9, "easetype", "easeOutQuint"));

		// These buttons use literal targets rather than position fields. selectHorseOUT reuses the
		// same x values and changes only y.
		iTween.MoveTo(Selectionplay.gameObject, iTween.Hash("x", 0.44f, "y", -0.02f, "time", 0.5, "delay", 1.9, "easetype", "easeOutQuint"));
		iTween.MoveTo(SelectionHome.gameObject, iTween.Hash("x", 0.5990000f, "y", 0.02000046f, "time", 0.5, "delay", 2, "easetype", "easeOutQuint"));
		iTween.MoveTo(SelectionStore.gameObject, iTween.Hash("x", 0.3600000f, "y", 0.02000046f, "time", 0.5, "delay", 2, "easetype", "easeOutQuint"));
	}

	/// <summary>
	/// Hides the panel by sending all six cards to x 1.07, past the right edge, whichever one is
	/// shown. The board goes up to y 0.99 and the arrows and panel buttons go below the bottom
	/// edge, on delays from 0.1 s to 1 s.
	/// </summary>
	void selectHorseOUT()
	{
		iTween.MoveTo(selectHorseBoard.gameObject, iTween.Hash("x", 0.1832552f, "y", 0.99f, "time", 0.5, "delay", .1, "easetype", "easeOutQuint"));

		iTween.MoveTo(Horse1GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
		iTween.MoveTo(Horse2GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
		iTween.MoveTo(Horse3GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
		iTween.MoveTo(Horse4GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
		iTween.MoveTo(Horse5GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
		iTween.MoveTo(Horse6GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));

		iTween.MoveTo(next.gameObject, iTween.Hash("x", 0.9012551f, "y", -0.13f, "time", 0.5, "delay", .6, "easetype", "easeOutQuint"));
		iTween.MoveTo(previous.gameObject, iTween.Hash("x", -0.13f, "y", -0.13f, "time", 0.5, "delay", .7, "easetype", "easeOutQuint"));

		iTween.MoveTo(Selectionplay.gameObject, iTween.Hash("x", 0.44f, "y", -0.49f, "time", 0.5, "delay", 0.9, "easetype", "easeOutQuint"));
		iTween.MoveTo(SelectionHome.gameObject, iTween.Hash("x", 0.5990000f, "y", -0.49f, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(SelectionStore.gameObject, iTween.Hash("x", 0.3600000f, "y", -0.49f, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
	}

	/// <summary>
	/// Brings the settings board, title and three buttons to their *Pos targets, with delays from
	/// 1.2 s to 1.9 s. It is only called together with menuTweenOUT, whose delays end at 1.2 s.
	/// </summary>
	void SettingsTweenIN()
	{
		iTween.MoveTo(SettingsBoard.gameObject, iTween.Hash("x", SettingsBoardPos.x, "y", SettingsBoardPos.y, "time", 0.5, "delay", 1.2, "easetype", "easeOutQuint"));
		iTween.MoveTo(settingTitle.gameObject, iTween.Hash("x", settingTitlePos.x, "y", settingTitlePos.y, "time", 0.5, "delay", 1.4, "easetype", "easeOutQuint"));
		iTween.MoveTo(SettingsHome.gameObject, iTween.Hash("x", SettingsHomePos.x, "y", SettingsHomePos.y, "time", 0.5, "delay", 1.5, "easetype", "easeOutQuint"));
		iTween.MoveTo(moregamesSett.gameObject, iTween.Hash("x", moregamesSettPos.x, "y", moregamesSettPos.y, "time", 0.5, "delay", 1.7, "easetype", "easeOutQuint"));
		iTween.MoveTo(soundOn.gameObject, iTween.Hash("x", soundOnPos.x, "y", soundOnPos.y, "time", 0.5, "delay", 1.9, "easetype", "easeOutQuint"));
	}

	/// <summary>
	/// Reverses SettingsTweenIN with literal hiding spots. The board goes above the top, the title
	/// past the top-right, and the three buttons to y -0.33. The board leaves last, at 0.8 s.
	/// </summary>
	void SettingsTweenOUT()
	{
		iTween.MoveTo(SettingsBoard.gameObject, iTween.Hash("x", 0.08999968f, "y", 1.10f, "time", 0.5, "delay", .8, "easetype", "easeOutQuint"));
		iTween.MoveTo(settingTitle.gameObject, iTween.Hash("x", 1.08f, "y", 0.92f, "time", 0.5, "delay", .2, "easetype", "easeOutQuint"));
		iTween.MoveTo(SettingsHome.gameObject, iTween.Hash("x", 0.2599998f, "y", -0.33f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
		iTween.MoveTo(moregamesSett.gameObject, iTween.Hash("x", 0.4299998f, "y", -0.33f, "time", 0.5, "delay", .5, "easetype", "easeOutQuint"));
		iTween.MoveTo(soundOn.gameObject, iTween.Hash("x", 0.5999999f, "y", -0.33f, "time", 0.5, "delay", .6, "easetype", "easeOutQuint"));
	}

	/// <summary>
	/// Brings the store board, title, both buy buttons and the two store buttons in, with delays
	/// from 1.2 s to 1.9 s. It follows either menuTweenOUT or selectHorseOUT.
	/// </summary>
	void storeTweenIN()
	{
		iTween.MoveTo(StoreBoard.gameObject, iTween.Hash("x", StoreBoardPos.x, "y", StoreBoardPos.y, "time", 0.5, "delay", 1.2, "easetype", "easeOutQuint"));
		iTween.MoveTo(StoreTitle.gameObject, iTween.Hash("x", StoreTitlePos.x, "y", StoreTitlePos.y, "time", 0.5, "delay", 1.5, "easetype", "easeOutQuint"));
		iTween.MoveTo(BuyNoAds.gameObject, iTween.Hash("x", BuyNoAdsPos.x, "y", BuyNoAdsPos.y, "time", 0.5, "delay", 1.7, "easetype", "easeOutQuint"));
		iTween.MoveTo(BuyHorses.gameObject, iTween.Hash("x", BuyHorsesPos.x, "y", BuyHorsesPos.y, "time", 0.5, "delay", 1.7, "easetype", "easeOutQuint"));
		iTween.MoveTo(StoreHome.gameObject, iTween.Hash("x", StoreHomePos.x, "y", StoreHomePos.y, "time", 0.5, "delay", 1.8, "easetype", "easeOutQuint"));
		iTween.MoveTo(moregamesStore.gameObject, iTween.Hash("x", moregamesStorePos.x, "y", moregamesStorePos.y, "time", 0.5, "delay", 1.9, "easetype", "easeOutQuint"));
	}

	/// <summary>
	/// Hides the store. BuyNoAds leaves to the left at x -0.34, BuyHorses to the right at x 1.31,
	/// and the home and more-games buttons drop to y -0.28. The board rises last, at 0.7 s.
	/// </summary>
	void storeTweenOUT()
	{
		iTween.MoveTo(StoreBoard.gameObject, iTween.Hash("x", 0.08999968f, "y", 1.07f, "time", 0.5, "delay", .7, "easetype", "easeOutQuint"));
		iTween.MoveTo(StoreTitle.gameObject, iTween.Hash("x", 1.29f, "y", 0.97f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
		iTween.MoveTo(BuyNoAds.gameObject, iTween.Hash("x", -0.34f, "y", 0.1200008f, "time", 0.5, "delay", .4, "easetype", "easeOutQuint"));
		iTween.MoveTo(BuyHorses.gameObject, iTween.Hash("x", 1.31f, "y", 0.1200008f, "time", 0.5, "delay", .4, "easetype", "easeOutQuint"));
		iTween.MoveTo(StoreHome.gameObject, iTween.Hash("x", 0.3799996f, "y", -0.28f, "time", 0.5, "delay", .6, "easetype", "easeOutQuint"));
		iTween.MoveTo(moregamesStore.gameObject, iTween.Hash("x", 0.5299997f, "y", -0.28f, "time", 0.5, "delay", .6, "easetype", "easeOutQuint"));
	}

	/// <summary>
	/// Called only by name through MonoBehaviour.Invoke, three seconds after Start or after an
	/// accepted arrow press. Renaming it breaks those string calls without a compile error.
	/// </summary>
	void makeHorseRunFun()
	{
		makeHorseRun = true;
	}

	/// <summary>
	/// Mouse release is handled before mouse press within the same frame. After that, any horse at
	/// z -30 or beyond is teleported back to horseStartPos. The leaving horse of a swap is tweened
	/// to z -35, so it ends up parked at the spawn point once its tween finishes.
	/// </summary>
	void Update()
	{
		buttonClickFun(Input.mousePosition);
		buttonClickFunDown(Input.mousePosition);

		// The test uses <=, so a horse exactly at z -30 is also reset. Horses tweened to z -15 are
		// left where they are.
		if (horse1.transform.position.z <= -30)
		{
			horse1.transform.position = horseStartPos;
		}

		if (horse2.transform.position.z <= -30)
		{
			horse2.transform.position = horseStartPos;
		}

		if (horse3.transform.position.z <= -30)
		{
			horse3.transform.position = horseStartPos;
		}

		if (horse4.transform.position.z <= -30)
		{
			horse4.transform.position = horseStartPos;
		}

		if (horse5.transform.position.z <= -30)
		{
			horse5.transform.position = horseStartPos;
		}

		if (horse6.transform.position.z <= -30)
		{
			horse6.transform.position = horseStartPos;
		}
	}

	/// <summary>
	/// Press feedback only. On the frame the left button goes down, each button whose current
	/// screen rect contains the pointer has its scale tweened negative over 0.1 s. A negative
	/// GUITexture scale shrinks it by that fraction of the screen, here 2% of the width by 3% of
	/// the height. The checks are separate ifs, so overlapping rects all react.
	/// </summary>
	void buttonClickFunDown(Vector2 positions)
	{
		if (Input.GetMouseButtonDown(0))
		{
			if (Menuplay.GetScreenRect().Contains(positions))
			{
				// Menuplay gets a stronger press, shrinking by 5% of the screen width and 8% of
				// the height.
				iTween.ScaleTo(Menuplay.gameObject, iTween.Hash("x", -0.05, "y", -0.08, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			}

			if (leaderboards.GetScreenRect().Contains(positions))
			{
				iTween.ScaleTo(leaderboards.gameObject, iTween.Hash("x", -0.02, "y", -0.03, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			}

			if (acchivements.GetScreenRect().Contains(positions))
			{
				iTween.ScaleTo(acchivements.gameObject, iTween.Hash("x", -0.02, "y", -0.03, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			}

			if (MenuSetting.GetScreenRect().Contains(positions))
			{
				iTween.ScaleTo(MenuSetting.gameObject, iTween.Hash("x", -0.02, "y", -0.03, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			}

			if (MenuStore.GetScreenRect().Contains(positions))
			{
				iTween.ScaleTo(MenuStore.gameObject, iTween.Hash("x", -0.02, "y", -0.03, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			}

			if (next.GetScreenRect().Contains(positions))
			{
				iTween.ScaleTo(next.gameObject, iTween.Hash("x", -0.02, "y", -0.03, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			}

			if (previous.GetScreenRect().Contains(positions))
			{
				iTween.ScaleTo(previous.gameObject, iTween.Hash("x", -0.02, "y", -0.03, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			}

			if (Selectionplay.GetScreenRect().Contains(positions))
			{
				iTween.ScaleTo(Selectionplay.gameObject, iTween.Hash("x", -0.02, "y", -0.03, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			}

			if (SelectionStore.GetScreenRect().Contains(positions))
			{
				iTween.ScaleTo(SelectionStore.gameObject, iTween.Hash("x", -0.02, "y", -0.03, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			}

			if (SelectionHome.GetScreenRect().Contains(positions))
			{
				iTween.ScaleTo(SelectionHome.gameObject, iTween.Hash("x", -0.02, "y", -0.03, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			}

			if (BuyNoAds.GetScreenRect().Contains(positions))
			{
				iTween.ScaleTo(BuyNoAds.gameObject, iTween.Hash("x", -0.02, "y", -0.03, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			}

			if (BuyHorses.GetScreenRect().Contains(positions))
			{
				iTween.ScaleTo(BuyHorses.gameObject, iTween.Hash("x", -0.02, "y", -0.03, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			}

			if (SettingsHome.GetScreenRect().Contains(positions))
			{
				iTween.ScaleTo(SettingsHome.gameObject, iTween.Hash("x", -0.02, "y", -0.03, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			}

			if (StoreHome.GetScreenRect().Contains(positions))
			{
				iTween.ScaleTo(StoreHome.gameObject, iTween.Hash("x", -0.02, "y", -0.03, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			}
		}
	}

	/// <summary>
	/// Acts on the frame the left button is released, testing the pointer against each button's
	/// current screen rect whether or not its panel is showing. A button moved off-screen simply
	/// fails the test. Each panel change pairs one OUT method with one IN method. The ifs are
	/// independent, so a release over overlapping rects runs every matching action.
	/// </summary>
	void buttonClickFun(Vector2 position)
	{
		if (Input.GetMouseButtonUp(0))
		{
			if (Menuplay.GetScreenRect().Contains(position))
			{
				// Leaves the main menu and shows the selection panel with the card and arrow fades
				// for the current horseIndex.
				menuTweenOUT();
				selectHorseIN();

				print("menu Play");

				// Maps index n to the name "Playern". Any value outside 1..6 leaves charSelected
				// unchanged.
				if (horseIndex == 1)
				{
					charSelected = "Player1";
				}
				if (horseIndex == 2)
				{
					charSelected = "Player2";
				}
				if (horseIndex == 3)
				{
					charSelected = "Player3";
				}
				if (horseIndex == 4)
				{
					charSelected = "Player4";
				}
				if (horseIndex == 5)
				{
					charSelected = "Player5";
				}
				if (horseIndex == 6)
				{
					charSelected = "Player6";
				}
			}

			if (acchivements.GetScreenRect().Contains(position))
			{
				print("menu acchivements");
			}

			if (leaderboards.GetScreenRect().Contains(position))
			{
				print("menu leaderboards");
			}

			if (MenuSetting.GetScreenRect().Contains(position))
			{
				print("menu MenuSetting");

				// Only the settings panel enters; the selection panel and store stay where they
				// are.
				menuTweenOUT();
				SettingsTweenIN();
			}

			if (MenuStore.GetScreenRect().Contains(position))
			{
				print("menu MenuStore");

				menuTweenOUT();
				storeTweenIN();
			}

			// character selection screen buttons

			if (next.GetScreenRect().Contains(position) && makeHorseRun == true)
			{
				// Reached only while makeHorseRun is true, so presses during a swap are dropped.
				// previous is brought to full alpha because stepping forward always leaves an
				// earlier horse. At index 6 the press still restarts the cooldown but moves
				// nothing.
				iTween.FadeTo(previous.gameObject, iTween.Hash("alpha", 1, "time", 4, "delay", 0.1, "easetype", "easeOutQuint"));
				print("next..........................");

				// Invoke only schedules the call, so the false set on the next line takes effect
				// first. The flag comes back 3 s later, which matches the 3 s tween of the leaving
				// horse.
				Invoke("makeHorseRunFun", 3);
				makeHorseRun = false;
				// Upper bound of horseIndex: at 6 nothing is incremented and no branch runs.
				if (horseIndex < 6)
				{
					horseIndex = horseIndex + 1;

					// Each branch follows one pattern, shown here for 1 to 2. The other five cards
					// slide to x 1.07 after 0.3 s and card 2 enters at 1.5 s. horse2 jumps to
					// horseStartPos and runs to z -15 in 2 s, while horse1 runs to z -35 in 3 s
					// and is then reset by Update. Both animators get run set to true.
					if (horseIndex == 2)
					{
						iTween.MoveTo(Horse1GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse6GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse3GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse4GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse5GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse2GUI.gameObject, iTween.Hash("x", Horse1GUIPos.x, "y", Horse1GUIPos.y, "time", 0.5, "delay", 1.5, "easetype", "easeOutQuint"));
						// Teleporting first gives the arriving horse a fixed start at (75, -2.2,
						// 200), so its 2 s tween always covers the same path.
						horse2.transform.position = horseStartPos;
						iTween.MoveTo(horse1, iTween.Hash("x", 61, "y", -2.2, "z", -35, "time", 3));
						iTween.MoveTo(horse2, iTween.Hash("x", 61, "y", -2.2, "z", -15, "time", 2));
						// run is set for both the leaving and the arriving horse. makeRunFalse
						// clears it on all six 0.1 s later, so the Animator sees only a short true
						// pulse.
						animatHorse1.SetBool("run", true);
						animatHorse2.SetBool("run", true);

						// Scheduled by name; one call is queued for each accepted swap.
						Invoke("makeRunFalse", 0.1f);
					}
					else if (horseIndex == 3)
					{
						iTween.MoveTo(Horse1GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse2GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse6GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse4GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse5GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse3GUI.gameObject, iTween.Hash("x", Horse1GUIPos.x, "y", Horse1GUIPos.y, "time", 0.5, "delay", 1.5, "easetype", "easeOutQuint"));
						horse3.transform.position = horseStartPos;
						iTween.MoveTo(horse2, iTween.Hash("x", 61, "y", -2.2, "z", -35, "time", 3));
						iTween.MoveTo(horse3, iTween.Hash("x", 61, "y", -2.2, "z", -15, "time", 2));
						animatHorse2.SetBool("run", true);
						animatHorse3.SetBool("run", true);

						Invoke("makeRunFalse", 0.1f);
					}
					else if (horseIndex == 4)
					{
						iTween.MoveTo(Horse1GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse2GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse3GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse6GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse5GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse4GUI.gameObject, iTween.Hash("x", Horse1GUIPos.x, "y", Horse1GUIPos.y, "time", 0.5, "delay", 1.5, "easetype", "easeOutQuint"));
						horse4.transform.position = horseStartPos;
						iTween.MoveTo(horse3, iTween.Hash("x", 61, "y", -2.2, "z", -35, "time", 3));
						iTween.MoveTo(horse4, iTween.Hash("x", 61, "y", -2.2, "z", -15, "time", 2));
						animatHorse3.SetBool("run", true);
						animatHorse4.SetBool("run", true);

						Invoke("makeRunFalse", 0.1f);
					}
					else if (horseIndex == 5)
					{
						iTween.MoveTo(Horse1GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse2GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse3GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse4GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse6GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse5GUI.gameObject, iTween.Hash("x", Horse1GUIPos.x, "y", Horse1GUIPos.y, "time", 0.5, "delay", 1.5, "easetype", "easeOutQuint"));
						horse5.transform.position = horseStartPos;
						iTween.MoveTo(horse4, iTween.Hash("x", 61, "y", -2.2, "z", -35, "time", 3));
						iTween.MoveTo(horse5, iTween.Hash("x", 61, "y", -2.2, "z", -15, "time", 2));
						animatHorse4.SetBool("run", true);
						animatHorse5.SetBool("run", true);

						Invoke("makeRunFalse", 0.1f);
					}
					else if (horseIndex == 6)
					{
						iTween.MoveTo(Horse1GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse2GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse3GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse4GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse5GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse6GUI.gameObject, iTween.Hash("x", Horse1GUIPos.x, "y", Horse1GUIPos.y, "time", 0.5, "delay", 1.5, "easetype", "easeOutQuint"));
						horse6.transform.position = horseStartPos;
						iTween.MoveTo(horse5, iTween.Hash("x", 61, "y", -2.2, "z", -35, "time", 3));
						iTween.MoveTo(horse6, iTween.Hash("x", 61, "y", -2.2, "z", -15, "time", 2));
						animatHorse5.SetBool("run", true);
						animatHorse6.SetBool("run", true);

						Invoke("makeRunFalse", 0.1f);
						// At index 6, next dims to 0.1 over 1 s, the same look selectHorseIN gives
						// the last horse.
						iTween.FadeTo(next.gameObject, iTween.Hash("alpha", 0.1, "time", 1, "delay", 0.1, "easetype", "easeOutQuint"));
					}
				}
			}

			if (previous.GetScreenRect().Contains(position) && makeHorseRun == true)
			{
				// Mirror of the next handler. It has the same cooldown and a lower bound of 1, and
				// the leaving horse has the higher index. next is brought to full alpha because
				// stepping back always leaves a later horse.
				iTween.FadeTo(next.gameObject, iTween.Hash("alpha", 1, "time", 4, "delay", 0.1, "easetype", "easeOutQuint"));
				print("previous");

				Invoke("makeHorseRunFun", 3);
				makeHorseRun = false;
				if (horseIndex > 1)
				{
					horseIndex = horseIndex - 1;

					// These branches, from 5 down to 1, mirror the next branches. For example,
					// going from 3 to 2 sends horse3 to z -35 and brings horse2 in from
					// horseStartPos.
					if (horseIndex == 5)
					{
						iTween.MoveTo(Horse1GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse2GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse3GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse4GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse6GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse5GUI.gameObject, iTween.Hash("x", Horse1GUIPos.x, "y", Horse1GUIPos.y, "time", 0.5, "delay", 1.5, "easetype", "easeOutQuint"));
						horse5.transform.position = horseStartPos;
						iTween.MoveTo(horse6, iTween.Hash("x", 61, "y", -2.2, "z", -35, "time", 3));
						iTween.MoveTo(horse5, iTween.Hash("x", 61, "y", -2.2, "z", -15, "time", 2));
						animatHorse6.SetBool("run", true);
						animatHorse5.SetBool("run", true);

						Invoke("makeRunFalse", 0.1f);
					}
					else if (horseIndex == 4)
					{
						iTween.MoveTo(Horse1GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse2GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse3GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse6GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse5GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse4GUI.gameObject, iTween.Hash("x", Horse1GUIPos.x, "y", Horse1GUIPos.y, "time", 0.5, "delay", 1.5, "easetype", "easeOutQuint"));
						horse4.transform.position = horseStartPos;
						iTween.MoveTo(horse5, iTween.Hash("x", 61, "y", -2.2, "z", -35, "time", 3));
						iTween.MoveTo(horse4, iTween.Hash("x", 61, "y", -2.2, "z", -15, "time", 2));
						animatHorse5.SetBool("run", true);
						animatHorse4.SetBool("run", true);

						Invoke("makeRunFalse", 0.1f);
					}
					else if (horseIndex == 3)
					{
						iTween.MoveTo(Horse1GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse2GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse6GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse4GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse5GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse3GUI.gameObject, iTween.Hash("x", Horse1GUIPos.x, "y", Horse1GUIPos.y, "time", 0.5, "delay", 1.5, "easetype", "easeOutQuint"));
						horse3.transform.position = horseStartPos;
						iTween.MoveTo(horse4, iTween.Hash("x", 61, "y", -2.2, "z", -35, "time", 3));
						iTween.MoveTo(horse3, iTween.Hash("x", 61, "y", -2.2, "z", -15, "time", 2));
						animatHorse4.SetBool("run", true);
						animatHorse3.SetBool("run", true);

						Invoke("makeRunFalse", 0.1f);
					}
					else if (horseIndex == 2)
					{
						iTween.MoveTo(Horse1GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse6GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse3GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse4GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse5GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse2GUI.gameObject, iTween.Hash("x", Horse1GUIPos.x, "y", Horse1GUIPos.y, "time", 0.5, "delay", 1.5, "easetype", "easeOutQuint"));
						horse2.transform.position = horseStartPos;
						iTween.MoveTo(horse3, iTween.Hash("x", 61, "y", -2.2, "z", -35, "time", 3));
						iTween.MoveTo(horse2, iTween.Hash("x", 61, "y", -2.2, "z", -15, "time", 2));
						animatHorse3.SetBool("run", true);
						animatHorse2.SetBool("run", true);

						Invoke("makeRunFalse", 0.1f);
					}
					else if (horseIndex == 1)
					{
						iTween.MoveTo(Horse6GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse2GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse3GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse4GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse5GUI.gameObject, iTween.Hash("x", 1.07f, "y", 0.5786686f, "time", 0.5, "delay", .3, "easetype", "easeOutQuint"));
						iTween.MoveTo(Horse1GUI.gameObject, iTween.Hash("x", Horse1GUIPos.x, "y", Horse1GUIPos.y, "time", 0.5, "delay", 1.5, "easetype", "easeOutQuint"));
						horse1.transform.position = horseStartPos;
						iTween.MoveTo(horse2, iTween.Hash("x", 61, "y", -2.2, "z", -35, "time", 3));
						iTween.MoveTo(horse1, iTween.Hash("x", 61, "y", -2.2, "z", -15, "time", 2));
						animatHorse2.SetBool("run", true);
						animatHorse1.SetBool("run", true);

						Invoke("makeRunFalse", 0.1f);
						// Back at index 1, previous is dimmed to 0.1 again.
						iTween.FadeTo(previous.gameObject, iTween.Hash("alpha", 0.1, "time", 4, "delay", 0.1, "easetype", "easeOutQuint"));
					}
				}
			}

			if (Selectionplay.GetScreenRect().Contains(position))
			{
				// The choice is handed on through two statics before Application.LoadLevel
				// replaces this scene. Statics survive the load, while instance fields of this
				// component do not. LoadingScene must be included in the build for the load to
				// succeed.
				Loading.levelName = "Game";
				GlobalVariables.g_iCurrentGoatSelected = horseIndex;
				Application.LoadLevel("LoadingScene");
			}

			if (SelectionStore.GetScreenRect().Contains(position))
			{
				// Leaves the selection panel for the store. storeTweenIN's delays start at 1.2 s,
				// after selectHorseOUT's tweens have all started.
				selectHorseOUT();
				storeTweenIN();
			}

			if (SelectionHome.GetScreenRect().Contains(position))
			{
				// Returns to the main menu from the selection panel. horseIndex keeps its value,
				// so reopening the panel shows the same card.
				selectHorseOUT();
				menuTweenIN();
			}

			if (StoreHome.GetScreenRect().Contains(position))
			{
				// Returns to the main menu from the store, whichever panel the store was opened
				// from.
				storeTweenOUT();
				menuTweenIN();
				print("StoreHome");
			}

			if (BuyNoAds.GetScreenRect().Contains(position))
			{
				print("BuyNoAds");
			}

			if (BuyHorses.GetScreenRect().Contains(position))
			{
				print("BuyHorses");
			}

			if (SettingsHome.GetScreenRect().Contains(position))
			{
				// Returns to the main menu from settings using the same one-second-later
				// menuTweenIN timing.
				SettingsTweenOUT();
				menuTweenIN();
				print("SettingsHome");
			}

			// Runs on every release, wherever the pointer is, so a button pressed and then dragged
			// off still returns to scale 0. The list covers every button that buttonClickFunDown
			// can shrink.
			iTween.ScaleTo(Menuplay.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			iTween.ScaleTo(leaderboards.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			iTween.ScaleTo(MenuSetting.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			iTween.ScaleTo(MenuStore.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			iTween.ScaleTo(next.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			iTween.ScaleTo(previous.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			iTween.ScaleTo(Selectionplay.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			iTween.ScaleTo(SelectionStore.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			iTween.ScaleTo(SelectionHome.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			iTween.ScaleTo(BuyNoAds.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			iTween.ScaleTo(BuyHorses.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			iTween.ScaleTo(SettingsHome.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			iTween.ScaleTo(acchivements.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			iTween.ScaleTo(StoreHome.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
		}
	}

	/// <summary>
	/// Clears run on all six animators, not only the pair that was set, so the pulse ends the same
	/// way for any swap.
	/// </summary>
	void makeRunFalse()
	{
		animatHorse1.SetBool("run", false);
		animatHorse2.SetBool("run", false);
		animatHorse3.SetBool("run", false);
		animatHorse4.SetBool("run", false);
		animatHorse5.SetBool("run", false);
		animatHorse6.SetBool("run", false);
	}

	void OnGUI()
	{
	}

	/// <summary>
	/// Aspect ratio of the authored inset, for example 200 / 100 = 2. This is float division, so a
	/// zero height gives infinity rather than an exception.
	/// </summary>
	void xfun(float buttonwidth, float buttonheight)
	{
		xval = buttonwidth / buttonheight;
	}

	/// <summary>
	/// Button width scaled by minscreen / pageres, for example 200 * 480 / 1280 = 75.
	/// </summary>
	void xdashfun(float buttonwidth, float pageres, float minscreen)
	{
		xdashval = (buttonwidth * minscreen) / pageres;
	}

	/// <summary>
	/// The parameter shadows the field of the same name. Start passes the field through
	/// buttoncalculations, so the result is unchanged. The result equals pageres / width, for
	/// example 1280 / 200 = 6.4, so Screen.width divided by it equals Screen.width * width /
	/// pageres.
	/// </summary>
	void ydashfun(float minscreen, float xdashval)
	{
		ydashval = minscreen / xdashval;
	}

	/// <summary>
	/// xval * ydashval = (w / h) * (pageres / w) = pageres / h, so Screen.width / zval =
	/// Screen.width * h / pageres. The height scales by the same factor as the width.
	/// </summary>
	void zfun()
	{
		zval = xval * ydashval;
	}

	/// <summary>
	/// Call order matters: ydashfun reads xdashval, and zfun reads xval and ydashval. Results land
	/// in the shared fields instead of a return value. A zero width gives ydashval = infinity and a
	/// computed width of 0, and zval then becomes NaN.
	/// </summary>
	void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
	}
}

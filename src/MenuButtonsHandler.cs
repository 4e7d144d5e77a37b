/*
 * Animates the main menu's buttons. Each time the object is enabled, iTween slides the buttons in
 * from off-screen in timed waves and fades the title in. AnimateButtonAndDisable slides them back
 * out, then hands control to GoatMenuHandler and deactivates the object. The global
 * g_bIsAnimationAvaliable is set true while a sequence runs; on entrance it is cleared by a
 * delayed disableTouch, which removeItweenAndResetWithNew cancels before restarting.
 */
using UnityEngine;

public class MenuButtonsHandler : MonoBehaviour 
{

	/// <summary>
	/// iTween moves these elements to viewport-style coordinates. Spots on screen lie between 0 and
	/// 1, so values such as -2 or 2 place an element off-screen.
	/// </summary>
	[SerializeField]
	private GameObject
		mg_Title,
		mg_PlayButton,
		mg_G_Sign,
		mg_Fconnect,
		mg_LeaderBoard,
		mg_Achivement,
		mg_MoreGames,
		mg_SettingsButton,
		mg_RemoveAds,
		mg_StoreButton,
		mg_MoneyBoard,
		mg_AvaliablePoints;

	[SerializeField]
	private GameObject
		mg_WatchVideo,
		mg_GiftBox;
	public GameObject GiftBoxPopUp;

	/// <summary>
	/// This is the start of the entrance delay. AniamteButtons replaces any value other than
	/// exactly 6 with 0.1, so the values written in Awake and removeItweenAndResetWithNew do not
	/// change the timing.
	/// </summary>
	private float f_delay = 1f;

	private void Awake() 
	{
		f_delay = 0.5f;
		// Only the "success" that AdsManager.PurchasedNoAds saves hides the button; a missing key reads as "false".
		if(PlayerPrefs.GetString("NoAdsRequired","false").Equals("success"))
		{
			mg_RemoveAds.SetActive(false);
		}
	}
	//InputHandler
	private void InputHandler(Vector2 position)
	{
		// Input.mousePosition and GetScreenRect both use screen pixels, so this is a direct hit
		// test on the gift box image. It does not check g_bIsAnimationAvaliable, so it also
		// responds while the buttons are still moving.
		if(mg_GiftBox.GetComponent<GUITexture>().GetScreenRect().Contains(position))
		{
			GiftBoxPopUp.SetActive(true);
		}
	}

	private void OnEnable()
	{
		// Awake runs before the first OnEnable, so the remove-ads check happens before the first
		// entrance. Every later reactivation replays the whole entrance.
		AniamteButtons();
	}

	private void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			InputHandler((Vector2)Input.mousePosition);
		}
	}

	private void OnApplicationQuit()
	{
		// Zeroes both game-start flags in PlayerPrefs when the application exits, so they read 0
		// at the next launch.
		PlayerPrefs.SetInt("ISGameStart",0);
		PlayerPrefs.SetInt("ISGameStart_Camera",0);
	}

	private void AniamteButtons()
	{
		if(GameManager.Instance)
		{
			GameManager.Instance.IsMenuPage = true;
		}
		 
		// Timing of the entrance: the title starts at 0.1 s, Play at 0.3, the two sign-in buttons
		// at 0.7, the side columns at 1.3, the top row at 2.1, and disableTouch runs at 2.3.
		if(f_delay!=6f)
			f_delay =0.1f;
		
		iTween.FadeTo(mg_Title,iTween.Hash("a",1,"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.linear));

		f_delay+=0.2f;
		iTween.MoveTo(mg_PlayButton,iTween.Hash("position",new Vector3(0.39f,0.25f,0),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));

		f_delay+=0.4f;
		iTween.MoveTo(mg_G_Sign,iTween.Hash("position",new Vector3(0.25f,0.05f,0),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(mg_Fconnect,iTween.Hash("position",new Vector3(0.57f,0.05f,0),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
		
		f_delay+=0.6f;
		// The self-assignments below leave f_delay at 1.3, so the left column, gift box, settings
		// and remove-ads buttons all start together.
		iTween.MoveTo(mg_LeaderBoard,iTween.Hash("position",new Vector3(0.03f,0.7f,1f),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
		f_delay=f_delay;
		iTween.MoveTo(mg_Achivement,iTween.Hash("position",new Vector3(0.03f,0.56f,0),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
		f_delay=f_delay;
		iTween.MoveTo(mg_MoreGames,iTween.Hash("position",new Vector3(0.03f,0.42f,1f),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
		f_delay=f_delay;
		
		//--------gift
		iTween.MoveTo(mg_GiftBox,iTween.Hash("position",new Vector3(0.9f,0.7f,1f),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
		
		f_delay=f_delay;
		iTween.MoveTo(mg_SettingsButton,iTween.Hash("position",new Vector3(0.9f,0.56f,1f),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));

		f_delay=f_delay;
		iTween.MoveTo(mg_RemoveAds,iTween.Hash("position",new Vector3(0.9f,0.42f,1f),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));

		f_delay+=0.8f;
		// Only this tween has a completion callback, so the points text fills in about 2.45 s
		// after enabling (2.1 delay plus 0.35 time).
		iTween.MoveTo(mg_MoneyBoard,iTween.Hash("position",new Vector3(0.72f,0.895f,1f),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo,"oncomplete","OnAnimComplete","oncompletetarget",gameObject));
		iTween.MoveTo(mg_StoreButton,iTween.Hash("position",new Vector3(0.92f,0.88f,1f),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));

		iTween.MoveTo(mg_WatchVideo,iTween.Hash("position",new Vector3(0.03f,0.86f,1f),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
		
		f_delay+=0.2f;
		GlobalVariables.g_bIsAnimationAvaliable = true;
		// Because the call is invoked by name, removeItweenAndResetWithNew can stop it with
		// CancelInvoke.
		Invoke("disableTouch",f_delay);
	}
	public void OnAnimComplete()
	{
		// PlayerPrefs.GetInt returns 0 when the key is absent, so a fresh install shows 0.
		mg_AvaliablePoints.GetComponent<GUIText>().text = PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored).ToString();
	}
	public void removeItweenAndResetWithNew()
	{
		// Destroying each running iTween component stops that element mid-move. The restarted
		// entrance then moves each element from wherever it currently stands. mg_AvaliablePoints
		// is skipped because it is never tweened.
		if(mg_Title.GetComponent<iTween>())
			Destroy(mg_Title.GetComponent<iTween>());

		if(mg_PlayButton.GetComponent<iTween>())
			Destroy(mg_PlayButton.GetComponent<iTween>());

		if(mg_MoneyBoard.GetComponent<iTween>())
			Destroy(mg_MoneyBoard.GetComponent<iTween>());

		if(mg_StoreButton.GetComponent<iTween>())
			Destroy(mg_StoreButton.GetComponent<iTween>());

		if(mg_SettingsButton .GetComponent<iTween>())
			Destroy(mg_SettingsButton .GetComponent<iTween>());

		if(mg_MoreGames.GetComponent<iTween>())
			Destroy(mg_MoreGames.GetComponent<iTween>());

		if(mg_Achivement.GetComponent<iTween>())
			Destroy(mg_Achivement.GetComponent<iTween>());

		if(mg_LeaderBoard.GetComponent<iTween>())
			Destroy(mg_LeaderBoard.GetComponent<iTween>());

		if(mg_G_Sign.GetComponent<iTween>())
			Destroy(mg_G_Sign.GetComponent<iTween>());

		if(mg_Fconnect.GetComponent<iTween>())
			Destroy(mg_Fconnect.GetComponent<iTween>());

		if(mg_GiftBox.GetComponent<iTween>())
			Destroy(mg_GiftBox.GetComponent<iTween>());

		if(mg_RemoveAds.GetComponent<iTween>())
			Destroy(mg_RemoveAds.GetComponent<iTween>());

		if(mg_WatchVideo.GetComponent<iTween>())
			Destroy(mg_WatchVideo.GetComponent<iTween>());

		// Cancels the interrupted run's pending disableTouch so the flag is not cleared early; the
		// restart schedules a fresh one.
		CancelInvoke("disableTouch");
		f_delay = 1f;
		AniamteButtons();
	}

	private void disableTouch()
	{
		GlobalVariables.g_bIsAnimationAvaliable = false;
	}

	public void AnimateButtonAndDisable()
	{
		mg_AvaliablePoints.GetComponent<GUIText>().text = string.Empty;
		if(GameManager.Instance)
		{
			GameManager.Instance.IsMenuPage = false;
		}
		GlobalVariables.g_bIsAnimationAvaliable = true;
		// Timing of the exit: the side columns leave at 0.1 s, the sign-in buttons at 0.3, Play at
		// 0.4 over 0.5 s, the top row at 0.5, and the title fade runs from 0.6 to 0.95.
		f_delay = 0.1f;
		//left sides
		iTween.MoveTo(mg_LeaderBoard,iTween.Hash("position",new Vector3(-2,0.7f,0),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(mg_Achivement,iTween.Hash("position",new Vector3(-2,0.56f,0),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(mg_MoreGames,iTween.Hash("position",new Vector3(-2,0.42f,1f),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
		
		//-------------GIFT
		iTween.MoveTo(mg_GiftBox,iTween.Hash("position",new Vector3(2f,0.7f,1),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
		
		iTween.MoveTo(mg_SettingsButton,iTween.Hash("position",new Vector3(2f,-0.15f,1),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(mg_RemoveAds,iTween.Hash("position",new Vector3(2f,0.42f,0),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
		
		//mid sides
		f_delay+=0.2f;
		iTween.MoveTo(mg_G_Sign,iTween.Hash("position",new Vector3(0.25f,-2,0),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
		
		iTween.MoveTo(mg_Fconnect,iTween.Hash("position",new Vector3(0.57f,-2,0),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
		//then play
		f_delay+=0.1f;
		iTween.MoveTo(mg_PlayButton,iTween.Hash("position",new Vector3(0.39f,-2,0),"time",0.5f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
		
		//then other
		f_delay+=0.1f;
		iTween.MoveTo(mg_StoreButton,iTween.Hash("position",new Vector3(0.92f,2,1f),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(mg_MoneyBoard,iTween.Hash("position",new Vector3(0.72f,2f,1f),"time",0.5f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));	

		iTween.MoveTo(mg_WatchVideo,iTween.Hash("position",new Vector3(0.03f,2f,1f),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
		
		f_delay+=0.1f;
		// This is the only exit tween with a callback, so AnimationCompleteCallBack runs once the
		// title has faded out.
		iTween.FadeTo(mg_Title,iTween.Hash("a",0,"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.linear,"oncomplete","AnimationCompleteCallBack","oncompletetarget",gameObject));
	}
	//the last one animation done call back
	public void AnimationCompleteCallBack()
	{
		// Because the object is deactivated, the next SetActive(true) runs OnEnable and replays
		// the full entrance.
		GoatMenuHandler.Instance.MenuPageCloseCallBack();
		gameObject.SetActive(false);
	}
}

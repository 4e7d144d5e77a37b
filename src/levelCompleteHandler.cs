/*
 * Drives the level-complete screen. On enable it reads the level score, adds a time bonus, adds
 * the result to the saved points total, advances the task counter for the current theme and
 * animates the panel in. Start then counts the level and schedules share, rating and ad prompts
 * after the ad manager's delay. Button clicks are routed to GameplayManager, AdsManager, the app
 * store search or sharing. Unity calls OnEnable before Start, so scoring happens before the level
 * counter is increased.
 */
using UnityEngine;

public class LevelCompleteHandler : MonoBehaviour {


	[SerializeField]
	GameObject lc_BG;
	[SerializeField]
	GameObject lc_Title;
	[SerializeField]
	GameObject lc_TitleStrip;
	[SerializeField]
	GameObject lc_WatchVideo500;
	[SerializeField]
	GameObject lc_ScoreStrip;
	[SerializeField]
	GameObject lc_Next;
	[SerializeField]
	GameObject lc_Home;
	[SerializeField]
	GameObject lc_Share;
	[SerializeField]
	GameObject lc_MoreGame;
	[SerializeField]
	GameObject lc_ScoreDisplay;
	[SerializeField]
	GameObject lc_TotalScoreDisplay;
	[SerializeField]
	GameObject lc_TimeBonusDisplay;

	int totalPointsScored;

	int currentScore;
	float f_delay=0;

	
	#region unity_Function

	/// <summary>
	/// PlayerPrefs key for the number of completed levels; ShowRate and ShowShare use it modulo 10.
	/// </summary>
	public static string levelsPlayed = "LevelsPlayed";

    void Start()
	{
        // A missing key reads as 0, so the first completion stores 1.
        PlayerPrefs.SetInt(levelsPlayed, PlayerPrefs.GetInt(levelsPlayed, 0)+1);
        // Both prompts fire half a second after the delay passed to SetStatusWithDelay below.
        Invoke("ShowShare", AdsManager.Instance.levelCompleteAdDelay + 0.5f);
        Invoke("ShowRate", AdsManager.Instance.levelCompleteAdDelay + 0.5f);

        AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete,AdsManager.Instance.levelCompleteAdDelay,1);
	}

    public void ShowRate()
    {
        // Passes the count's last digit; for example, 23 completed levels pass 3.
        AdsManager.Instance.ShowRateDialog(PlayerPrefs.GetInt(levelsPlayed, 0) % 10);
    }
    public void ShowShare()
    {
        AdsManager.Instance.ShowShareDialog(PlayerPrefs.GetInt(levelsPlayed, 0) % 10);
    }

	/// <summary>
	/// Jungle_Theme keeps its own task index, and every other scene shares taskIndex. Missing keys
	/// read as 0, so the first completion stores 1.
	/// </summary>
	void SetToNextTask()
	{
        if (Application.loadedLevelName != "Jungle_Theme")
        {
            PlayerPrefs.SetInt("taskIndex", PlayerPrefs.GetInt("taskIndex") + 1);
        }

        if (Application.loadedLevelName == "Jungle_Theme")
        {
            PlayerPrefs.SetInt("taskIndex_Jungle", PlayerPrefs.GetInt("taskIndex_Jungle") + 1);
        }
	}

	void DefaultSetting()
	{
		//Default Score	
		totalPointsScored=PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored);
		currentScore=PlayerPrefs.GetInt(GlobalVariables.g_sCurrentScore);


        SetToNextTask();
        //Score Calculation
		lc_ScoreDisplay.GetComponent<GUIText>().text = currentScore.ToString();
		// The bonus is five points per unit of levelCompleteTimer. For example, a timer of 20 and
		// a score of 400 give a bonus of 100 and 500 points earned.
		lc_TimeBonusDisplay.GetComponent<GUIText>().text = (GameplayManager.Instance.levelCompleteTimer*5).ToString("0");
		// Convert.ToInt16 rounds to the nearest whole number and throws OverflowException above
		// 32767.
		totalPointsScored=System.Convert.ToInt16((GameplayManager.Instance.levelCompleteTimer*5)+currentScore);
		
		//Total Score
		PlayerPrefs.SetInt(GlobalVariables.g_sTotalPointsScored,totalPointsScored+PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored));
		// The display shows this level's earnings, not the saved total. With 1000 already saved,
		// the example above stores 1500 and shows 500.
		lc_TotalScoreDisplay.GetComponent<GUIText>().text=totalPointsScored.ToString();
		
		EntryAniamtion();


	}
	#region update
	void Update()
	{
		if(GameplayManager.Instance.mGameState==eGAME_STATE.GameWinState && Input.GetKeyDown(KeyCode.Escape))
		{
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			InputHandler(Input.mousePosition);
		}
	}
	#endregion
	#endregion
	
	/// <summary>
	/// Each button rectangle is tested by a separate if, in screen pixels. The video button skips
	/// the click animation.
	/// </summary>
	void InputHandler(Vector2 position)
	{
		if (lc_Next.GetComponent<GUITexture>().GetScreenRect().Contains(position)) {
			
			OnButtonClick(lc_Next);
			// The tag is set first so it is in place when ButtonClickAnimationComplete runs.
			GameplayManager.Instance._sButtonClickTag="RetryButton";
			GameplayManager.Instance.ButtonClickAnimationComplete();
			
		}
		
		if (lc_Home.GetComponent<GUITexture>().GetScreenRect().Contains(position)) {
			
			OnButtonClick(lc_Home);
			GameplayManager.Instance._sButtonClickTag="GamePlayHome";
			GameplayManager.Instance.ButtonClickAnimationComplete();
			
		}
		
		if (lc_MoreGame.GetComponent<GUITexture>().GetScreenRect().Contains(position)) {
			
			OnButtonClick(lc_MoreGame);
            // Opens the publisher's page in the app store, then also asks AdsManager for its
            // more-games view.
            Application.OpenURL("market://search?q=pub:VeldaNix");
            AdsManager.Instance.ShowMoreGames();
        }	
		
		if (lc_Share.GetComponent<GUITexture>().GetScreenRect().Contains(position)) {
			
			OnButtonClick(lc_Share);
			FacebookHandler.Instance.Share();
		}
		if (lc_WatchVideo500.GetComponent<GUITexture>().GetScreenRect().Contains(position)) {
			
            AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
		}
		
	}
	
	void OnButtonClick(GameObject btnClick)
	{	
		if(!btnClick.GetComponent<ButtonScalingAnimation>())
		{	
			btnClick.AddComponent<ButtonScalingAnimation>();
		}
		btnClick.GetComponent<ButtonScalingAnimation>().OnButtonClick();
	}

	#region Entry_Animation
	/// <summary>
	/// Scoring runs on every enable, so each activation adds the level's points to the saved total
	/// again.
	/// </summary>
	void OnEnable()
	{
		DefaultSetting();
	}

	/// <summary>
	/// Fades in the background, then moves the title, scores and buttons in, with start times from
	/// 0.1 s to 2.05 s. The animation flag is set true here.
	/// </summary>
	void EntryAniamtion()
	{
		GlobalVariables.g_bIsAnimationAvaliable = true;
		f_delay=0.1f;
		
		iTween.FadeTo(lc_BG,iTween.Hash("a",1,"time",0.3f,"delay",f_delay,"easetype",iTween.EaseType.linear));
		f_delay+=0.25f;
		iTween.MoveTo(lc_Title,iTween.Hash("position",new Vector3(0.34f,0.745f,2.3f),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(lc_TitleStrip,iTween.Hash("position",new Vector3(0.3f,0.68f,2.1f),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
		f_delay+=0.25f;
		iTween.FadeTo(lc_ScoreStrip,iTween.Hash("a",1,"time",0.3f,"delay",f_delay,"easetype",iTween.EaseType.linear));
		f_delay+=0.25f;
		iTween.MoveTo(lc_ScoreDisplay,iTween.Hash("position",new Vector3(0.55f,0.645f,5),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
		f_delay+=0.25f;
		iTween.MoveTo(lc_TimeBonusDisplay,iTween.Hash("position",new Vector3(0.55f,0.55f,5),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
		f_delay+=0.25f;
		iTween.MoveTo(lc_TotalScoreDisplay,iTween.Hash("position",new Vector3(0.55f,0.46f,5),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
		f_delay+=0.35f;
		iTween.MoveTo(lc_WatchVideo500,iTween.Hash("position",new Vector3(0.14f,0.24f,5),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(lc_Share,iTween.Hash("position",new Vector3(0.7f,0.24f,5),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
		f_delay+=0.35f;
		iTween.MoveTo(lc_Home,iTween.Hash("position",new Vector3(0.34f,0.23f,5),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(lc_Next,iTween.Hash("position",new Vector3(0.45f,0.225f,5),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(lc_MoreGame,iTween.Hash("position",new Vector3(0.58f,0.23f,5),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
	}
	
	/// <summary>
	/// Clears the animation flag that EntryAniamtion sets.
	/// </summary>
	void EntryAniamtionComplete()
	{
		GlobalVariables.g_bIsAnimationAvaliable=false;
	}
	
	#endregion
	


}

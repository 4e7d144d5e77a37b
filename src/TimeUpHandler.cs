/*
 * Shows the time-up results: Awake adds this run's score and time bonus to the saved point total
 * and fills the score texts, OnEnable slides the parts in with staggered tweens, and Start asks
 * AdsManager for a level-fail status after two seconds. GlobalVariables.g_bIsAnimationAvaliable
 * stays set until the last group of tweens starts.
 */
using System;
using UnityEngine;

public class TimeUpHandler : MonoBehaviour
{
	[SerializeField]
	private GameObject mg_BG;

	[SerializeField]
	private GameObject mg_Title;

	[SerializeField]
	private GameObject mg_TitleStrip;

	[SerializeField]
	private GameObject mg_ScoreStrip;

	[SerializeField]
	private GameObject mg_FB;

	[SerializeField]
	private GameObject mg_Home;

	[SerializeField]
	private GameObject mg_Retry;

	[SerializeField]
	private GameObject mg_MG;

	[SerializeField]
	private GameObject lc_WatchVideo500;

	[SerializeField]
	private GameObject lc_ScoreDisplay;

	[SerializeField]
	private GameObject lc_TotalScoreDisplay;

	[SerializeField]
	private GameObject lc_TimeBonusDisplay;

	private int totalPointsScored;

	private int currentScore;

	private float f_delay;

	/// <summary>
	/// Awake runs before OnEnable, so the texts are filled before they slide in.
	/// </summary>
	private void Awake()
	{
		totalPointsScored = PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored);
		currentScore = PlayerPrefs.GetInt(GlobalVariables.g_sCurrentScore);
		lc_ScoreDisplay.GetComponent<GUIText>().text = currentScore.ToString();
		// The bonus is 50 points per unit of levelCompleteTimer, shown with no decimals.
		lc_TimeBonusDisplay.GetComponent<GUIText>().text = (GameplayManager.Instance.levelCompleteTimer * 50f).ToString("0");
		// Convert.ToInt16 rounds to the nearest integer and throws OverflowException above 32767.
		// Example: timer 12.3 and score 400 give 615 + 400 = 1015, which is added to the saved
		// total, while the total text shows only this run's 1015.
		totalPointsScored = Convert.ToInt16(GameplayManager.Instance.levelCompleteTimer * 50f + currentScore);
		PlayerPrefs.SetInt(GlobalVariables.g_sTotalPointsScored, totalPointsScored + PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored));
		lc_TotalScoreDisplay.GetComponent<GUIText>().text = totalPointsScored.ToString();
	}

	private void Start()
	{
		f_delay = 2f;
		Invoke("lfaddisplay", 2f);
	}

	private void lfaddisplay()
	{
		AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelFail, 1f, 1);
	}

	private void Update()
	{
		if (GameplayManager.Instance && GameplayManager.Instance.mGameState == eGAME_STATE.GameOverState && Input.GetKeyDown(KeyCode.Escape))
		{
		}
	}

	private void OnEnable()
	{
		AniamteButtons();
	}

	/// <summary>
	/// Delays: background 0.1 s, title and strip 0.35 s, score strip 0.6 s, the three score texts
	/// 0.85, 1.1 and 1.35 s, lc_WatchVideo500 and mg_FB 1.7 s, and the last three buttons 2.05 s,
	/// when disableTouch clears the flag.
	/// </summary>
	private void AniamteButtons()
	{
		f_delay = 0.1f;
		iTween.FadeTo(mg_BG, iTween.Hash("a", 1, "time", 0.3f, "delay", f_delay, "easetype", iTween.EaseType.linear));
		f_delay += 0.25f;
		iTween.MoveTo(mg_Title, iTween.Hash("position", new Vector3(0.34f, 0.745f, 2.3f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(mg_TitleStrip, iTween.Hash("position", new Vector3(0.3f, 0.68f, 2.1f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeInOutExpo));
		f_delay += 0.25f;
		iTween.FadeTo(mg_ScoreStrip, iTween.Hash("a", 1, "time", 0.3f, "delay", f_delay, "easetype", iTween.EaseType.linear));
		f_delay += 0.25f;
		iTween.MoveTo(lc_ScoreDisplay, iTween.Hash("position", new Vector3(0.55f, 0.645f, 5f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeInOutExpo));
		f_delay += 0.25f;
		iTween.MoveTo(lc_TimeBonusDisplay, iTween.Hash("position", new Vector3(0.55f, 0.55f, 5f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeInOutExpo));
		f_delay += 0.25f;
		iTween.MoveTo(lc_TotalScoreDisplay, iTween.Hash("position", new Vector3(0.55f, 0.46f, 5f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeInOutExpo));
		f_delay += 0.35f;
		iTween.MoveTo(lc_WatchVideo500, iTween.Hash("position", new Vector3(0.14f, 0.24f, 5f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(mg_FB, iTween.Hash("position", new Vector3(0.7f, 0.24f, 5f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeInOutExpo));
		f_delay += 0.35f;
		iTween.MoveTo(mg_Home, iTween.Hash("position", new Vector3(0.34f, 0.23f, 5f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(mg_Retry, iTween.Hash("position", new Vector3(0.45f, 0.225f, 5f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(mg_MG, iTween.Hash("position", new Vector3(0.58f, 0.23f, 5f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeInOutExpo));
		GlobalVariables.g_bIsAnimationAvaliable = true;
		Invoke("disableTouch", f_delay);
	}

	private void levelFailAds()
	{
		Debug.Log("101: HIIIIII");
	}

	private void disableTouch()
	{
		GlobalVariables.g_bIsAnimationAvaliable = false;
	}
}

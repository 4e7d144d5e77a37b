/*
 * Runs the theme selection screen: on enable it slides its parts in, shows the saved point total
 * and may show the unlock-all offer. After the entry tweens it raises the saved enabled-theme
 * count by point thresholds. ExitAnimation reverses the tweens, then hands control back to the
 * menu and deactivates the object. GlobalVariables.g_bIsAnimationAvaliable is set while tweens
 * run.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThemeSelectionHandler : MonoBehaviour
{
	private static ThemeSelectionHandler _instance;

	[SerializeField]
	private GameObject mg_TitleStrip;

	[SerializeField]
	private GameObject mg_ThemesParent;

	[SerializeField]
	private GameObject mg_JungleThemeBtn;

	[SerializeField]
	private GameObject mg_VillageThemeBtn;

	[SerializeField]
	private GameObject mg_CityThemeBtn;

	[SerializeField]
	private GameObject mg_ThemeBackBtn;

	[SerializeField]
	private GameObject mg_BG;

	[SerializeField]
	private GameObject mg_Title;

	[SerializeField]
	private GameObject mg_AvaliablePoints;

	[SerializeField]
	private GameObject mg_CityIndicator;

	[SerializeField]
	private GameObject mg_CityIndicator2;

	public GameObject storeBtn;

	public GameObject AllThemesUnlock;

	public GameObject mg_UnlockAll_Themes;

	private int tSelectionIndex;

	/// <summary>
	/// Point totals at which disableTouch raises the saved enabled-theme count to 2 and to 3.
	/// </summary>
	private float unlockLimit = 10000f;

	private float unlockLimit2 = 20000f;

	private float delay = 1f;

	/// <summary>
	/// Finds the instance in the scene on first use and caches it.
	/// </summary>
	public static ThemeSelectionHandler Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (ThemeSelectionHandler)FindObjectOfType(typeof(ThemeSelectionHandler));
			}
			return _instance;
		}
	}

	private void OnEnable()
	{
		// The unlock-all button is hidden once the saved enabled-theme count equals the total.
		if (PlayerPrefs.GetInt(GlobalVariables.g_sEnabledTheme) == GlobalVariables.g_iTotalThemes)
		{
			mg_UnlockAll_Themes.SetActive(false);
		}
		EntryAnimation();
		mg_AvaliablePoints.GetComponent<GUIText>().text = PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored).ToString();
		// The counter is read and bumped on every opening of this screen, then saved by
		// RequestToBuyAllThemes.
		tSelectionIndex = PlayerPrefs.GetInt("tSelectionIndex");
		tSelectionIndex++;
		RequestToBuyAllThemes(tSelectionIndex);
	}

	/// <summary>
	/// Shows the unlock-all offer on every second opening: a saved count of 1 becomes 2, the offer
	/// shows and the count is reset to 0. While all themes are open this does nothing and the
	/// count is not saved.
	/// </summary>
	private void RequestToBuyAllThemes(int _tSelectionIndex)
	{
		if (PlayerPrefs.GetInt(GlobalVariables.g_sEnabledTheme) != GlobalVariables.g_iTotalThemes)
		{
			PlayerPrefs.SetInt("tSelectionIndex", _tSelectionIndex);
			if (_tSelectionIndex % 2 == 0)
			{
				AllThemesUnlock.SetActive(true);
				PlayerPrefs.SetInt("tSelectionIndex", 0);
			}
		}
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && !GoatMenuHandler.Instance.isPopUpEnable)
		{
		}
	}

	/// <summary>
	/// Staggered tweens: background fade at 0.15 s, title and strip at 0.1 s, themes at 0.4 s, back
	/// button at 0.5 s, unlock-all at 0.6 s; disableTouch runs at 0.62 s.
	/// </summary>
	private void EntryAnimation()
	{
		delay = 0.15f;
		iTween.FadeTo(mg_BG, iTween.Hash("a", 1f, "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.linear));
		delay += 0.15f;
		iTween.MoveTo(mg_Title, iTween.Hash("position", new Vector3(0.34f, 0.84f, 1f), "time", 0.35f, "delay", 0.1f, "easetype", iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(mg_TitleStrip, iTween.Hash("position", new Vector3(0.3f, 0.78f, 0f), "time", 0.35f, "delay", 0.1f, "easetype", iTween.EaseType.easeInOutExpo));
		delay += 0.1f;
		iTween.MoveTo(mg_ThemesParent, iTween.Hash("position", new Vector3(mg_ThemesParent.transform.position.x, 0f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
		delay += 0.1f;
		iTween.MoveTo(mg_ThemeBackBtn, iTween.Hash("position", new Vector3(0.03f, 0.91f, 1f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
		delay += 0.1f;
		iTween.MoveTo(mg_UnlockAll_Themes, iTween.Hash("position", new Vector3(0.74f, 0.04f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
		GlobalVariables.g_bIsAnimationAvaliable = true;
		delay += 0.02f;
		Invoke("disableTouch", delay);
	}

	private void disableTouch()
	{
		GlobalVariables.g_bIsAnimationAvaliable = false;
		// Each check re-reads the prefs, so a raise to 2 can be followed by a raise to 3 in one
		// call. Example: 25000 points with fewer themes enabled than the total skips the first two
		// checks, stores 2, then stores 3 and hides unlock-all if 2 is still below the total.
		if (PlayerPrefs.GetInt(GlobalVariables.g_sEnabledTheme) < GlobalVariables.g_iTotalThemes && PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored) < unlockLimit)
		{
			mg_CityIndicator.SetActive(true);
		}
		// Below 20000 points, while the second indicator is inactive, both indicators are shown,
		// so from 10000 to 19999 the first one still appears.
		if (PlayerPrefs.GetInt(GlobalVariables.g_sEnabledTheme) < GlobalVariables.g_iTotalThemes && PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored) < unlockLimit2 && !mg_CityIndicator2.activeSelf)
		{
			mg_CityIndicator2.SetActive(true);
			mg_CityIndicator.SetActive(true);
		}
		if (PlayerPrefs.GetInt(GlobalVariables.g_sEnabledTheme) < GlobalVariables.g_iTotalThemes && PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored) >= unlockLimit)
		{
			PlayerPrefs.SetInt(GlobalVariables.g_sEnabledTheme, 2);
		}
		if (PlayerPrefs.GetInt(GlobalVariables.g_sEnabledTheme) < GlobalVariables.g_iTotalThemes && PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored) >= unlockLimit2)
		{
			PlayerPrefs.SetInt(GlobalVariables.g_sEnabledTheme, 3);
			mg_UnlockAll_Themes.SetActive(false);
		}
	}

	/// <summary>
	/// Reverse order: back button at 0.1 s, unlock-all at 0.2 s, themes at 0.35 s, title and strip
	/// at 0.55 s, and the background fade at 0.65 s, whose completion calls OnExitAnimationComplete
	/// on this object.
	/// </summary>
	public void ExitAnimation()
	{
		delay = 0f;
		mg_CityIndicator.SetActive(false);
		mg_CityIndicator2.SetActive(false);
		GlobalVariables.g_bIsAnimationAvaliable = true;
		delay += 0.1f;
		iTween.MoveTo(mg_ThemeBackBtn, iTween.Hash("position", new Vector3(0.02f, 1.1f, 1f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
		delay += 0.1f;
		iTween.MoveTo(mg_UnlockAll_Themes, iTween.Hash("position", new Vector3(0.74f, -0.5f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
		delay += 0.15f;
		iTween.MoveTo(mg_ThemesParent, iTween.Hash("position", new Vector3(mg_ThemesParent.transform.position.x, -1f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
		delay += 0.2f;
		iTween.MoveTo(mg_Title, iTween.Hash("position", new Vector3(0.335f, 1.25f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(mg_TitleStrip, iTween.Hash("position", new Vector3(0.3f, 2f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
		delay += 0.1f;
		iTween.FadeTo(mg_BG, iTween.Hash("a", 0f, "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.linear, "oncomplete", "OnExitAnimationComplete", "oncompletetarget", gameObject));
	}

	public void OnExitAnimationComplete()
	{
		GoatMenuHandler.Instance.moveToMenuPage();
		// The next activation runs OnEnable again, replaying the entry animation and the offer
		// counter.
		gameObject.SetActive(false);
	}
}

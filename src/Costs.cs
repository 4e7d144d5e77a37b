/*
 * Each time this is enabled, fills four price labels from PlayerPrefs strings keyed by
 * AdsManager's first four product ids, in the order no ads, all levels, all horses, both; unset
 * keys show BUY.
 */
using UnityEngine;
using UnityEngine.UI;

public class Costs : MonoBehaviour 
{
	[SerializeField]
	public Text NoAds;
	[SerializeField]
	public Text UnlockAllHorses;
	[SerializeField]
	public Text UnlockAllLevels;
	[SerializeField]
	public Text LevelsNHorses;
	void OnEnable()
	{
		NoAds.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[0].id,"BUY");
		UnlockAllLevels.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[1].id,"BUY");
		UnlockAllHorses.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[2].id,"BUY");
		LevelsNHorses.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[3].id,"BUY");

	}
}

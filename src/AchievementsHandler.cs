using UnityEngine;

/// <summary>
/// Present in a time-trial scene, it lets GameplayManager check and unlock achievements, and it
/// saves their targets (mTargets[0] for achievement 1), which that check reads.
/// </summary>
public class AchievementsHandler : MonoBehaviour
{
	public static AchievementsHandler Instance;

	public int[] mTargets;

	void Awake ()
	{
		Instance = this;
		for (int i = 0; i < mTargets.Length; i++)
			PlayerPrefs.SetInt (GlobalVariables.g_sAchievementTarget + "" + (i + 1), mTargets [i]);
	}
}

using UnityEngine;

/// <summary>
/// Present in a time-trial scene, it lets GameplayManager check and unlock achievements.
/// </summary>
public class AchievementsHandler : MonoBehaviour
{
	public static AchievementsHandler Instance;

	void Awake ()
	{
		Instance = this;
	}
}

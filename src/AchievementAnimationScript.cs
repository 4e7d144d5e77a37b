using UnityEngine;

/// <summary>
/// On the achievement-unlocked GUITexture: shows the texture of the unlocked achievement for a
/// few seconds, with the achievement sound.
/// </summary>
public class AchievementAnimationScript : MonoBehaviour
{
	public static AchievementAnimationScript Instance;

	// One per achievement, achievement 1 first.
	public Texture[] mAchievementTextures;
	public float mShowTime = 3f;

	void Awake ()
	{
		Instance = this;
	}

	public void StartAnimationForAchievements (int achievement)
	{
		gameObject.SetActive (true);
		GetComponent<GUITexture> ().texture = mAchievementTextures [achievement - 1];
		SoundHandler.Instance.PlayAchievementSound (true);
		CancelInvoke ("HideAchievement");
		Invoke ("HideAchievement", mShowTime);
	}

	void HideAchievement ()
	{
		gameObject.SetActive (false);
	}
}

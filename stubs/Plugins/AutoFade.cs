// Stand-in for the AutoFade plugin: LoadLevel fades out, loads the level, fades in (nothing is drawn); calls during a fade are ignored.
using System.Collections;
using UnityEngine;

public class AutoFade : MonoBehaviour
{
	static AutoFade fading;

	public static void LoadLevel (string levelName, float fadeOutTime, float fadeInTime, Color color)
	{
		if (fading)
			return;
		GameObject go = new GameObject ("AutoFade");
		DontDestroyOnLoad (go);
		fading = go.AddComponent<AutoFade> ();
		fading.StartCoroutine (fading.Fade (levelName, fadeOutTime, fadeInTime));
	}

	IEnumerator Fade (string levelName, float fadeOutTime, float fadeInTime)
	{
		yield return new WaitForSeconds (fadeOutTime);
		Application.LoadLevel (levelName);
		yield return new WaitForSeconds (fadeInTime);
		Destroy (gameObject);
	}
}

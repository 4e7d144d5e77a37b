/*
 * Plays the settings page's staggered entry whenever the object is enabled, and its reverse on
 * ExitAniamtion, all through iTween. Entry fades in the background and mg_MTS and slides the
 * title, three bottom buttons and the back button into place. It holds
 * GlobalVariables.g_bIsAnimationAvaliable true until the final step starts. Exit sends the items
 * off screen in roughly reverse order, and its last tween's completion calls
 * GoatMenuHandler.moveToMenuPage and deactivates the page.
 */
using UnityEngine;
using Prime31;

public class SettingsPageHandler : MonoBehaviour 
{
    [SerializeField]
	private GameObject mg_BG;

	[SerializeField]
	private GameObject mg_TitleStrip;

	[SerializeField]
	private GameObject mg_Title;

    [SerializeField]
    private GameObject mg_BackButton;

    [SerializeField]
    private GameObject mg_MoreGames;

    [SerializeField]
    private GameObject mg_HomeBTN;


    [SerializeField]
    private GameObject mg_SoundButton;

    [SerializeField]
    private GameObject mg_MTS;



	float delay;


    void OnEnable()
    {
        EntryAniamtion();
    }


    // Update is called once per frame
    void Update()
    {
       
    }


	/// <summary>
	/// Timeline: background at 0.05s, title pair at 0.15s, mg_MTS at 0.3s, the three bottom buttons
	/// at 0.45s and the back button at 0.55s, which is also when disableTouch clears the flag.
	/// </summary>
	void EntryAniamtion ()
	{
		delay = 0.05f;

		iTween.FadeTo(mg_BG, iTween.Hash("a",1,"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeInOutExpo));

		delay += 0.1f;

		iTween.MoveTo(mg_TitleStrip, iTween.Hash("position",new Vector3(0.31f,0.77f,1),"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(mg_Title, iTween.Hash("position",new Vector3(0.39f,0.83f,1),"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeInOutExpo));

		delay += 0.15f;
	
		iTween.FadeTo(mg_MTS, iTween.Hash("a",1,"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeInOutExpo));

		delay += 0.15f;

		iTween.MoveTo(mg_HomeBTN, iTween.Hash("position",new Vector3(0.35f,0.18f,2),"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(mg_MoreGames, iTween.Hash("position",new Vector3(0.46f,0.18f,2),"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(mg_SoundButton, iTween.Hash("position",new Vector3(0.57f,0.18f,2),"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeInOutExpo));

		delay += 0.1f;

		iTween.MoveTo(mg_BackButton, iTween.Hash("position",new Vector3(0.8f,0.79f,1),"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeInOutExpo));

		GlobalVariables.g_bIsAnimationAvaliable = true;	
		Invoke("disableTouch",delay);
	}

	void disableTouch ()
	{
		GlobalVariables.g_bIsAnimationAvaliable = false;
	}

	/// <summary>
	/// Bottom buttons leave at 0.01s to y -2, the back button at 0.11s to y 2, mg_MTS fades at
	/// 0.21s, the titles rise at 0.31s and the background fade starts at 0.41s. Only that last
	/// tween carries the callback, which fires about 0.76s after the call. The x and z values match
	/// the entry targets, so re-entry slides along the same lines.
	/// </summary>
	public void ExitAniamtion ()
	{
		delay = 0.01f;

		iTween.MoveTo(mg_HomeBTN, iTween.Hash("position",new Vector3(0.35f,-2,2),"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(mg_MoreGames, iTween.Hash("position",new Vector3(0.46f,-2,2),"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(mg_SoundButton, iTween.Hash("position",new Vector3(0.57f,-2,2),"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeInOutExpo));

		delay += 0.1f;

		iTween.MoveTo(mg_BackButton, iTween.Hash("position",new Vector3(0.8f,2,1),"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeInOutExpo));

		delay += 0.1f;
	
		iTween.FadeTo(mg_MTS, iTween.Hash("a",0,"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeInOutExpo));

		delay += 0.1f;
		iTween.MoveTo(mg_TitleStrip, iTween.Hash("position",new Vector3(0.31f,1.5f,1),"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(mg_Title, iTween.Hash("position",new Vector3(0.39f,1.5f,1),"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeInOutExpo));

		delay += 0.1f;

		iTween.FadeTo(mg_BG, iTween.Hash("a",0,"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeInOutExpo,"oncomplete","OnExitAniamtionComplete","oncompletetarget",gameObject));
	 }


	/// <summary>
	/// Deactivation waits for this callback because the background fade ends last, so every exit
	/// tween has finished first.
	/// </summary>
	public void OnExitAniamtionComplete ()
	{
		GoatMenuHandler.Instance.moveToMenuPage();
		gameObject.SetActive(false);
	}

}

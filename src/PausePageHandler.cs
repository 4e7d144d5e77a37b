/*
 * Animates an in-game pause overlay with iTween. Enabling the object plays a staggered entry that
 * fades the background and close button up and slides the title and four buttons into place,
 * holding GlobalVariables.g_bIsAnimationAvaliable true until the last step starts.
 * AnimateButtonAndDisable is the exit: it snaps the elements back off screen and fades the
 * background out. That fade's callback sets PlayState and deactivates the object, so the next
 * enable replays the entry from those off-screen spots.
 */
using UnityEngine;
using Prime31;

public class PausePageHandler : MonoBehaviour 
{

	[SerializeField]
	private GameObject mg_BG;

	[SerializeField]
	private GameObject mg_Title;

	[SerializeField]
	private GameObject mg_TitleStrip;

	[SerializeField]
	private GameObject mg_TitleGamePaused;

	[SerializeField]
	private GameObject mg_Retry;

	[SerializeField]
	private GameObject mg_Home;

	[SerializeField]
	private GameObject mg_Sound;

	[SerializeField]
	private GameObject mg_MG;

	[SerializeField]
	private GameObject mg_Close;

	private float f_delay;

	/// <summary>
	/// Hides the background and close button almost instantly so the entry fades them up from zero;
	/// f_delay is still 0 here.
	/// </summary>
	void Awake () 
	{
		iTween.FadeTo(mg_BG, iTween.Hash("a",0,"time",0.01f,"delay",f_delay,"easetype",iTween.EaseType.linear));
		iTween.FadeTo(mg_Close, iTween.Hash("a",0,"time",0.01f,"delay",f_delay,"easetype",iTween.EaseType.linear));
	}

	void Start()
	{
		f_delay = 2f;
	}

    void OnEnable()
    {
        AniamteButtons();
    }


    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && GameplayManager.Instance)
        {
        }
    }


	/// <summary>
	/// Stagger: background at 0.1s, title and strip at 0.2s, caption at 0.3s, the four buttons
	/// together at 0.45s and close at 0.55s. disableTouch runs at 0.55s while the close fade
	/// continues to 0.9s.
	/// </summary>
	void AniamteButtons ()
	{
		f_delay = 0.1f;
		 
		iTween.FadeTo(mg_BG, iTween.Hash("a",1,"time",0.5f,"delay",f_delay,"easetype",iTween.EaseType.linear));

		f_delay += 0.1f;

		iTween.MoveTo(mg_Title, iTween.Hash("position",new Vector3(0.42f,0.73f,4f),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(mg_TitleStrip, iTween.Hash("position",new Vector3(0.3f,0.67f,3f),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));

		f_delay += 0.1f;
	
		iTween.MoveTo(mg_TitleGamePaused, iTween.Hash("position",new Vector3(0.365f,0.52f,4f),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));

		f_delay += 0.15f;
	
		iTween.MoveTo(mg_Home, iTween.Hash("position",new Vector3(0.2517f,0.3f,4f),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(mg_Retry, iTween.Hash("position",new Vector3(0.53f,0.3f,4f),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(mg_Sound, iTween.Hash("position",new Vector3(0.39f,0.3f,4f),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(mg_MG, iTween.Hash("position",new Vector3(0.67f,0.3f,4f),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInOutExpo));

		f_delay += 0.1f;

		iTween.FadeTo(mg_Close, iTween.Hash("a",1f,"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.linear));

		GlobalVariables.g_bIsAnimationAvaliable = true;	
		Invoke("disableTouch",f_delay);
    }


	void disableTouch ()
	{
		GlobalVariables.g_bIsAnimationAvaliable = false;
	}

    public void AnimateButtonAndDisable()
    {
		GlobalVariables.g_bIsAnimationAvaliable = true;	

		f_delay =  0f;

		// These are instant jumps, not tweens, so the next entry starts from below or above the
		// screen; the caption uses world position and the rest use local position.
		mg_MG.transform.localPosition = new Vector3(0.67f,-2f,4f);
		mg_Sound.transform.localPosition = new Vector3(0.39f,-2f,4f);
		mg_Home.transform.localPosition = new Vector3(0.2517f,-2f,4f);
		mg_Retry.transform.localPosition = new Vector3(0.53f,-2f,4f);
		mg_Title.transform.localPosition = new Vector3(0.42f,2f,2.2f);
		mg_TitleStrip.transform.localPosition = new Vector3(0.3f,2f,2.1f);

		iTween.FadeTo(mg_Close, iTween.Hash("a",0,"time",0.01f,"delay",f_delay,"easetype",iTween.EaseType.linear));

      	iTween.FadeTo(mg_BG, iTween.Hash("a",0f,"time",0.01f,"delay",f_delay,"easetype",iTween.EaseType.linear,"oncomplete","AnimationCompleteCallBack","oncompletetarget",gameObject));


		mg_TitleGamePaused.transform.position = new Vector3(0.365f,2f,4f);

    }	

	/// <summary>
	/// Called as the background fade's oncomplete on this gameObject, so deactivation waits until
	/// that fade has ended.
	/// </summary>
	public void AnimationCompleteCallBack ()
	{
		GameplayManager.Instance.mGameState = eGAME_STATE.PlayState;

		GlobalVariables.g_bIsAnimationAvaliable = false;	

		gameObject.SetActive(false);
	}
}

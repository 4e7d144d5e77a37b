/*
 * Animates a gift page in and out with staggered fade and move tweens. Each enable fades in the
 * background, then slides the title, four link buttons and back button into place. The global
 * animation flag stays set until the last of these starts. ExitAniamtion slides the items off in
 * reverse order and fades the background. When that fade finishes, it tells GoatMenuHandler to
 * move to the menu page and deactivates this object.
 */
using UnityEngine;

public class GiftPageHandler : MonoBehaviour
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
    private GameObject mg_instagram;
    [SerializeField]
    private GameObject mg_Youtube;
    [SerializeField]
    private GameObject mg_Download;
    [SerializeField]
    private GameObject mg_FacebookLike;
    /// <summary>
    /// Shared start offset for both sequences; each sequence resets it first, so they do not add
    /// onto each other.
    /// </summary>
    float delay;
    void OnEnable()
    {
        EntryAniamtion();
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
        }
    }
    void EntryAniamtion()
    {
        // Entry offsets in seconds: BG 0.05, title and strip 0.15, Facebook like 0.3, YouTube 0.5,
        // Instagram 0.7, download 0.9, back button 1.1.
        delay = 0.05f;
        iTween.FadeTo(mg_BG, iTween.Hash("a", 1, "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
        delay += 0.1f;
        iTween.MoveTo(mg_TitleStrip, iTween.Hash("position", new Vector3(0.31f, 0.77f, 1.0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
        iTween.MoveTo(mg_Title, iTween.Hash("position", new Vector3(0.37f, 0.83f, 3f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
        delay += 0.15f;
        iTween.MoveTo(mg_FacebookLike, iTween.Hash("position", new Vector3(0.28f, 0.6f, 2f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
        delay += 0.2f;
        iTween.MoveTo(mg_Youtube, iTween.Hash("position", new Vector3(0.28f, 0.46f, 2f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
        delay += 0.2f;
        iTween.MoveTo(mg_instagram, iTween.Hash("position", new Vector3(0.28f, 0.32f, 2f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
        delay += 0.2f;
        iTween.MoveTo(mg_Download, iTween.Hash("position", new Vector3(0.28f, 0.18f, 2f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
        delay += 0.2f;
        iTween.MoveTo(mg_BackButton, iTween.Hash("position", new Vector3(0.8f, 0.79f, 1f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
        GlobalVariables.g_bIsAnimationAvaliable = true;
        // Cleared at 1.1s, when the back button starts moving, which is 0.35s before it lands.
        Invoke("disableTouch", delay);
    }
    void disableTouch()
    {
		 GlobalVariables.g_bIsAnimationAvaliable = false;
	}
	public void ExitAniamtion()
	{
		print ("Exit animation");
        // Exit offsets in seconds: download 0.1, Instagram 0.3, YouTube 0.5, Facebook like 0.7,
        // title and strip 1.1, BG fade 1.2. The whole exit finishes at 1.55s.
        delay = 0.1f;
        // A y of -2 sends the buttons off below the page. The title pieces go off above at y 1.5.
        iTween.MoveTo(mg_Download, iTween.Hash("position", new Vector3(0.28f, -2f, 2f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
        delay += 0.2f;
        iTween.MoveTo(mg_instagram, iTween.Hash("position", new Vector3(0.28f, -2f, 2f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
        delay += 0.2f;
        iTween.MoveTo(mg_Youtube, iTween.Hash("position", new Vector3(0.28f, -2f, 2f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
        delay += 0.2f;
        iTween.MoveTo(mg_FacebookLike, iTween.Hash("position", new Vector3(0.28f, -2f, 2f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
        delay += 0.4f;
        iTween.MoveTo(mg_TitleStrip, iTween.Hash("position", new Vector3(0.31f, 1.5f, 1f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
        iTween.MoveTo(mg_Title, iTween.Hash("position", new Vector3(0.39f, 1.5f, 3f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
        delay += 0.1f;
        // iTween calls OnExitAniamtionComplete by name on the given target, so the name must match
        // that method exactly.
        iTween.FadeTo(mg_BG, iTween.Hash("a", 0, "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo,"oncomplete", "OnExitAniamtionComplete", "oncompletetarget", this.gameObject));
	}
	public void OnExitAniamtionComplete()
	{
		GoatMenuHandler.Instance.moveToMenuPage ();
		// Deactivating here means the next SetActive(true) fires OnEnable, which replays the entry
		// animation.
		this.gameObject.SetActive (false);
	}
}

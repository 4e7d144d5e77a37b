/*
 * Plays a staggered entrance animation for the game-over panel each time it is enabled, and
 * schedules an ad-status call once it starts. Each piece fades or slides into place at its own
 * start offset, built up in the shared field f_delay. A global flag stays set from the start of
 * the sequence until the last group of tweens begins.
 */
using UnityEngine;

public class Endless_TimeUpHandler : MonoBehaviour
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
    private GameObject mg_Distance;
    [SerializeField]
    private GameObject mg_BestDistance;
    [SerializeField]
    private GameObject mg_CoinsCollected;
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
    float f_delay;
    // Use this for initialization
    void Awake()
    {
    }
    void Start()
    {
        
        f_delay = 2.0f;
        // Invoke finds the method by its name string, so renaming lfaddisplay stops the call
        // without a compile error. With the extra 1.0f inside lfaddisplay, the level-fail status
        // is applied about 3 seconds after Start.
        Invoke("lfaddisplay", 2.0f);
    }
    void lfaddisplay()
    {

        AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelFail,1.0f);
    }
    // Update is called once per frame
    void Update()
    {
        // The Instance check runs first, so mGameState is never read when no GameplayManager
        // exists.
        if (GameplayManager.Instance && GameplayManager.Instance.mGameState == eGAME_STATE.GameOverState)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
            }
        }
    }
    void OnEnable()
    {
        // Running from OnEnable rather than Start replays the entrance every time the panel is
        // shown again.
        AniamteButtons();
    }
    void AniamteButtons()
    {
        // Start offsets in seconds: BG 0.1, title and strip 0.35, score strip 0.6, distance 0.85,
        // coins 1.1, best distance 1.35, video and FB 1.7, home, retry and MG 2.05. Each tween
        // lasts 0.3 or 0.35s, so the last ones end at 2.4s.
        f_delay = 0.1f;
        // Alpha 1 fades the background to full opacity, which assumes it starts transparent.
        iTween.FadeTo(mg_BG, iTween.Hash("a", 1, "time", 0.3f, "delay", f_delay, "easetype", iTween.EaseType.linear));
        f_delay += 0.25f;
        iTween.MoveTo(mg_Title, iTween.Hash("position", new Vector3(0.34f, 0.745f, 2.3f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeInOutExpo));
        iTween.MoveTo(mg_TitleStrip, iTween.Hash("position", new Vector3(0.3f, 0.68f, 2.1f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeInOutExpo));
        f_delay += 0.25f;
        iTween.FadeTo(mg_ScoreStrip, iTween.Hash("a", 1, "time", 0.3f, "delay", f_delay, "easetype", iTween.EaseType.linear));
        f_delay += 0.25f;
        iTween.MoveTo(mg_Distance, iTween.Hash("position", new Vector3(0.55f, 0.625f, 5f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeInOutExpo));
        f_delay += 0.25f;
        // Coins arrive before best distance and sit above it (y 0.53 against 0.44), so the two are
        // not ordered by screen position.
        iTween.MoveTo(mg_CoinsCollected, iTween.Hash("position", new Vector3(0.55f, 0.53f, 5f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeInOutExpo));
        f_delay += 0.25f;
        iTween.MoveTo(mg_BestDistance, iTween.Hash("position", new Vector3(0.55f, 0.44f, 5f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeInOutExpo));
        f_delay += 0.35f;
        iTween.MoveTo(lc_WatchVideo500, iTween.Hash("position", new Vector3(0.14f, 0.24f, 5f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeInOutExpo));
        iTween.MoveTo(mg_FB, iTween.Hash("position", new Vector3(0.7f, 0.24f, 5f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeInOutExpo));
        f_delay += 0.35f;
        iTween.MoveTo(mg_Home, iTween.Hash("position", new Vector3(0.34f, 0.23f, 5f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeInOutExpo));
        iTween.MoveTo(mg_Retry, iTween.Hash("position", new Vector3(0.45f, 0.225f, 5f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeInOutExpo));
        iTween.MoveTo(mg_MG, iTween.Hash("position", new Vector3(0.58f, 0.23f, 5f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeInOutExpo));

        // Set before any tween starts. disableTouch clears it once f_delay has passed, which is
        // 2.05s, when the last group starts rather than when it lands.
        GlobalVariables.g_bIsAnimationAvaliable = true;
        Invoke("disableTouch", f_delay);
    }

    void levelFailAds()
    {
        
        Debug.Log("101: HIIIIII");
    }
    void invokeChangePos()
    {
    }
    void disableTouch()
    {
        GlobalVariables.g_bIsAnimationAvaliable = false;
    }
}

/*
 * Drives the store page's entry and exit animations with iTween and exposes whether the page is
 * active. Enabling the object sets isStorePageEnable, shows Prices, and staggers the title, popup,
 * four purchase tiles and the bottom and back buttons into place. Disabling the object hides
 * Prices. ExitAnimation clears isStorePageEnable at once and moves everything off in reverse. The
 * title's completion callback returns to GoatMenuHandler's previous page and deactivates this
 * object, which in turn hides Prices.
 */
using UnityEngine;

public class StorePageHandler : MonoBehaviour
{
    [SerializeField]
    private GameObject mg_Title;

    [SerializeField]
    private GameObject mg_TitleBackStrip;

    [SerializeField]
    private GameObject mg_NoAds;

    [SerializeField]
    private GameObject mg_BuyAllGoats;

    [SerializeField]
    private GameObject mg_BuyAllThemes;

    [SerializeField]
    private GameObject mg_BuyAll;



    [SerializeField]
    private GameObject mg_HomeBtn;

    [SerializeField]
    private GameObject mg_MoreGamesBtn;

    [SerializeField]
    private GameObject mg_StorePopup;

    [SerializeField]
    private GameObject mg_BackBTN;

    

    /// <summary>
    /// StoreController.Update reads this to ignore taps. It is true from the start of the entry
    /// until ExitAnimation begins.
    /// </summary>
    [HideInInspector]
    public bool isStorePageEnable;

    float delay = 1;
    public GameObject Prices;
    #region Singleton
    private static StorePageHandler _instance;
    /// <summary>
    /// FindObjectOfType finds only an active page, but once found the reference stays cached even
    /// after the page is deactivated.
    /// </summary>
    public static StorePageHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<StorePageHandler>();

            }

            return _instance;
        }
    }
    #endregion
    void OnEnable()
    {
        EntryAnimation();
        Prices.SetActive(true);
    }

    void OnDisable()
    {
        Prices.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
        }

    }

    /// <summary>
    /// Timeline: title and strip at 0s, popup fade at 0.1s, and the four tiles one by one at 0.2,
    /// 0.3, 0.4 and 0.5s with an overshooting easeOutBack. The home, more-games and back buttons
    /// follow at 0.7s, and disableTouch clears the flag at 0.8s.
    /// </summary>
    private void EntryAnimation()
    {
        isStorePageEnable = true;

        delay = 0;

        iTween.MoveTo(mg_TitleBackStrip, iTween.Hash("position", new Vector3(0.3f, 0.8f, 0), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
        iTween.MoveTo(mg_Title, iTween.Hash("position", new Vector3(0.425f, 0.862f, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));

        delay += 0.1f;

        iTween.FadeTo(mg_StorePopup, iTween.Hash("a", 1, "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.linear));

        delay += 0.1f;

        // The tiles keep their current x and only y and z change, so their horizontal layout comes
        // from the scene.
        iTween.MoveTo(mg_NoAds, iTween.Hash("position", new Vector3(mg_NoAds.transform.position.x, 0.3f, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));

        delay += 0.1f;

        iTween.MoveTo(mg_BuyAllGoats, iTween.Hash("position", new Vector3(mg_BuyAllGoats.transform.position.x, 0.3f, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));

        delay += 0.1f;

        iTween.MoveTo(mg_BuyAllThemes, iTween.Hash("position", new Vector3(mg_BuyAllThemes.transform.position.x, 0.3f, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));

        delay += 0.1f;

        iTween.MoveTo(mg_BuyAll, iTween.Hash("position", new Vector3(mg_BuyAll.transform.position.x, 0.3f, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));

        delay += 0.2f;

        iTween.MoveTo(mg_HomeBtn, iTween.Hash("position", new Vector3(0.38f, 0.141f, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
        iTween.MoveTo(mg_MoreGamesBtn, iTween.Hash("position", new Vector3(0.54f, 0.141f, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
        iTween.MoveTo(mg_BackBTN, iTween.Hash("position", new Vector3(0.03f, 0.91f, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));

        delay += 0.1f;

        GlobalVariables.g_bIsAnimationAvaliable = true;
        Invoke("disableTouch", delay);
    }

    void disableTouch()
    {
        GlobalVariables.g_bIsAnimationAvaliable = false;
    }

    /// <summary>
    /// Reverse order: bottom buttons at 0s to y -2, tiles from 0.1 to 0.4s to y -0.5, popup fade at
    /// 0.5s, then title and strip at 0.6s. The title's tween ends about 0.95s after the call and
    /// fires the callback.
    /// </summary>
    public void ExitAnimation()
    {
        isStorePageEnable = false;

        delay = 0;

        iTween.MoveTo(mg_MoreGamesBtn, iTween.Hash("position", new Vector3(0.54f, -2, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));
        iTween.MoveTo(mg_HomeBtn, iTween.Hash("position", new Vector3(0.38f, -2, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));

        delay += 0.1f;

        iTween.MoveTo(mg_BuyAll, iTween.Hash("position", new Vector3(mg_BuyAll.transform.position.x, -0.5f, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));

        delay += 0.1f;

        iTween.MoveTo(mg_BuyAllThemes, iTween.Hash("position", new Vector3(mg_BuyAllThemes.transform.position.x, -0.5f, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));

        delay += 0.1f;

        iTween.MoveTo(mg_BuyAllGoats, iTween.Hash("position", new Vector3(mg_BuyAllGoats.transform.position.x, -0.5f, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));

        delay += 0.1f;

        iTween.MoveTo(mg_NoAds, iTween.Hash("position", new Vector3(mg_NoAds.transform.position.x, -0.5f, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInOutExpo));

        delay += 0.1f;

        iTween.FadeTo(mg_StorePopup, iTween.Hash("a", 0, "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.linear));

        delay += 0.1f;

        iTween.MoveTo(mg_TitleBackStrip, iTween.Hash("position", new Vector3(0.3f, 2f, 0), "time", 0.35f, "delay", delay,"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(mg_Title, iTween.Hash("position",new Vector3(0.425f,1.5f,1),"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeInOutExpo,"oncomplete","OnExitAnimationComplete","oncompletetarget",gameObject));
 	}

    /// <summary>
    /// Deactivating triggers OnDisable, which hides Prices.
    /// </summary>
    public void OnExitAnimationComplete()
    {
        GoatMenuHandler.Instance.moveToPreviousPage();

        gameObject.SetActive(false);
    }
}

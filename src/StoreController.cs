/*
 * Handles taps on four store purchase buttons drawn as GUITextures and hides the buttons for
 * content already unlocked. Update turns a mouse press and release into a tap when the pointer
 * moved less than 5 pixels. It does so only while StorePageHandler reports its page enabled, or
 * when no StorePageHandler exists. A tap is hit-tested against each button's screen rect, plays a
 * scaling animation and asks Purchaser for a product index. Start runs checkLocks once against
 * PlayerPrefs counts.
 */
using System;
using UnityEngine;

public class StoreController : MonoBehaviour
{
    #region Singleton
    private static StoreController _instance;
    /// <summary>
    /// Looks the controller up with FindObjectOfType on first access and caches it; the result
    /// stays null if none is in the scene.
    /// </summary>
    public static StoreController Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<StoreController>();

            }

            return _instance;

        }
    }

    #endregion

    public GUITexture Btn_Buy_NoAds;
    public GUITexture Btn_Buy_UnLckAllGoats;
    public GUITexture Btn_Buy_UnLckAllThemes;
    public GUITexture Btn_Buy_UnLckGoats_Themes;

    /// <summary>
    /// Static, so it keeps its value across instances; checkLocks sets it once the enabled-goat
    /// count reaches g_iTotalGoatCharacters.
    /// </summary>
    public static bool storeBuyBtnPress = false;

    private Vector3 firstTouch;
    private Vector3 secTouch;
    private float diffTouch;
    private bool isDirectTouch;

    // Use this for initialization
    void Start()
    {
        string publicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";   
        string[] products = {"com.example.crazygoat3d.noads", "com.example.crazygoat3d.unlockallgoats", "com.example.crazygoat3d.unlockallgoatsandthemes"};

		checkLocks();
    }

    // Update is called once per frame
    void Update()
    {
        if (StorePageHandler.Instance && !StorePageHandler.Instance.isStorePageEnable)
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            firstTouch = Input.mousePosition;
        }

        // Example: a press at (100,200) and a release at (103,204) give distance 5, which is not
        // under 5, so no tap. A release at (102,203) gives about 3.6 and counts as a tap.
        if (Input.GetMouseButtonUp(0))
        {
            secTouch = Input.mousePosition;
            diffTouch = Vector3.Distance(secTouch, firstTouch);
            if (diffTouch < 5f)
            {
                isDirectTouch = true;
            }
            else
            {
                isDirectTouch = false;
            }
        }

        // Uses the isDirectTouch just computed in this frame's release branch, so a drag has
        // already set it false before this check.
        if (Input.GetMouseButtonUp(0) && isDirectTouch)
        {
            MovementControl(Input.mousePosition);
        }
    }

 /// <summary>
 ///  Scaling animation on button click
 /// </summary> 
    private void OnButtonClick(GameObject btnClick)
    {
        if (!btnClick.GetComponent<ButtonScalingAnimation>())
        {
            btnClick.AddComponent<ButtonScalingAnimation>();
        }
        btnClick.GetComponent<ButtonScalingAnimation>().OnButtonClick();
    }


    /// <summary>
    ///  Inputs
    /// </summary> 

    private void MovementControl(Vector2 position)
    {
        // The checks are independent ifs, so a point inside overlapping rects triggers each
        // matching purchase. The indices passed are 0, 2, 1 and 3, which is not field order.
        if (Btn_Buy_NoAds.GetScreenRect().Contains(position))
        {
            OnButtonClick(Btn_Buy_NoAds.gameObject);

            Purchaser.Instance.BuyProductID(0);
            print("Btn_Buy_NoAds Is Released");
        }
        if (Btn_Buy_UnLckAllGoats.GetScreenRect().Contains(position))
        {
            OnButtonClick(Btn_Buy_UnLckAllGoats.gameObject);

            Purchaser.Instance.BuyProductID(2);
            print("Btn_Buy_UnLckAllGoats Is Released");
        }

        if (Btn_Buy_UnLckAllThemes.GetScreenRect().Contains(position))
        {
            OnButtonClick(Btn_Buy_UnLckAllThemes.gameObject);            
            print("Btn_Buy_UnLckAllThemes Is Released");
            Purchaser.Instance.BuyProductID(1);
        }

        if (Btn_Buy_UnLckGoats_Themes.GetScreenRect().Contains(position))
        {
            OnButtonClick(Btn_Buy_UnLckGoats_Themes.gameObject);
            OnButtonClick(Btn_Buy_UnLckAllGoats.gameObject);

            Purchaser.Instance.BuyProductID(3);
            print("Btn_Buy_UnLckGoats_Themes Is Released");
        }
    }


    void queryInventoryFailedEvent(string error)
    {
        
    }

    /// <summary>
	/// check the locks and setactive false of the purchased goat and themes
	/// </summary>

	void checkLocks()
	{
        // PlayerPrefs.GetInt yields 0 for a missing key, so with no saved counts these checks fail
        // for any positive total. When both counts are at or above their totals, the keys are
        // rewritten to 5 and 3 and the combined button is hidden as well.
        if (PlayerPrefs.GetInt(GlobalVariables.g_sEnabledGoat) >= GlobalVariables.g_iTotalGoatCharacters)
        {
            Btn_Buy_UnLckAllGoats.gameObject.SetActive(false);

            storeBuyBtnPress = true;
        }

        if (PlayerPrefs.GetInt(GlobalVariables.g_sEnabledTheme) >= GlobalVariables.g_iTotalThemes)
        {
            Btn_Buy_UnLckAllThemes.gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt(GlobalVariables.g_sEnabledTheme) >= GlobalVariables.g_iTotalThemes
            && PlayerPrefs.GetInt(GlobalVariables.g_sEnabledGoat) >= GlobalVariables.g_iTotalGoatCharacters)
        {
            PlayerPrefs.SetInt(GlobalVariables.g_sEnabledGoat, 5);

            PlayerPrefs.SetInt(GlobalVariables.g_sEnabledTheme, 3);

            Btn_Buy_UnLckAllGoats.gameObject.SetActive(false);
            Btn_Buy_UnLckGoats_Themes.gameObject.SetActive(false);

            storeBuyBtnPress = true;
        }
	}
}

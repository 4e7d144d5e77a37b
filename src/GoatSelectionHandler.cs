/*
 * Runs the goat selection menu. It animates the menu in and out, shows the player's saved points,
 * and sells goats 2 to 5 for points. PlayerPrefs hold the shared state: the points total, the
 * highest enabled goat and a visit counter. EnableStoreBuyButton is public and is also called
 * after each purchase; it sets btnIndex and the price label, so the next click on the buy button
 * either spends points on that goat or sends the player to the store page. Control passes to theme
 * selection only when ExitAnimation's last tween completes.
 */
using UnityEngine;

public class GoatSelectionHandler : MonoBehaviour {
	
	/// <summary>
	/// Cached by Instance; stays null until the first lookup finds a scene object.
	/// </summary>
	static GoatSelectionHandler _instance;

	[SerializeField]
	GameObject mg_GoatTitleStrip;
	[SerializeField]
	GameObject mg_NextButton;
	[SerializeField]
	GameObject mg_PrevButton;
	[SerializeField]
	GameObject mg_BackButton;
	[SerializeField]
	GameObject mg_GoatName;
	[SerializeField]
	GameObject mg_GoatTitle;
	public GameObject mg_StoreBuyButton;
	[SerializeField]
	GameObject mg_BuyButton;
    public GameObject mg_UnlockAll_Goats;
	
	[SerializeField]
	GUIText mg_Text;

    [SerializeField]
    public GUIText mg_AvaliablePoints;
	/// <summary>
	/// Both animations reuse this as a running start offset, and each resets it before staggering
	/// its tweens.
	/// </summary>
	float delay=0.25f;

	public GameObject storeBtn;
	public GameObject AllGoatUnlock;

	public int totalPoints;

	/// <summary>
	/// The goat number the buy button acts on. It stays 0 until EnableStoreBuyButton runs, and
	/// buyBtnPress ignores any value outside 2 to 5.
	/// </summary>
	int btnIndex=0;
	/// <summary>
	/// Visit counter, persisted under the "gSelectionIndex" key.
	/// </summary>
	int gSelectionIndex=0;

	//Total Points Score for Goat Purchased 

	int Goat2=10000,Goat3=20000,Goat4=30000,Goat5=40000;
	
	#region Get_Instance
	/// <summary>
	/// Finds the handler once with FindObjectOfType and caches it; returns null while none is in
	/// the scene.
	/// </summary>
	public static GoatSelectionHandler Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<GoatSelectionHandler>();
			}
			return _instance;
		}
	}
	#endregion
	
	/// <summary>
	/// Runs each time the menu is shown. The store buy button starts hidden until
	/// EnableStoreBuyButton decides. When the enabled goat value equals the total goat count, both
	/// unlock-all objects are hidden.
	/// </summary>
	void OnEnable()
	{
		mg_StoreBuyButton.SetActive(false);
		totalPoints=PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored);
		mg_AvaliablePoints.text=totalPoints.ToString();
		if(PlayerPrefs.GetInt(GlobalVariables.g_sEnabledGoat)==GlobalVariables.g_iTotalGoatCharacters)
		{
			AllGoatUnlock.SetActive(false);
			mg_UnlockAll_Goats.SetActive(false);
		}
		EntryAnimation();

		// The stored count is incremented before it is passed on; for example, a stored 2 becomes
		// 3, which RequestToBuyAllGoat treats as a third visit.
		gSelectionIndex=PlayerPrefs.GetInt("gSelectionIndex");
		gSelectionIndex++;
		RequestToBuyAllGoat(gSelectionIndex);

	}

	/// <summary>
	/// Buys the goat named by btnIndex if the player has enough points. Otherwise it hands over to
	/// the store page; points and ownership stay unchanged in that case.
	/// </summary>
	void buyBtnPress()
	{
		int _count=GlobalVariables.g_iTotalGoatCharacters;

		int _enabledGoat=PlayerPrefs.GetInt(GlobalVariables.g_sEnabledGoat);

		// Nothing happens once every goat is enabled.
		if(_enabledGoat<_count)
		{

			switch(btnIndex)
			{
			case 2:
				if(totalPoints>=Goat2)
				{
					// Storing the goat number instead of adding one marks this goat and every
					// lower one as owned. For example, buying goat 3 with 25000 points leaves
					// 5000, which is shown and saved.
					PlayerPrefs.SetInt(GlobalVariables.g_sEnabledGoat,2);
					totalPoints=totalPoints-Goat2;
					mg_AvaliablePoints.text=totalPoints.ToString();
					PlayerPrefs.SetInt(GlobalVariables.g_sTotalPointsScored,totalPoints);
					// Re-evaluating now hides the buy button, because the goat is no longer above
					// the enabled value.
					EnableStoreBuyButton(2);
				}
				else
				{
					GoatMenuHandler.Instance.SetToStorePage(0.9f,eCURRENTPAGE.GoatSelection);
				}
				break;
			case 3:
				if(totalPoints>=Goat3)
				{
					PlayerPrefs.SetInt(GlobalVariables.g_sEnabledGoat,3);
					totalPoints=totalPoints-Goat3;
					mg_AvaliablePoints.text=totalPoints.ToString();
					PlayerPrefs.SetInt(GlobalVariables.g_sTotalPointsScored,totalPoints);
					EnableStoreBuyButton(3);
				}
				else
				{
					GoatMenuHandler.Instance.SetToStorePage(0.9f,eCURRENTPAGE.GoatSelection);
				}
				break;
			case 4:
				if(totalPoints>=Goat4)
				{
					PlayerPrefs.SetInt(GlobalVariables.g_sEnabledGoat,4);
					totalPoints=totalPoints-Goat4;
					mg_AvaliablePoints.text=totalPoints.ToString();
					PlayerPrefs.SetInt(GlobalVariables.g_sTotalPointsScored,totalPoints);
					EnableStoreBuyButton(4);
				}
				else
				{
					GoatMenuHandler.Instance.SetToStorePage(0.9f,eCURRENTPAGE.GoatSelection);
				}
				break;
			case 5:
				if(totalPoints>=Goat5)
				{
					PlayerPrefs.SetInt(GlobalVariables.g_sEnabledGoat,5);
					totalPoints=totalPoints-Goat5;
					mg_AvaliablePoints.text=totalPoints.ToString();
					PlayerPrefs.SetInt(GlobalVariables.g_sTotalPointsScored,totalPoints);
					EnableStoreBuyButton(5);
				}
				else
				{
					GoatMenuHandler.Instance.SetToStorePage(0.9f,eCURRENTPAGE.GoatSelection);
				}
				break;
			default:
				break;
			}
		}

	}

	/// <summary>
	/// Shows the unlock-all offer on every third visit. The counter is saved, and when it divides
	/// by 3 the offer appears and the counter resets to 0, so stored values run 1, 2, 0. Once all
	/// goats are enabled the method returns before saving, so the counter stops advancing.
	/// </summary>
	void RequestToBuyAllGoat(int _gSelectionIndex)
	{
		if(PlayerPrefs.GetInt(GlobalVariables.g_sEnabledGoat)==GlobalVariables.g_iTotalGoatCharacters)
			return;
		
		PlayerPrefs.SetInt("gSelectionIndex",_gSelectionIndex);
		
		if((_gSelectionIndex%3==0))
		{
			AllGoatUnlock.SetActive(true);
			PlayerPrefs.SetInt("gSelectionIndex",0);
		}
	}


	#region update
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape) && !GoatMenuHandler.Instance.isPopUpEnable)
		{
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			#region buy Goat
			// Hit test in screen pixels against the button's GUITexture rectangle, run on every
			// left click.
			if(mg_BuyButton.GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition))
			{	
				// ButtonScalingAnimation is added on the first press and reused after that.
				if(!mg_BuyButton.GetComponent<ButtonScalingAnimation>())
				{	
					mg_BuyButton.AddComponent<ButtonScalingAnimation>();
				}
				mg_BuyButton.GetComponent<ButtonScalingAnimation>().OnButtonClick();
				buyBtnPress();
			}

			#endregion
		}
	}
	#endregion

	//Enable & Disable Buy option
	public void EnableStoreBuyButton(int selectedGoat)
	{

		bool _buyButtonOption=false;
		
		int _enabledGoat=PlayerPrefs.GetInt(GlobalVariables.g_sEnabledGoat);
		
		// Any goat at or below the enabled value counts as owned and hides the button.
		if(StoreController.storeBuyBtnPress)
		{
			if(selectedGoat<=_enabledGoat)
			{
				_buyButtonOption=false;
			}
			else
			{
				_buyButtonOption=true;
			}
		}
		else
		{
			if(selectedGoat>_enabledGoat)
				_buyButtonOption=true;
			else
				_buyButtonOption=false;
		}

		string _currencyValue=string.Empty;

		// The price label changes only when the button will show. Goat numbers outside 2 to 5
		// write an empty label.
		if (_buyButtonOption == true)
		{
			switch(selectedGoat)
			{
			case 2:
				_currencyValue=string.Empty+Goat2;
				break;
			case 3:
				_currencyValue=string.Empty+Goat3;
				break;
			case 4:
				_currencyValue=string.Empty+Goat4;
				break;
			case 5:
				_currencyValue=string.Empty+Goat5;
				break;
			}
			mg_Text.text = _currencyValue;
		}

		// btnIndex follows the goat on show, so the buy button buys the goat whose price it shows.
		btnIndex=selectedGoat;
		// SetActive is called only when the shown state actually changes.
		if(_buyButtonOption!=mg_StoreBuyButton.activeInHierarchy)
		{
			mg_StoreBuyButton.SetActive(_buyButtonOption);
		}
		
	}
	
	
	#region Entry_Animation
	/// <summary>
	/// Moves and fades the menu parts in, with start times of 1.0, 1.1, 1.2 and 1.3 s. Selection
	/// input stays off until the back button's tween calls EntryAnimationComplete. disableTouch
	/// clears the global animation flag at 1.3 s, which is when the last tween only begins.
	/// </summary>
	void EntryAnimation()
	{
		GoatMenuHandler.Instance.isGoatSelectionEnable = false;

		delay=1;
		
		iTween.MoveTo(mg_GoatTitleStrip, iTween.Hash("position", new Vector3(0.3f, 0.79f, 3), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		
		iTween.MoveTo(mg_GoatTitle, iTween.Hash("position", new Vector3(0.35f, 0.85f, 4), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		iTween.FadeTo(mg_PrevButton,iTween.Hash("a",1f,"time",0.35f,"delay",delay,"easetype", iTween.EaseType.linear));
		
		delay+=0.1f;
		
		iTween.MoveTo(mg_GoatName, iTween.Hash("position", new Vector3(0.43f, 0.03f, 0), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		iTween.FadeTo(mg_NextButton,iTween.Hash("a",1f,"time",0.35f,"delay",delay,"easetype", iTween.EaseType.linear));
		
		delay+=0.1f;
		
		// The oncomplete value is a method name looked up on gameObject, so renaming
		// EntryAnimationComplete would leave selection input switched off.
		iTween.MoveTo(mg_BackButton, iTween.Hash("position", new Vector3(0.03f, 0.91f, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack,"oncomplete","EntryAnimationComplete","oncompletetarget",gameObject));
		
		delay+=0.1f;

		iTween.MoveTo(mg_UnlockAll_Goats, iTween.Hash("position", new Vector3(0.07f, 0.03f, 0), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		
		GlobalVariables.g_bIsAnimationAvaliable = true;
		Invoke("disableTouch",delay);
	}

	#endregion

	void disableTouch()
	{
		GlobalVariables.g_bIsAnimationAvaliable = false;
	}
	
	void EntryAnimationComplete()
	{
		GoatMenuHandler.Instance.isGoatSelectionEnable=true;
	}
	
	#region Exit_Animation
	/// <summary>
	/// Reverses the entry with start times from 0 to 0.4 s. The back button moves last, and its
	/// completion calls ExitAniamtionComplete by that exact spelling.
	/// </summary>
	public void ExitAnimation()
	{
		GoatMenuHandler.Instance.isGoatSelectionEnable = false;
		GlobalVariables.g_bIsAnimationAvaliable = true;
		delay=0;
		
		iTween.FadeTo(mg_PrevButton,iTween.Hash("a",0f,"time",0.25f,"delay",delay,"easetype", iTween.EaseType.linear));
		delay+=0.1f;
		iTween.MoveTo(mg_GoatName, iTween.Hash("position", new Vector3(0.3f, -0.5f, 0), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
		iTween.FadeTo(mg_NextButton,iTween.Hash("a",0f,"time",0.25f,"delay",delay,"easetype", iTween.EaseType.linear));
		
		delay+=0.1f;
		iTween.MoveTo(mg_GoatTitle, iTween.Hash("position", new Vector3(0.35f, 1.2f, 4), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));

		delay+=0.1f;
		iTween.MoveTo(mg_UnlockAll_Goats, iTween.Hash("position", new Vector3(0.07f, -0.5f, 0), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));

		delay+=0.1f;
		iTween.MoveTo(mg_BackButton, iTween.Hash("position", new Vector3(0.03f, 1.1f, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack,"oncomplete","ExitAniamtionComplete","oncompletetarget",gameObject));
		

		
	}
	
	/// <summary>
	/// Hands over to theme selection before deactivating. The next activation runs OnEnable again,
	/// which replays the entry and advances the visit counter.
	/// </summary>
	public void ExitAniamtionComplete()
	{
		GoatMenuHandler.Instance.moveToThemeSelectionPage();
		gameObject.SetActive(false);
	}
	
	#endregion
}

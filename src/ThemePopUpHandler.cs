/*
 * Shows a theme-unlock popup that slides in when enabled and slides out when its close button is
 * tapped. Update hit-tests each mouse press, not release, against the close and buy GUITextures. A
 * tap on buy plays a scale animation and requests product index 1 from Purchaser. Entry and exit
 * also set and clear GoatMenuHandler.Instance.isPopUpEnable, and the exit's last tween deactivates
 * the object.
 */
using UnityEngine;
using Prime31;

public class ThemePopUpHandler : MonoBehaviour 
{
	[SerializeField]
	private GameObject mg_ALL_THEMES;

	[SerializeField]
	private GameObject mg_CloseBtn;

	[SerializeField]
	private GameObject mg_BuyButton;

	float delay = 0.2f;
    // Use this for initialization
    void OnEnable()
    {
        EntryAnimation();
       
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
           
        }

        if(Input.GetMouseButtonDown(0))
        {
            InputHandler(Input.mousePosition);
        }
    }


	void InputHandler (Vector2 position)
	{
		if(mg_CloseBtn.GetComponent<GUITexture>().GetScreenRect().Contains(position))
		{
			OnButtonClick(mg_CloseBtn);

			ExitAnimation();
		}

		if(mg_BuyButton.GetComponent<GUITexture>().GetScreenRect().Contains(position))
		{
			OnButtonClick(mg_BuyButton);

            Purchaser.Instance.BuyProductID(1);
        }
    }


	/// <summary>
	/// Adds ButtonScalingAnimation on the first click only, then reuses it.
	/// </summary>
	void OnButtonClick(GameObject btnClick)
    {
        if (!btnClick.GetComponent<ButtonScalingAnimation>())
        {
            btnClick.AddComponent<ButtonScalingAnimation>();
        }
        btnClick.GetComponent<ButtonScalingAnimation>().OnButtonClick();
    }

	 /// <summary>
	 /// The panel starts at 0.1s, the close button at 0.15s and the buy button at 0.2s, each with
	 /// easeOutBack so it overshoots slightly before settling.
	 /// </summary>
	 void EntryAnimation()
    {
		GoatMenuHandler.Instance.isPopUpEnable = true;
		delay = 0.1f;

		iTween.MoveTo(mg_ALL_THEMES, iTween.Hash("position",new Vector3(0.35f,0.35f,10),"time",0.35f, "delay",delay,"easetype",iTween.EaseType.easeOutBack));

		delay+=0.05f;

        iTween.MoveTo(mg_CloseBtn, iTween.Hash("position", new Vector3(0.57f,0.66f,15), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));

		delay+=0.05f;

		iTween.MoveTo(mg_BuyButton, iTween.Hash("position",new Vector3(0.445f,0.35f,15),"time",0.35f, "delay",delay,"easetype",iTween.EaseType.easeOutBack));
    }



    /// <summary>
    /// All three tweens start together with equal durations, so the buy button's callback fires
    /// when the others end too.
    /// </summary>
    void ExitAnimation()
    {
        GoatMenuHandler.Instance.isPopUpEnable = false;
        delay = 0;
        iTween.MoveTo(mg_ALL_THEMES, iTween.Hash("position",new Vector3(0.35f,1f,10), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));

        iTween.MoveTo(mg_CloseBtn, iTween.Hash("position", new Vector3(0.57f,1f,15), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));

        iTween.MoveTo(mg_BuyButton, iTween.Hash("position",new Vector3(0.445f,-1f,15),"time",0.35f, "delay",delay,"easetype",iTween.EaseType.easeOutBack
		,"oncomplete","OnExitAnimationComplete","oncompletetarget",gameObject));
    }

    void OnExitAnimationComplete()
    {
         gameObject.SetActive(false);
    }
}

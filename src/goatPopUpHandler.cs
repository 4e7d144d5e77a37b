/*
 * Shows an unlock-all-goats pop-up that slides in when enabled and out when closed. While it is
 * up, GoatMenuHandler.isPopUpEnable is true, and the goat selection menu checks that flag. The buy
 * button requests product 2 from Purchaser. The close button runs the exit animation, which
 * deactivates the object when it finishes.
 */
using UnityEngine;

public class GoatPopUpHandler : MonoBehaviour {

	[SerializeField]
	GameObject mg_ALL_GOATS;
	[SerializeField]
	GameObject mg_CloseBtn;
	[SerializeField]
	GameObject mg_BuyButton;
	float delay=0.2f;

	void OnEnable()
	{
		EntryAnimation();
	}


	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
		}
		if(Input.GetMouseButtonDown(0))
		{	
			InputHandler(Input.mousePosition);
		}
	}


	/// <summary>
	/// The two checks are separate ifs, so each click is tested against both rectangles in screen
	/// pixels.
	/// </summary>
	void InputHandler(Vector2 position)
	{
		if (mg_CloseBtn.GetComponent<GUITexture>().GetScreenRect().Contains(position)) {
			
			OnButtonClick(mg_CloseBtn);
			ExitAnimation();
		}
		if (mg_BuyButton.GetComponent<GUITexture>().GetScreenRect().Contains(position)) {
			
			OnButtonClick(mg_BuyButton);
			// Starts the purchase without closing the pop-up or changing isPopUpEnable.
			Purchaser.Instance.BuyProductID(2);
		}
	}


	/// <summary>
	/// Adds ButtonScalingAnimation on first use, then plays its click effect.
	/// </summary>
	void OnButtonClick(GameObject btnClick)
	{	
		if(!btnClick.GetComponent<ButtonScalingAnimation>())
		{	
			btnClick.AddComponent<ButtonScalingAnimation>();
		}
		btnClick.GetComponent<ButtonScalingAnimation>().OnButtonClick();
	}






	/// <summary>
	/// Sets the pop-up flag first, then staggers the panel, close button and buy button by 0.05 s,
	/// starting at 0.1 s.
	/// </summary>
	void EntryAnimation()
	{
		GoatMenuHandler.Instance.isPopUpEnable = true;

		delay=0.1f;
		iTween.MoveTo(mg_ALL_GOATS, iTween.Hash("position", new Vector3(0.4f, 0.38f, 10), "time", 0.35f, "delay", delay,"easetype", iTween.EaseType.easeOutBack));
		delay+=0.05f;
		iTween.MoveTo(mg_CloseBtn, iTween.Hash("position", new Vector3(0.57f, 0.66f, 15), "time", 0.35f, "delay", delay,"easetype", iTween.EaseType.easeOutBack));
		delay+=0.05f;
		iTween.MoveTo(mg_BuyButton, iTween.Hash("position", new Vector3(0.445f, 0.35f, 15), "time", 0.35f, "delay", delay,"easetype", iTween.EaseType.easeOutBack));

	}

	/// <summary>
	/// Clears the flag at once, so other menus react before the tweens end. All three parts move
	/// off with no stagger, and only the buy button's tween deactivates the object, through
	/// OnExitAnimationComplete named as a string.
	/// </summary>
	void ExitAnimation()
	{
		GoatMenuHandler.Instance.isPopUpEnable = false;
		delay=0;
		iTween.MoveTo(mg_ALL_GOATS, iTween.Hash("position", new Vector3(0.4f, 1f, 10), "time", 0.35f,"delay", delay, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveTo(mg_CloseBtn, iTween.Hash("position", new Vector3(0.57f, 1, 15), "time", 0.35f,"delay", delay, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveTo(mg_BuyButton, iTween.Hash("position", new Vector3(0.445f, -1f, 15), "time", 0.35f,"delay", delay, "easetype", iTween.EaseType.easeOutBack,"oncomplete","OnExitAnimationComplete","oncompletetarget",gameObject));	
	}

	void OnExitAnimationComplete()
	{
		gameObject.SetActive(false);
	}

}

/*
 * A task briefing screen with an OK button; during the tutorial it animates the button and shows a
 * hint. A tap on OK, allowed only after the tutorial or at tutorial step 0, moves the tutorial to
 * step 1, enables the in-game UI and closes the screen.
 */
using UnityEngine;

public class TaskPage : MonoBehaviour {
	
	[SerializeField] GameObject g_pressOk;
	[SerializeField] GameObject g_Btn_ok;
	
	void OnEnable(){
	    if(!GameplayManager.Instance.IsTutorialComplete()){
	        g_Btn_ok.GetComponent<Animation>().enabled = true;			
	        g_pressOk.SetActive(true);
	    }
			
	}
	
		
	// Update is called once per frame
	void Update ()
	{
		if (GameplayManager.Instance.mGameState == eGAME_STATE.TaskState && Input.GetKeyDown(KeyCode.Escape))
        {
			
		}
		if (Input.GetMouseButtonDown(0))
		{
			InputHandler(Input.mousePosition);
		}
	}

			
	
	void InputHandler(Vector2 position)
	{ 
		// Hit-tests against the GUITexture's screen rectangle, which uses the same pixel
		// coordinates as Input.mousePosition.
		if ((g_Btn_ok.GetComponent<GUITexture>().GetScreenRect().Contains(position)))
		{
			if(GameplayManager.Instance.IsTutorialComplete() || GameManager.Instance.tCount == 0){
				OnButtonClick(g_Btn_ok);
				pressOk();
			}
		}
		
	}
	
	void pressOk(){
		if(!GameplayManager.Instance.IsTutorialComplete()){
		   GameManager.Instance.tCount = 1;
		}
		    GameplayManager.Instance.InGameUIEnable();
		    transform.gameObject.SetActive(false);
	}
	
	
	void OnButtonClick(GameObject btnClick)
	{

		// Adds the scaling animation the first time the button is pressed, then plays it.
		if (!(btnClick.GetComponent<ButtonScalingAnimation>()))
		{
			btnClick.AddComponent<ButtonScalingAnimation>();
		}
		btnClick.GetComponent<ButtonScalingAnimation>().OnButtonClick();
	}

}

/*
 * An in-game task panel that slides down or up when its arrow button is tapped. While it is open,
 * it shows live "progress / target" text for the four task counters. Taps are ignored while a
 * slide is running and during the tutorial unless the tutorial step is 4. Closing the panel during
 * the tutorial moves the tutorial to step 5. The object turns itself off once the game is won or
 * lost.
 */
using UnityEngine;

public class TaskInGamePage : MonoBehaviour {

	private static TaskInGamePage _instance;

	//GUI variable//
	public GameObject g_Btn_Arrow;
	[SerializeField] Texture2D[] g_Arrow;

	/// <summary>
	/// 0 while the panel is hidden and 1 while it is shown; it also indexes g_Arrow, so at least
	/// two arrow textures are needed.
	/// </summary>
	private int taskCount = 0;
	private bool isRunning = false;

	public static TaskInGamePage Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = GameObject.FindObjectOfType<TaskInGamePage>();
			}
			return _instance;
		}
	}
	void Update ()
	{
		if(GameplayManager.Instance.mGameState == eGAME_STATE.GameOverState || GameplayManager.Instance.mGameState==eGAME_STATE.GameWinState){
			transform.gameObject.SetActive(false);
		}
	    if (Input.GetMouseButtonDown(0))
		{
			InputHandler(Input.mousePosition);
		}	
		// Refreshes UI slots 4-7 each frame from the TaskHandler counters and the targets at the
		// current task index.
		if(taskCount == 1){ 
			GameplayManager.Instance.UIGUIText [4].text=TaskHandler.Instance.mtFrist + " / "+ TaskHandler.Instance.mFrist[TaskHandler.Instance.currentTaskIndex];
			GameplayManager.Instance.UIGUIText [5].text=TaskHandler.Instance.mtSecond + " / "+ TaskHandler.Instance.mSecond[TaskHandler.Instance.currentTaskIndex];;
			GameplayManager.Instance.UIGUIText [6].text=TaskHandler.Instance.mtThird + " / "+ TaskHandler.Instance.mThird[TaskHandler.Instance.currentTaskIndex];;
			GameplayManager.Instance.UIGUIText [7].text=TaskHandler.Instance.mtFourth + " / "+ TaskHandler.Instance.mFourth[TaskHandler.Instance.currentTaskIndex];
		}	
	}

	void InputHandler(Vector2 position)
	{
		// Blocks new taps until OnAnimationComplete clears the flag, which is 0.6 s after the
		// slide starts (0.1 s delay plus 0.5 s move).
		if(isRunning == false){
			if ((g_Btn_Arrow.GetComponent<GUITexture>().GetScreenRect().Contains(position)))
			{
				if(GameplayManager.Instance.IsTutorialComplete() || GameManager.Instance.tCount == 4){
				OnButtonClick(g_Btn_Arrow);
				if(taskCount == 0){
				 ShowTask();
				}else if(taskCount == 1){
				 HideTask();
				}
								
				}
			}
		}
	}

	void ShowTask(){
		isRunning=true;
	     	taskCount=1;
		// GUITexture positions are in viewport units, so y 0.8 sits near the top of the screen and
		// HideTask's 0.99 sits almost off it.
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0.27f, 0.8f, 0f),"time",0.5f, "delay",0.1f ,"easetype", iTween.EaseType.easeOutBack,"oncomplete", "OnAnimationComplete", "oncompletetarget", this.gameObject));
		if(!GameplayManager.Instance.IsTutorialComplete()){
		GameplayManager.Instance.TutorialText.transform.localPosition = new Vector3(500,500,20);
		}
	}

	void HideTask(){
		isRunning=true;
	     	taskCount=0;
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0.27f, 0.99f, 0f),"time",0.5f, "delay",0.1f ,"easetype", iTween.EaseType.easeOutBack, "oncomplete", "OnAnimationComplete", "oncompletetarget", this.gameObject));
		if(!GameplayManager.Instance.IsTutorialComplete()){
		GameManager.Instance.tCount = 5;
		GameplayManager.Instance.SetToAnimation(GameManager.Instance.tCount);
		}
	}

	void OnAnimationComplete(){
		  // Swaps the arrow icon for the new state only after the slide finishes.
		  g_Btn_Arrow.GetComponent<GUITexture>().texture = g_Arrow[taskCount];
		  isRunning = false;
	}

	void OnButtonClick(GameObject btnClick)
	{

		if (!(btnClick.GetComponent<ButtonScalingAnimation>()))
		{
			btnClick.AddComponent<ButtonScalingAnimation>();
		}
		btnClick.GetComponent<ButtonScalingAnimation>().OnButtonClick();
	}
}

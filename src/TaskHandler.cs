/*
 * Holds the task table for the current level, where each task row sets four target counts, and
 * shows a "0 / n" label for each. It hides a slot's labels and shows its cover texture once the
 * matching progress counter reaches the target. resetTask zeroes the counters and loads the saved
 * task index. Jungle_Theme keeps its index under its own PlayerPrefs key. The mt* counters are set
 * by other code and then drawn in LateUpdate here and in TaskInGamePage.
 */
using UnityEngine;
using System.Collections.Generic;

public class TaskHandler : MonoBehaviour {

	private static TaskHandler _instance;
	[HideInInspector]
	public int totalTask;
	[HideInInspector]
	public int currentTaskIndex;
	[HideInInspector]
	public List<string> TASK = new List<string>();
	/// <summary>
	/// Only its length is used here: it sets how many tasks exist. mFrist through mFourth must hold
	/// at least that many entries.
	/// </summary>
	public float[] mTime;
	public int[]mFrist;
	public int[]mSecond;
	public int[]mThird;
	public int[]mFourth;

	[HideInInspector]
	public int task1;
	[HideInInspector]
	public int task2;
	[HideInInspector]
	public int task3;
	[HideInInspector]
	public int task4;

	/// <summary>
	/// Progress counters that are compared with task1..task4; resetTask zeroes them.
	/// </summary>
	[HideInInspector]
	public int mtFrist;
	[HideInInspector]
	public int mtSecond;
	[HideInInspector]
	public int mtThird;
	[HideInInspector]
	public int mtFourth;

	/// <summary>
	/// Slots 0-3 cover the four task rows and slots 4-7 cover their copies on the in-game panel,
	/// matching UIGUIText indices 0-7.
	/// </summary>
	public GUITexture[] targetHideTexture = new GUITexture[8];
	
	public static TaskHandler Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = GameObject.FindObjectOfType<TaskHandler>();
			}
			return _instance;
		}
	}

	void Start () { 
		// Seeds both saved indices so a first run starts at task 0.
		if(!PlayerPrefs.HasKey("taskIndex")){
			PlayerPrefs.SetInt("taskIndex",0);
		}
		if(!PlayerPrefs.HasKey("taskIndex_Jungle")){
			PlayerPrefs.SetInt("taskIndex_Jungle",0);
		}
			
	}

	void LateUpdate(){
	   // Checked every frame. A target of 0 matches the zeroed counter at once, so that slot is
	   // hidden as soon as the task loads.
	   if(task1 == mtFrist){
	       targetHideTexture[0].GetComponent<GUITexture>().enabled=true;
	       targetHideTexture[4].GetComponent<GUITexture>().enabled=true;
	       GameplayManager.Instance.UIGUIText[0].text=string.Empty;
	       GameplayManager.Instance.UIGUIText[4].text=string.Empty;
	   }
	   if(task2 == mtSecond){
	       targetHideTexture[1].GetComponent<GUITexture>().enabled=true;
	       targetHideTexture[5].GetComponent<GUITexture>().enabled=true;
	       GameplayManager.Instance.UIGUIText[1].text=string.Empty;
	       GameplayManager.Instance.UIGUIText[5].text=string.Empty;
	   }
	   if(task3 == mtThird){
	       targetHideTexture[2].GetComponent<GUITexture>().enabled=true;
	       targetHideTexture[6].GetComponent<GUITexture>().enabled=true;
	       GameplayManager.Instance.UIGUIText[2].text=string.Empty;
	       GameplayManager.Instance.UIGUIText[6].text=string.Empty;
	   }
	   if(task4 == mtFourth){
	       targetHideTexture[3].GetComponent<GUITexture>().enabled=true;
	       targetHideTexture[7].GetComponent<GUITexture>().enabled=true;
	       GameplayManager.Instance.UIGUIText[3].text=string.Empty;
	       GameplayManager.Instance.UIGUIText[7].text=string.Empty;
	   }
	}
	//Set all the targets to 0 when task is completed
	public void resetTask(){
	    // Appends four entries on each call, so TASK keeps growing across resets.
	    for(int i=0;i<4;i++){
		TASK.Add("0");
	    }
		mtFrist = 0;
		mtSecond = 0;
		mtThird = 0;
		mtFourth = 0;
		GetCurrentTaskIndex();
		print("reset task" + currentTaskIndex);	
	}

	/// <summary>
	/// The Jungle_Theme level keeps its own saved task index. Every other level shares "taskIndex".
	/// Past the last task the list starts over.
	/// </summary>
	void GetCurrentTaskIndex(){
		if(Application.loadedLevelName != "Jungle_Theme"){
		   currentTaskIndex = PlayerPrefs.GetInt("taskIndex");
		   print("taskIndex" + PlayerPrefs.GetInt("taskIndex"));
		}else if(Application.loadedLevelName == "Jungle_Theme"){
		   currentTaskIndex = PlayerPrefs.GetInt("taskIndex_Jungle");
		   print("GetCurrentTaskIndex" + PlayerPrefs.GetInt("taskIndex_Jungle"));
		}
		// Wraps the saved index. For example, a saved 7 with 5 tasks gives task 2.
		currentTaskIndex %= mTime.Length;
		    SetToTask (currentTaskIndex);
	}

	public void SetToTask (int _cIndex) {
		print("SetToTask()" + _cIndex);
		// Adds up the four targets. For example, targets 3, 2, 0, 1 give totalTask 6.
		totalTask =(mFrist[_cIndex] + mSecond[_cIndex] + mThird[_cIndex] +mFourth[_cIndex]);
		task1 = mFrist[_cIndex];
		task2 = mSecond[_cIndex];
		task3 = mThird[_cIndex];
		task4 = mFourth[_cIndex];
			
		GameplayManager.Instance.UIGUIText[0].text="0" + " / " + mFrist[_cIndex];
		GameplayManager.Instance.UIGUIText[1].text=("0") +" / "+ mSecond[_cIndex];
		GameplayManager.Instance.UIGUIText[2].text=("0") +" / "+ mThird[_cIndex];
		GameplayManager.Instance.UIGUIText[3].text=("0") +" / "+ mFourth[_cIndex];
		print(" " +task1+" "+task2+" "+task3+" "+task4 );	
	}
	
}

/*
 * Animates the mode selection panel. On each enable it shows the stored points, snaps the
 * background to transparent, then fades it to half opacity while the title and mode buttons slide
 * in. ExitAnimation slides the elements off-screen and fades the background out. When that fade
 * ends, OnExitAnimationComplete notifies GoatMenuHandler and deactivates the panel. While either
 * sequence runs, g_bIsAnimationAvaliable is true; the entrance clears it through a delayed
 * disableTouch.
 */
using UnityEngine;

public class ModeSelectionHandler : MonoBehaviour 
{
	private static ModeSelectionHandler _instance;
	[SerializeField]
	private GameObject 
		mg_FreeRoamBtn,
		mg_TimeTrailBtn,
		mg_BG,
		mg_Title,
		mg_TitleStrip,
		mg_AvaliablePoints,
		mg_BackBTN;
	
	private float delay = 1f;
	public static ModeSelectionHandler Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<ModeSelectionHandler>();
			}
			return _instance;
		}
	}
	
	private void OnEnable()
	{
		mg_AvaliablePoints.GetComponent<GUIText>().text = PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored).ToString();
		//reset bg color to 0
		iTween.FadeTo(mg_BG,iTween.Hash("a",0f,"time",0.001f,"delay",0,"easetype",iTween.EaseType.linear));
		EntryAnimation();
	}
	
	private void EntryAnimation()
	{
		delay = 0.2f;
		iTween.FadeTo(mg_BG,iTween.Hash("a",0.5f,"time",0.5f,"delay",delay,"easetype",iTween.EaseType.linear));
		delay +=0.1f;
		// The title, strip and both mode buttons use a fixed 0.1 s delay rather than the
		// accumulated one. Only the background (0.2) and the back button (0.9) follow the running
		// value.
		iTween.MoveTo(mg_Title,iTween.Hash("position",new Vector3(0.336f,0.76f,1.2f),"time",0.35f,"delay",0.1f,"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(mg_TitleStrip,iTween.Hash("position",new Vector3(0.3f,0.7f,1),"time",0.35f,"delay",0.1f,"easetype",iTween.EaseType.easeInOutExpo));
		delay +=0.2f;		
		iTween.MoveTo(mg_TimeTrailBtn,iTween.Hash("position",new Vector3(0.33f,0.5f,1.2f),"time",0.35f,"delay",0.1f,"easetype",iTween.EaseType.easeInOutExpo));
		delay +=0.2f;		
		iTween.MoveTo(mg_FreeRoamBtn,iTween.Hash("position",new Vector3(0.33f,0.34f,1),"time",0.35f,"delay",0.1f,"easetype",iTween.EaseType.easeInOutExpo));
		delay +=0.2f;
		// By this point delay is 0.2 + 0.1 + 0.2 + 0.2 + 0.2 = 0.9, so the back button starts and
		// disableTouch runs at 0.9 s.
		iTween.MoveTo(mg_BackBTN,iTween.Hash("position",new Vector3(0.03f,0.91f,1),"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeInOutExpo));
		GlobalVariables.g_bIsAnimationAvaliable = true;
		Invoke("disableTouch",delay);
	}

	private void disableTouch()
	{
		GlobalVariables.g_bIsAnimationAvaliable = false;
	}
	private void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
		}
	}
	//when disable menu button, disbale it
	public void ExitAnimation()
	{
		delay = 0;
		GlobalVariables.g_bIsAnimationAvaliable = true;
		delay=0.1f;
		//------------MOde selection----
		//bottum sides
		delay+=0.2f;
		// The mode buttons and title leave at a fixed 0.1 s.
		iTween.MoveTo(mg_TimeTrailBtn,iTween.Hash("position",new Vector3(0.33f,-2,1.2f),"time",0.35f,"delay",0.1f,"easetype",iTween.EaseType.easeInOutExpo));
		//mid sides
		delay+=0.2f;
		iTween.MoveTo(mg_FreeRoamBtn,iTween.Hash("position",new Vector3(0.33f,-2,1f),"time",0.35f,"delay",0.1f,"easetype",iTween.EaseType.easeInOutExpo));
		
		iTween.MoveTo(mg_Title,iTween.Hash("position",new Vector3(0.336f,2,1.2f),"time",0.35f,"delay",0.1f,"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(mg_TitleStrip,iTween.Hash("position",new Vector3(0.3f,2,1f),"time",0.35f,"delay",0.1f,"easetype",iTween.EaseType.easeInOutExpo));
		delay+=0.2f;
		// The accumulated delay reaches 0.7, so the background fade runs from 0.7 to 1.2 s. Its
		// callback, OnExitAnimationComplete, closes the panel after every slide has finished.
		iTween.FadeTo(mg_BG,iTween.Hash("a",0f,"time",0.5f,"delay",delay,"easetype",iTween.EaseType.linear,"oncomplete","OnExitAnimationComplete","oncompletetarget",gameObject));

		iTween.MoveTo(mg_BackBTN,iTween.Hash("position",new Vector3(0.03f,1.1f,1),"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeInOutExpo));
	}
	//the last one animation done call back
	public void OnExitAnimationComplete()
	{
		GoatMenuHandler.Instance.ModeSelectionCloseCallBack();
		gameObject.SetActive(false);
	}
}

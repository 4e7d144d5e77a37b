/*
 * Moves the menu camera between page anchors and along a row of goats, using iTween.
 * rotateCameraBasedOnButtonClick stops any running camera tween and moves the camera to the Menu
 * or GoatSelection anchor. moveCameraOnGoatChange hides the arrows and the old goat's details,
 * slides the camera's z to the new goat, and EanbleTouchAfterAniamtion restores them when the
 * slide ends.
 */
using UnityEngine;

public class MenuPageCameraScript : MonoBehaviour 
{
	private static MenuPageCameraScript _instance;
	public GameObject Apos,Bpos;
	[SerializeField]
	private GameObject	mg_SettingsPos,
						mg_MenuPos,
						mg_GoatSelectonStartPos,
						mg_ThemePos,
						mg_ModePos,
						mg_StorePos;
	[SerializeField]
	private GameObject leftArrow,rightArrow;
	public eCURRENTPAGE mNextPage;

	private bool mb_Update;
	private Vector3 _newAngle;
	private Vector3 _newPos;
	private Vector3 _newRot;
	private bool isA;
	private bool isB;

	public static MenuPageCameraScript mInstance
	{
		get
		{
			// The instance is found lazily, the first time it is read, and cached after that.
			if (_instance == null)
			{
				_instance = FindObjectOfType<MenuPageCameraScript>();
			}
			return _instance;
		}
	}
	//ask for move_camera
	public void RequestToCameraMovement()
	{
		GlobalVariables.g_bIsAnimationAvaliable = false;
	}
	//rotate based on Button Ckick; Rotation to do, direction
	public void rotateCameraBasedOnButtonClick(Vector3 rotation,eCURRENTPAGE _page)
	{
		mNextPage = _page;
		mb_Update = true;
		_newAngle = transform.eulerAngles + rotation;
		// Removing the running iTween keeps an earlier move from fighting the new one. Pages other
		// than Menu and GoatSelection set mNextPage but do not move the camera.
		if(GetComponent<iTween>())
			Destroy(GetComponent<iTween>());

		print(mNextPage+"CAmera");
		switch(mNextPage)
		{
		case eCURRENTPAGE.Menu: 
			// The legacy Animation component is switched on only for the Menu page.
			GetComponent<Animation>().enabled = true;
			_newPos = mg_MenuPos.transform.position; 
			_newRot = mg_MenuPos.transform.eulerAngles;
			iTween.MoveTo(gameObject, iTween.Hash("position", _newPos, "time", 2.50f, "easetype", iTween.EaseType.easeOutQuart));
			iTween.RotateTo(gameObject, iTween.Hash("rotation", _newRot, "time", 2.50f, "easetype", iTween.EaseType.easeOutQuart));
			break;
		case eCURRENTPAGE.GoatSelection:
			GetComponent<Animation>().enabled = false;
			_newPos = mg_GoatSelectonStartPos.transform.position; 
			_newRot = mg_GoatSelectonStartPos.transform.eulerAngles;
			iTween.MoveTo(gameObject, iTween.Hash("position", _newPos, "time", 2.50f, "easetype", iTween.EaseType.easeOutQuart));
			iTween.RotateTo(gameObject, iTween.Hash("rotation", _newRot, "time", 2.50f, "easetype", iTween.EaseType.easeOutQuart));
			break;
		}
	}
	/// <summary>
	/// Camera z for each goat, indexed by goat ID minus one, so IDs must be 1 to 5. Example: moving
	/// from goat 2 to goat 3 tweens z to campos[2], which is 114.6, over 2 s.
	/// </summary>
	private float[] campos = new float[5]{123.29f, 119,114.6F,110,105.7f};
	[SerializeField]
	private GameObject[] mg_HorseDetails = new GameObject[5];
	private int horseid;
	/// <summary>
	/// Moves the camera on goat change.
	/// </summary>
	/// <param name="prevGoat">Previous goat.</param>
	/// <param name="nextGoatID">Next goat I.</param>
	public void moveCameraOnGoatChange(int prevGoat, int nextGoatID)
	{
		horseid = (nextGoatID-1);
		// Both directions run the same tween. If the two IDs are equal, no tween starts, so the
		// callback never fires and the arrows and details stay hidden.
		if (prevGoat < nextGoatID) {
			iTween.MoveTo (gameObject, iTween.Hash ("z", campos[(nextGoatID-1)], "time", 2f, "easetype",iTween.EaseType.easeOutSine,"oncomplete","EanbleTouchAfterAniamtion","oncompletetarget",gameObject));
		} 
		else if (prevGoat > nextGoatID)
		{
			iTween.MoveTo (gameObject, iTween.Hash ("z", campos[(nextGoatID-1)], "time", 2f, "easetype",iTween.EaseType.easeOutSine,"oncomplete","EanbleTouchAfterAniamtion","oncompletetarget",gameObject));
		}
	
		mg_HorseDetails [prevGoat - 1].GetComponent<GUITexture> ().enabled = false;
		rightArrow.GetComponent<GUITexture>().enabled = false;
		leftArrow.GetComponent<GUITexture>().enabled = false;
		//Hadle Enable Touch After Completion
	}
	
	/// <summary>
	/// Re-shows both arrows and the details for the goat stored in horseid, then clears
	/// g_bIsAnimationAvaliable.
	/// </summary>
	public void EanbleTouchAfterAniamtion()
	{
		rightArrow.GetComponent<GUITexture>().enabled = true;
		leftArrow.GetComponent<GUITexture>().enabled = true;
		//enable ui
		mg_HorseDetails [horseid].GetComponent<GUITexture> ().enabled = true;
		//re_enable raycast
		GlobalVariables.g_bIsAnimationAvaliable = false;
	}
}

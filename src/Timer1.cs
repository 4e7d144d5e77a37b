using UnityEngine;

public class Timer1 : MonoBehaviour {


	/// <summary>
	/// Static, so the countdown state is shared by all instances and kept across scene loads.
	/// </summary>
	public static float restSeconds;
	public static int countDownSeconds = 3;

	public static int roundedRestSeconds;
	int displaySeconds, displayMinutes;

	string text;

	GUIStyle myStyle = new GUIStyle();

	public GUIText MyTime ;


	public static float guiTime ;

	void Start () {

		MyTime.fontSize = Screen.width/35;

		print ("guiTime :  "+guiTime);
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI () {
		if (this.gameObject.activeInHierarchy) {
			// OnGUI can run several times per frame, so time is added on the repaint event only.
			if (Event.current.type == EventType.Repaint)
				guiTime = Time.deltaTime + guiTime;
			restSeconds = countDownSeconds - guiTime;
			if (restSeconds <= 0) {
				restSeconds = 0;

				print ("TimeUP add appears hear");
			}
			// CeilToInt shows 2.1 s as 3. The format uses only argument 1, so just two-digit
			// seconds are displayed.
			roundedRestSeconds = Mathf.CeilToInt (restSeconds);
			displaySeconds = Mathf.Abs (roundedRestSeconds % 60);
			displayMinutes = Mathf.Abs (roundedRestSeconds / 60);
			text = string.Format ("{1:00}", displayMinutes, displaySeconds);
			MyTime.text = text;
		}
    }

}

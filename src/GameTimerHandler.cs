/*
 * Counts down the level time shown as a GUIText in the form mm:ss. It loads the limit for the
 * current task, subtracts frame time only in play state and publishes the remaining time to
 * GameplayManager. When time runs out, the game-over state is set and OnTimeUp is called. In the
 * last five seconds the text blinks between two colors.
 */
using UnityEngine;

public class GameTimerHandler : MonoBehaviour
{
	static GameTimerHandler _instance;
    public float mf_LevelCompleteTimer = 180;

    float waitTimer = 0;
    bool isColorChange = false;

    [SerializeField]
    Color BaseColor, AlertColor;
    int colorVal=0;
    float _fColorChnageTime = 1,_fColorChnageTimeCu=1;

    /// <summary>
    /// Lazily finds the scene's instance on first access and caches it.
    /// </summary>
    public static GameTimerHandler Instance
    {
        get
        {
			if(_instance == null)
			{
				_instance = FindObjectOfType<GameTimerHandler>();
			}
			return _instance;
		}
    }

    void Start()
    {
		StartCountDown();


        // In free mode the label is hidden after its text is set. An inactive object gets no
        // Update, so the count never runs.
        if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.FREEMODE)
           gameObject.SetActive(false);
    }
    int min, sec;

    public void StartCountDown()
    {
        mf_LevelCompleteTimer = TaskHandler.Instance.mTime[TaskHandler.Instance.currentTaskIndex];
        // Whole seconds are rounded up, so 125.3 becomes 126 and displays as 02:06, and a fraction
        // of a second left still shows 00:01.
        min = Mathf.CeilToInt(mf_LevelCompleteTimer) / 60;
        sec = Mathf.CeilToInt(mf_LevelCompleteTimer) % 60;
        gameObject.GetComponent<GUIText>().text = (min.ToString("00") + ":" + sec.ToString("00"));
    }

    void Update()
    {
		if(GameplayManager.Instance.mGameState == eGAME_STATE.PlayState)
		{
			mf_LevelCompleteTimer -= Time.deltaTime;
			// The time is clamped to 0 and the state leaves PlayState, so from the next frame
			// Update stops counting and OnTimeUp runs once.
			if (mf_LevelCompleteTimer <= 0)
			{
				mf_LevelCompleteTimer = 0;
				GameplayManager.Instance.mGameState = eGAME_STATE.GameOverState;
				GameplayManager.Instance.OnTimeUp();
			}

            // Once set, the flag is never cleared, so the blinking continues until play stops.
            if (mf_LevelCompleteTimer <= 5 && !isColorChange)
            {
                isColorChange = true;
            }

            if(isColorChange)
            {
                // The accumulator starts at 1, equal to the period, so the first switch to
                // AlertColor is immediate. After that, colorVal alternates 0 and 1 and the color
                // changes every second.
                _fColorChnageTimeCu += Time.deltaTime;
                if(_fColorChnageTimeCu >= _fColorChnageTime)
                {
                    if (colorVal == 0)
                        gameObject.GetComponent<GUIText>().color = AlertColor;
                    else
                        gameObject.GetComponent<GUIText>().color = BaseColor;

                    colorVal++;
                    if (colorVal > 1)
                        colorVal = 0;

                    _fColorChnageTimeCu = 0;
                }
            }

			// Shares the remaining time with GameplayManager each frame; it is 0 on the final frame.
			GameplayManager.Instance.levelCompleteTimer = mf_LevelCompleteTimer;
			
			
			min = Mathf.CeilToInt(mf_LevelCompleteTimer) / 60;
			sec = Mathf.CeilToInt(mf_LevelCompleteTimer) % 60;
			
			gameObject.GetComponent<GUIText>().text = (min.ToString("00") + ":" + sec.ToString("00"));
		}
    }
    
}

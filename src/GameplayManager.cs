/*
 * Runs one gameplay scene of the goat game. Awake turns on the chosen goat and hides every popup,
 * and Update passes the first new touch of each frame to InputHandler, where mGameState decides
 * which buttons respond. Collision callbacks (onObjectCollided and the ScoringFor methods) add
 * points to the static m_iCurrentScore and mirror it into PlayerPrefs. In time-trial mode they
 * also advance TaskHandler counters and numbered achievement counters, and LateUpdate checks those
 * counters every play frame. SetToTaskHandler decides when a level is won and OnTimeUp starts the
 * fail path. Button taps store a tag, run a scaling animation, and are resolved later by
 * ButtonClickAnimationComplete.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.SocialPlatforms;
using Firebase.Analytics;


/// <summary>
/// Scene-level controller reached through the lazily resolved Instance property. It owns the game
/// state, HUD and popup objects, the first-run tutorial steps, camera presets and all score
/// bookkeeping for the scene.
/// </summary>
public class GameplayManager : MonoBehaviour
{
    #region Internal Vairaiables
    /// <summary>
    /// Cached result of the Instance lookup. Nothing in Awake assigns it; it is filled the first
    /// time Instance is read.
    /// </summary>
    private static GameplayManager _instance = null;
    /// <summary>
    /// Cycles 1, 2, 3 and back to 1 each time the camera button is tapped. Starting at 1 means
    /// Start's ChangeCamera applies the default follow distance.
    /// </summary>
    private int mi_CameraID = 1;               //Camera Id if 1 then default if 2 then close come controller and if 3 then close to controller selected

    #endregion

    #region Inspector Refrences

    /// <summary>
    /// Central switch for the scene: InputHandler, LateUpdate and the two ScoringFor methods all
    /// branch on it. SetToLevelState, EnablePausePage and the vehicle switch move it away from
    /// PlayState.
    /// </summary>
    public eGAME_STATE mGameState;
    public GameObject fadeBG;
    /// <summary>
    /// Indexed by SetToAnimation: step 1 uses entry 0 and steps 2 to 6 use entries 1 to 5, so the
    /// array needs at least six textures.
    /// </summary>
    public Texture [] TutorialTexture;
    public GameObject TutorialText;
    /// <summary>
    /// This and the other un-serialized button fields are looked up by exact object name in Awake.
    /// GameObject.Find only returns active objects, so they must be active in the scene when the
    /// scene loads.
    /// </summary>
    GameObject CharacterEnableButton;              //Enable This Button To Make Player To Jump in His Car
    GameObject CarEnableButton;                    //Enable This Button To Make Player To Jump on Bike
    GameObject BikeEnableButton;                   //Enable This Button To Make Player To Jump on Bike
    GameObject JumpButton;                         //To make player to jump
    GameObject PauseButton;
    GameObject AchievementButton;
    GameObject CameraButton;
    public GameObject MobileJoystick;
    /// <summary>
    /// Public value set in the inspector; nothing in this class reads it.
    /// </summary>
    public float levelCompleteTimer;
    private bool m_bIsLoadingPage = true;

    /// <summary>
    /// Checked by distance in checkForEnablingCarButton, and the character is parented to it when
    /// switching to the car.
    /// </summary>
    public GameObject mg_Car;
    /// <summary>
    /// May be left empty. checkForEnablingCarButton then sets the bike distance to 1000 so the bike
    /// branch cannot be chosen.
    /// </summary>
    public GameObject mg_Bike;
    /// <summary>
    /// Each text's font size is scaled to the screen width in Awake.
    /// </summary>
    public GUIText[] UIGUIText;

    #endregion

    #region UI
    /// <summary>
    /// Every serialized popup in this region is switched off in Awake, so only the flow started
    /// from Start and later state changes decide what appears.
    /// </summary>
    [SerializeField]
    private GameObject AchievementUnlockHandler;
    [SerializeField]
    private GameObject dLoadingPage;           //Loading Page
    /// <summary>
    /// Main HUD. It is hidden whenever a popup takes over (pause, level complete, time out) and
    /// shown again on return to play.
    /// </summary>
    public GameObject InGameUI;                //Basic In Game Play Ui Box
    [SerializeField]
    private GameObject LevelComplete;          //Level Complete Pop up
    [SerializeField]
    private GameObject TaskPageInGame;
    [SerializeField]
    private GameObject PausePage;              //Pause Page
    [SerializeField]
    private GameObject TimeOut;                //Timeout PopUp
    [SerializeField]
    private GameObject Instructions;           //Instructions                             
    [SerializeField]
    private GameObject TaskPopUp;             //Task Title 
    //For Pause Page
    GameObject pause_HomeButton;               //Getting Pause Page Home Button
    GameObject pause_RetryButton;              //Getting Pause Page Retry Button
    GameObject pause_MG;                       //Getting Pause Page More Games Button
    GameObject pause_Close;                    //Getting Close Button In Pause Pages
    //For GAMEOVER PAGE
    GameObject TU_HomeButton;                  //Home Button In timeout Page
    GameObject TU_RetryButton;                 //Retry Button In timeout Page
    GameObject TU_MG;                          //More games Button in timeout page
    GameObject TU_FB;                          //FB button
    GameObject TU_GP;                          //g+ Button
    GameObject TU_Twitter;                     //Twitter
    GameObject TU_Messanger;
    GameObject TU_WhatsApp;
    //For Achievement Page
    [SerializeField]
    private GameObject A_closeBtn;
    [SerializeField]
    private GameObject AchievementPopUp;
    /// <summary>
    /// Moved back to a fixed base position in Start, and again whenever its tween components are
    /// removed.
    /// </summary>
    GameObject ScoringText;                    //Stores How Much Score To Be Added For the Obj Collided
    GameObject GameScoreDisplay;               //Displaying Scorces In Game To The Player
    GameObject ScoringBase;                    //GameObject Stores The Score Data
    GameObject TimerBase;                      //GameObject Stores The Score Data
    
    #endregion

    #region Enum References

    /// <summary>
    /// Man means checkForEnablingCarButton measures the distance to the vehicles. Car or Bike means
    /// it only shows CharacterEnableButton. ChangeCamera also picks wider or closer presets from
    /// it. EnableParticleForCarEnabling sets it.
    /// </summary>
    public eGAME_CONTROLLER mGameContoller;
    #endregion

    #region SCORING

    int m_iTotalScore;                         //Total Scores Player Achieved It All Levels ..

    //For Handling Scores
    static int m_iCurrentScore;               //Storing The Current Game Score
  
    /// <summary>
    /// Threshold for the pause before LateUpdate starts raising the time scale. mf_TimerForDelay
    /// grows by 0.05 per LateUpdate, so 0.5 is reached after ten frames, counted in frames rather
    /// than seconds.
    /// </summary>
    float mf_TargetTimer = 0.5f;
    [SerializeField]
    GameObject _3DScoringText;
    [SerializeField]
    GameObject _Goat1;
    [SerializeField]
    GameObject _Goat2;
    [SerializeField]
    GameObject _Goat3;
    [SerializeField]
    GameObject _Goat4;
    [SerializeField]
    GameObject _Goat5;

    #endregion

    #region PUBLIC VARIABLES
    [SerializeField]
    GameObject mg_ParticleForCarEnbling;
    /// <summary>
    /// Returns the cached instance, or searches the scene with FindObjectOfType on first use. If no
    /// GameplayManager exists it returns null, and callers must cope with that.
    /// </summary>
    public static GameplayManager Instance
    {
        get
        {
            if (_instance == null)  //for checking if there is no instance present
            {
                //first finding any gameobj in scene with this script 
                _instance = FindObjectOfType<GameplayManager>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Written just before a button's ButtonScalingAnimation.OnButtonClick is started.
    /// ButtonClickAnimationComplete later reads it to know which action to run.
    /// </summary>
    public string _sButtonClickTag;

    [SerializeField]
    private GameObject I_Close;                //Achievement Close 
    /// <summary>
    /// Static, so it survives scene reloads. OnTimeUp increments it and sets it back to 0 when it
    /// reaches 3.
    /// </summary>
    public static int ShowRating;
    
    #endregion

    #region PRIVATE VARIABLES
  
    /// <summary>
    /// While true, checkForEnablingCarButton skips its proximity check.
    /// EnableParticleForCarEnabling clears it once the switch has finished.
    /// </summary>
    bool _bChangingContoller;                  //check for controller change or user hits the button
    /// <summary>
    /// Records that the vehicle buttons were shown, so leaving the range hides them only once
    /// rather than every call.
    /// </summary>
    bool mb_ButtonEnable;                      //Enable This Button To Make Player To Jump in His Car
    /// <summary>
    /// Frame-based counter used only during CameraChangeState. It is reset to 0 when the time scale
    /// is back at 1.
    /// </summary>
    float mf_TimerForDelay;                    //True When You Show Some Look At The Car
    [SerializeField]
    SmooothCamera CameraObjScript;       //Camera Object Script
    /// <summary>
    /// Looked up again by name on every ChangeCamera call. Its local rotation gives the preset's
    /// viewing angle.
    /// </summary>
    GameObject cameraLookAt;                   //Camerr's LookAt Object
    /// <summary>
    /// Upper bound of the loop in checkForAchievementsComplete. The achievement numbers 1 to 10
    /// used by the scoring methods must stay within it.
    /// </summary>
    int m_iTotalAchievements = 10;            //Using To Check How Many Achievements We Have

    #endregion

    #region MOnobehhavariables

    /// <summary>
    /// Each GameObject.Find here must run before the matching SetActive(false), because Find cannot
    /// return an inactive object. Both the static score and its PlayerPrefs copy are zeroed, since
    /// a static field keeps its value across scene loads.
    /// </summary>
    void Awake()
    {
        // Checks that the loading-page singleton exists before asking it to switch off its
        // directional light.
        if (LoadingPage.Instance)
        {
            LoadingPage.Instance.DisableDirectionLight();
        }
        // Integer division: a 1080 pixel wide screen gives 1080 / 45 = 24, and 1000 gives 22.
        foreach (GUIText t in UIGUIText)
        {
            t.fontSize = Screen.width / 45;
        }

        // Values outside 1 to 5 activate no goat, and deleteGoatUnused then destroys all five.
        switch (GlobalVariables.g_iCurrentGoatSelected)
        {
            case 1:
                _Goat1.SetActive(true);
                break;
            case 2:
                _Goat2.SetActive(true);
                break;
            case 3:
                _Goat3.SetActive(true);
                break;
            case 4:
                _Goat4.SetActive(true);
                break;
            case 5:
                _Goat5.SetActive(true);
                break;
        }

        //Car 
        CharacterEnableButton = GameObject.Find("CharacterEnableButton");
        CarEnableButton = GameObject.Find("CarEnableButton");
        BikeEnableButton = GameObject.Find("BikeEnableButton");
        JumpButton = GameObject.Find("Jump Button");
        ScoringText = GameObject.Find("ScoreIndicator");
        GameScoreDisplay = GameObject.Find("DisplayScore");
        PauseButton = GameObject.Find("PauseButton");
        AchievementButton=GameObject.Find("AchievementButton");
        ScoringBase = GameObject.Find("ScoreImg");
        TimerBase = GameObject.Find("TimeImg");
        CameraButton = GameObject.Find("CameraButton");
        pause_Close = GameObject.Find("pause_Close");
        pause_HomeButton = GameObject.Find("pause_Home");
        pause_RetryButton = GameObject.Find("pause_Retry");
        pause_MG = GameObject.Find("PauseMoreGames");
        TU_FB = GameObject.Find("FB");
        TU_HomeButton = GameObject.Find("TU_Home");

        TU_MG = GameObject.Find("TU_Moregames");
        TU_RetryButton = GameObject.Find("TU_Retry");

        // Vehicle buttons start hidden; checkForEnablingCarButton shows them when the character is
        // near a vehicle.
        CharacterEnableButton.SetActive(false);
        CarEnableButton.SetActive(false);
        BikeEnableButton.SetActive(false);
        dLoadingPage.SetActive(false);
        InGameUI.SetActive(false);
        TaskPopUp.SetActive(false);
        PausePage.SetActive(false);
        TaskPageInGame.SetActive(false);
        LevelComplete.SetActive(false);
        TimeOut.SetActive(false);
        AchievementPopUp.SetActive(false);
        Instructions.SetActive(false);
        // Clears the stored score for this run so other screens reading the key do not see the
        // previous game's total.
        PlayerPrefs.SetInt(GlobalVariables.g_sCurrentScore, 0);
        m_iCurrentScore = 0;
        AchievementButton.SetActive(false);
        // Must come after the switch above, because it decides what to destroy from each goat's
        // active state.
        deleteGoatUnused();
    }

    /// <summary>
    /// Destroys each goat that is not active in the hierarchy. activeInHierarchy is also false when
    /// a parent is inactive, so a goat under an inactive parent is removed even if it is the
    /// selected one.
    /// </summary>
    void deleteGoatUnused()
    {
        if (!_Goat1.activeInHierarchy)
            Destroy(_Goat1);
        if (!_Goat2.activeInHierarchy)
            Destroy(_Goat2);
        if (!_Goat3.activeInHierarchy)
            Destroy(_Goat3);
        if (!_Goat4.activeInHierarchy)
            Destroy(_Goat4);
        if (!_Goat5.activeInHierarchy)
            Destroy(_Goat5);
    }

    // Use this for initialization
    void Start()
    {
        // Tells the ads manager the in-game page was reached, with a 2.5 second delay. The same
        // call is repeated after the camera is set.
        AdsManager.Instance.SetStatusWithDelay(ReachedPage.InGame, 2.5f, 1);
        // Before the tutorial is finished the joystick component stays off. Tutorial step 7
        // switches it back on.
        if (IsTutorialComplete() == false)
            MobileJoystick.GetComponent<Joystick>().enabled = false;
        AchievementUnlockHandler.SetActive(false);
        // ScoringText can be null when no object with its name was found in Awake, so its position
        // is reset only if it exists.
        if (ScoringText)
        {
            //Resetting The Base
            ScoringText.transform.position = new Vector3(0.5f, -0.1f, 0);
        }
        
        // Applies the preset for mi_CameraID, which is 1 at start.
        ChangeCamera();
        AdsManager.Instance.SetStatusWithDelay(ReachedPage.InGame, 2.5f, 1);

        SetToInGamePage();
    }
    /// <summary>
    /// In free mode the timer is hidden and play starts at once. Every other mode resets the tasks
    /// and shows TaskPopUp in TaskState. InputHandler has no branch for TaskState, so touches do
    /// nothing there until InGameUIEnable switches to play.
    /// </summary>
    public void SetToInGamePage()
    {
        if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.FREEMODE)
        {
            TimerBase.SetActive(false);
            Instructions.SetActive(false);
            mGameState = eGAME_STATE.PlayState;
            InGameUI.SetActive(true);
        }
        else
        {
            print("Calling Reset Task");
            TaskHandler.Instance.resetTask();
            mGameState = eGAME_STATE.TaskState;
            TaskPopUp.SetActive(true);
        }
    }
    /// <summary>
    /// Enters play and shows the HUD, plus the task page in time trial. It then resumes the
    /// tutorial at the current GameManager step; SetToAnimation returns at once if the tutorial is
    /// already complete.
    /// </summary>
    public void InGameUIEnable()
    {
        mGameState = eGAME_STATE.PlayState;
        InGameUI.SetActive(true);
        if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TIMETRAIL)
        {
            TaskPageInGame.SetActive(true);
        }
        SetToAnimation(GameManager.Instance.tCount);
    }

    /// <summary>
    /// The fade background and tutorial graphic are always switched on or off together.
    /// </summary>
    void ShowToturial(bool isEnable)
    {
        if (isEnable)
        {
            fadeBG.SetActive(true);
            TutorialText.SetActive(true);
        }
        else
        {
            TutorialText.SetActive(false);

            fadeBG.SetActive(false);
        }

    }
    /// <summary>
    /// Moves the tutorial graphic to pos with z 20 and swaps in the step's texture. It then puts
    /// the previously highlighted element at defaultzPos and raises the next one to z 15. The z
    /// value sets draw order for these legacy GUI elements, which is how one element is drawn in
    /// front of the fade.
    /// </summary>
    void SetToPosition(GameObject goFrist ,GameObject  goSecond,Vector2 pos,int tIndex,int defaultzPos)
    {
        TutorialText.transform.localPosition = new Vector3(pos.x, pos.y, 20);
        TutorialText.GetComponent<GUITexture>().texture = TutorialTexture[tIndex];
        goFrist.transform.localPosition = new Vector3(goFrist.transform.localPosition.x, goFrist.transform.localPosition.y, defaultzPos);
        goSecond.transform.localPosition = new Vector3(goSecond.transform.localPosition.x, goSecond.transform.localPosition.y, 15);
    }
     /// <summary>
     /// Applies one of seven tutorial steps, each moving the highlight to the next control. Any
     /// value outside 1 to 7 does nothing. For example, step 3 highlights the pause close button
     /// with texture 2 and shrinks the pause button to zero scale. Step 7 removes the overlay,
     /// re-enables the joystick, stores tutorialIndex = 1 so IsTutorialComplete turns true, and
     /// starts the countdown.
     /// </summary>
     public void SetToAnimation(int aIndex)
    {
        if (IsTutorialComplete())
            return;
        switch (aIndex)
        {
            case 1:
                ShowToturial(true);
                // Step 1 places the graphic itself at z 15, because there is no earlier
                // highlighted element to push back.
                TutorialText.transform.localPosition = new Vector3(0.56f, 0.63f, 15);
                TutorialText.GetComponent<GUITexture>().texture = TutorialTexture[0];
                CameraButton.transform.localPosition = new Vector3(CameraButton.transform.localPosition.x, CameraButton.transform.localPosition.y, 15);
                CameraButton.GetComponent<Animation>().enabled = true;
                break;
            case 2:
                print("Pause Help");
                SetToPosition(CameraButton, PauseButton, new Vector2(0.64f, 0.66f), 1, 1);

                CameraButton.GetComponent<Animation>().enabled = false;
                CameraButton.transform.localScale = Vector3.zero;

                break;
            case 3:
                print("Pause Close Help");
                SetToPosition(PauseButton, pause_Close, new Vector2(0.57f, 0.45f), 2, 1);
                PauseButton.transform.localScale = Vector3.zero;
                break;
            case 4:
                // Step 4 moves on from the camera button to the task page's arrow button and
                // starts that arrow's animation.
                SetToPosition(CameraButton, TaskInGamePage.Instance.g_Btn_Arrow.transform.gameObject, new Vector2(0.365f, 0.7f), 3, 5);
                pause_Close.transform.localScale = Vector3.zero;
                TaskInGamePage.Instance.g_Btn_Arrow.transform.gameObject.GetComponent<Animation>().enabled = true;
                break;
            case 5:
                SetToPosition(TaskInGamePage.Instance.g_Btn_Arrow.transform.gameObject, JumpButton, new Vector2(0.61f, 0.13f), 4, 4);

                TaskInGamePage.Instance.g_Btn_Arrow.transform.gameObject.GetComponent<Animation>().enabled = false;
                TaskInGamePage.Instance.g_Btn_Arrow.transform.gameObject.transform.localScale = Vector3.zero;
                JumpButton.GetComponent<Animation>().enabled = true;
                break;
            case 6:
                SetToPosition(JumpButton, MobileJoystick, new Vector2(0.09f, 0.15f), 5, 0);

                JumpButton.GetComponent<Animation>().enabled = false;
                JumpButton.transform.localScale = Vector3.zero;
                MobileJoystick.GetComponent<Animation>().enabled = true;
                break;
            case 7:
                ShowToturial(false);
                MobileJoystick.transform.localPosition = new Vector3(MobileJoystick.transform.localPosition.x, MobileJoystick.transform.localPosition.y, 1);
                MobileJoystick.GetComponent<Joystick>().enabled = true;
                MobileJoystick.GetComponent<Animation>().enabled = false;
                MobileJoystick.transform.localScale = Vector3.zero;
                PlayerPrefs.SetInt("tutorialIndex", 1);
                // The game timer starts only after the tutorial ends. On later runs the tutorial
                // path is skipped and this call is not made here.
                GameTimerHandler.Instance.StartCountDown();
                break;
        }
    }
    /// <summary>
    /// Only the first touch is read, and only in its Began phase. Holding a finger, or adding a
    /// second one, does not trigger InputHandler again.
    /// </summary>
    void Update()
    {
        if (mGameState == eGAME_STATE.PlayState && Input.GetKeyDown (KeyCode.Escape))
        {
        }

        Touch[] myTouches = Input.touches;
        if (myTouches.Length <= 0)
            return;

        if (myTouches[0].phase == TouchPhase.Began)
        {
            InputHandler(myTouches[0].position);
        }
    }

   /// <summary>
   /// PlayerPrefs returns 0 for a key that was never written, so a first run counts as incomplete.
   /// Any nonzero value counts as complete.
   /// </summary>
   public bool IsTutorialComplete()
    {
        if (PlayerPrefs.GetInt("tutorialIndex") == 0)
            return false;
        else
            return true;
    }

    #endregion

    #region Input Callbacks
    /// <summary>
    /// The checks run in a fixed order (tutorial jump, tutorial joystick, pause, camera, then
    /// per-state popups), and the early returns stop later checks. Nothing is handled while
    /// GlobalVariables.g_bIsAnimationAvaliable is set.
    /// </summary>
    void InputHandler(Vector3 toucPos)
    {
        if (GlobalVariables.g_bIsAnimationAvaliable)
            return;
        if (mGameState == eGAME_STATE.PlayState)
        {
            // Tutorial step 5 only. There is no return after it, so the same touch is then tested
            // against the joystick with tCount already at 6.
            if (JumpButton.GetComponent<GUITexture>().GetScreenRect().Contains(toucPos) && GameManager.Instance.tCount == 5)
            {
                SoundHandler.Instance.PlayButtonClick();

                GameManager.Instance.tCount = 6;
                SetToAnimation(GameManager.Instance.tCount);
            }
        }
        if (mGameState == eGAME_STATE.PlayState)
        {
            if (MobileJoystick.GetComponent<GUITexture>().GetScreenRect().Contains(toucPos) && GameManager.Instance.tCount == 6)
            {
                SoundHandler.Instance.PlayButtonClick();

                GameManager.Instance.tCount = 7;
                SetToAnimation(GameManager.Instance.tCount);
                return;
            }
        }
        // The pause button responds only after the tutorial is complete.
        if (mGameState == eGAME_STATE.PlayState && PauseButton)
        {
            if (PauseButton.GetComponent<GUITexture>().GetScreenRect().Contains(toucPos) && IsTutorialComplete())
            {
                SoundHandler.Instance.PlayButtonClick();

                _sButtonClickTag = "PauseButton";
                PauseButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(this.gameObject);
                return;
            }
        }
        if (mGameState == eGAME_STATE.PlayState && CameraButton)
        {
            if (CameraButton.GetComponent<GUITexture>().GetScreenRect().Contains(toucPos))
            {
                // The camera can be cycled after the tutorial, or during tutorial step 1. Example:
                // starting at id 1, taps give 2, then 3, then 4, which wraps to 1.
                if (IsTutorialComplete() == true || GameManager.Instance.tCount == 1)
                {
                    SoundHandler.Instance.PlayButtonClick();

                    mi_CameraID++;
                    if (mi_CameraID > 3)
                    {
                        mi_CameraID = 1;
                        // During the tutorial, the wrap back to id 1 ends step 1: the camera
                        // button is shrunk, its animation stopped, and step 4 is shown.
                        if (!IsTutorialComplete())
                        {
                            GameManager.Instance.tCount = 4;
                            CameraButton.transform.localScale = Vector3.zero;
                            CameraButton.GetComponent<Animation>().enabled = false;
                            SetToAnimation(GameManager.Instance.tCount);

                        }

                    }
                    ChangeCamera();
                    return;
                }
            }
        }
        // In the pause state the else-if chain means at most one button reacts to a touch. All of
        // them require a completed tutorial.
        if (mGameState == eGAME_STATE.PauseState)
        {
            if (pause_RetryButton.GetComponent<GUITexture>().GetScreenRect().Contains(toucPos) && IsTutorialComplete())
            {
                SoundHandler.Instance.PlayButtonClick();



                _sButtonClickTag = "RetryButton";

                // Retry and home add a ButtonScalingAnimation if the object has none, so the click
                // callback can always run.
                if (!pause_RetryButton.GetComponent<ButtonScalingAnimation>())
                {
                    pause_RetryButton.AddComponent<ButtonScalingAnimation>();
                }
                pause_RetryButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(this.gameObject);

            }
            else if (pause_HomeButton.GetComponent<GUITexture>().GetScreenRect().Contains(toucPos) && IsTutorialComplete())
            {
                SoundHandler.Instance.PlayButtonClick();


                _sButtonClickTag = "GamePlayHome";
                if (!pause_HomeButton.GetComponent<ButtonScalingAnimation>())
                {
                    pause_HomeButton.AddComponent<ButtonScalingAnimation>();
                }
                pause_HomeButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(this.gameObject);
            }
            else if (pause_MG.GetComponent<GUITexture>().GetScreenRect().Contains(toucPos) && IsTutorialComplete())
            {
                SoundHandler.Instance.PlayButtonClick();

                _sButtonClickTag = "MoreGames";
                AdsManager.Instance.ShowMoreGames();
            }
            else if (pause_Close.GetComponent<GUITexture>().GetScreenRect().Contains(toucPos) && IsTutorialComplete())
            {
                SoundHandler.Instance.PlayButtonClick();
                _sButtonClickTag = "PauseCloseButton";
                pause_Close.GetComponent<ButtonScalingAnimation>().OnButtonClick(this.gameObject);
            }
        }
        else if (mGameState == eGAME_STATE.GameOverState)
        {
            if (TU_RetryButton.GetComponent<GUITexture>().GetScreenRect().Contains(toucPos))
            {
                SoundHandler.Instance.PlayButtonClick();
                _sButtonClickTag = "RetryButton";
                if (!TU_RetryButton.GetComponent<ButtonScalingAnimation>())
                {
                    TU_RetryButton.AddComponent<ButtonScalingAnimation>();
                }
                TU_RetryButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(this.gameObject);
                AdsManager.Instance.SetStatus(ReachedPage.Menu, 0);
            }
            else if (TU_HomeButton.GetComponent<GUITexture>().GetScreenRect().Contains(toucPos))
            {
                SoundHandler.Instance.PlayButtonClick();
                _sButtonClickTag = "GamePlayHome";
                if (!TU_HomeButton.GetComponent<ButtonScalingAnimation>())
                {
                    TU_HomeButton.AddComponent<ButtonScalingAnimation>();
                }
                TU_HomeButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(this.gameObject);
                AdsManager.Instance.SetStatus(ReachedPage.Menu, 0);
            }
            else if (TU_MG.GetComponent<GUITexture>().GetScreenRect().Contains(toucPos))
            {
                SoundHandler.Instance.PlayButtonClick();
                _sButtonClickTag = "MoreGames";
                AdsManager.Instance.ShowMoreGames();
            }
            if (TU_FB.GetComponent<GUITexture>().GetScreenRect().Contains(toucPos))
            {
                Debug.Log("Share MTS.....");
                FacebookHandler.Instance.Share();
                SoundHandler.Instance.PlayButtonClick();
                _sButtonClickTag = "GamePlayFB";
            }

        }
        else if (mGameState == eGAME_STATE.ShowAchievement)
        {
            if (A_closeBtn.GetComponent<GUITexture>().GetScreenRect().Contains(toucPos)
                       && GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TIMETRAIL)
            {
                SoundHandler.Instance.PlayButtonClick();
                AchievementPopUp.SetActive(false);
                mGameState = eGAME_STATE.PlayState;
                InGameUI.SetActive(true);
            }
            else if (I_Close.GetComponent<GUITexture>().GetScreenRect().Contains(toucPos)
                && Instructions.activeInHierarchy == true)
            {
                SoundHandler.Instance.PlayButtonClick();
                Instructions.SetActive(false);
                mGameState = eGAME_STATE.PlayState;
                InGameUI.SetActive(true);
            }
        }
    }
    #endregion

    #region FUNCTIONS
    /// <summary>
    /// Runs the action for the stored tag once the button animation has finished. Retry and home
    /// store the target scene name in GlobalVariables and load LoadingScene. Retry also sets
    /// GoatMenuHandler.isRetryPress first. The share tags only log, and MoreGames has no work here
    /// because the touch handler already called ShowMoreGames.
    /// </summary>
    public void ButtonClickAnimationComplete()
    {
        switch (_sButtonClickTag)
        {
            case "PauseButton":
                EnablePausePage();
                break;
            case "RetryButton":
                GoatMenuHandler.isRetryPress = true;

                GlobalVariables.g_sSceneToBeLoaded = "GoatSelectionScene";
                Application.LoadLevel("LoadingScene");
                break;
            case "PauseCloseButton":
                ClosePausePage();
                break;
            case "GamePlayHome":
                GlobalVariables.g_sSceneToBeLoaded = "GoatSelectionScene";
                Application.LoadLevel("LoadingScene");
                print("g_sHomeButton");
                break;
            case "GamePlayFB":
                Debug.Log("FB -- ");
                break;
            case "GameplayWhatsapp":
                Debug.Log("Whats app -- ");
                break;
            case "MessangerBtn":
                Debug.Log("Messanger -- ");

                break;
            case "GamePlayTwitter":
                Debug.Log("Twitter -- ");

                break;
            case "gPlusBtn":
                Debug.Log("G Plus");
                break;
            case "MoreGames":
                break;
        }
    }
    /// <summary>
    /// Opens a store search link through Application.OpenURL and then asks the ads manager for its
    /// more-games view.
    /// </summary>
    private void moregames()
    {
        Debug.Log("More Games");
        Application.OpenURL("market://search?q=pub:VeldaNix");
        AdsManager.Instance.ShowMoreGames();
    }
    /// <summary>
    /// Switching to PauseState makes InputHandler test the pause page buttons instead of the play
    /// buttons. The timer is hidden along with the HUD.
    /// </summary>
    void EnablePausePage()
    {
        PausePage.SetActive(true);
        mGameState = eGAME_STATE.PauseState;
        InGameUI.SetActive(false);
        TimerBase.SetActive(false);
    }

    /// <summary>
    /// Shows the HUD again, and the timer only in time trial. Hiding the pause page is left to
    /// PausePageHandler's animation.
    /// </summary>
    public void ClosePausePage()
    {
        InGameUI.SetActive(true);
        if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TIMETRAIL)
        {
            TimerBase.SetActive(true);
        }
        PausePage.GetComponent<PausePageHandler>().AnimateButtonAndDisable();
    }

    /// <summary>
    /// The fail sound plays immediately, and the timeout popup appears 1.5 seconds later.
    /// WaitForSeconds counts scaled time, so slow motion stretches the wait.
    /// </summary>
    IEnumerator SetToLevelFailState()
    {
        SoundHandler.Instance.playOnLevelFailed();
        yield return new WaitForSeconds(1.5f);
        InGameUI.SetActive(false);
        TimeOut.SetActive(true);

        Debug.Log("LevelFail");
    }
    /// <summary>
    /// Starts the fail sequence and hides any tutorial overlay. ShowRating goes 1, 2, then 3, which
    /// resets it to 0. The fail ad is scheduled at 2.8 seconds, after the popup has appeared at
    /// 1.5.
    /// </summary>
    public void OnTimeUp()
    {
        Debug.Log("OnTimeUp");

        StartCoroutine(SetToLevelFailState());
        ShowToturial(false);
        ShowRating++;
        if (ShowRating == 3)
        {
            ShowRating = 0;
            print("show rating here.............");
        }
        Invoke("levelFailAds", 2.8f);

    }
    /// <summary>
    /// Reports the level-fail page to the ads manager with a one second delay.
    /// </summary>
    void levelFailAds()
    {
        Debug.Log("607: HIIIIII");
        AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelFail, 1, 0);
    }
    void HandleCharacterController(eGAME_CONTROLLER mController)
    {
    }
    /// <summary>
    /// Starts slow motion at 0.75 time scale under CameraChangeState. LateUpdate then widens the
    /// view and eases time back to 1.
    /// </summary>
    void RotateCameraOnCarSelect()
    {
        mGameState = eGAME_STATE.CameraChangeState;
        Time.timeScale = 0.75f;
    }

    /// <summary>
    /// Ends the camera-change state at once, restoring PlayState and normal time scale without the
    /// gradual easing.
    /// </summary>
    void invokeForTimeScaleChannge()
    {
        mGameState = eGAME_STATE.PlayState;
        Time.timeScale = 1.0f;
    }
    /// <summary>
    /// Runs only on foot and when no switch is in progress. The car is tested first with a range of
    /// 4.5 units, so it wins over a bike within 4. Both ranges show CarEnableButton and hide the
    /// jump button. Outside both ranges the buttons are hidden once, tracked by mb_ButtonEnable.
    /// While driving, it only keeps CharacterEnableButton visible.
    /// </summary>
    void checkForEnablingCarButton()
    {
        if (mGameContoller == eGAME_CONTROLLER.Man && !_bChangingContoller)
        {
            Vector3 _Pos_mgCar = mg_Car.transform.position;
            // Stays at the origin when there is no bike. The distance computed from it is replaced
            // by 1000 below.
            Vector3 _Pos_mgBike = Vector3.zero;
            if (mg_Bike)
            {
                _Pos_mgBike = mg_Bike.transform.position;
            }
            Vector3 _Pos_mgCHController = CharacterController1.Instance.transform.position;

            float mfCarDistance = Vector3.Distance(_Pos_mgCar, _Pos_mgCHController);
            float mfBikeDistance = Vector3.Distance(_Pos_mgBike, _Pos_mgCHController);

            if (mg_Bike == null)
                mfBikeDistance = 1000;

            if (mfCarDistance < 4.5f)
            {

                if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TIMETRAIL)
                {
                    // In time trial, locked achievement 3 gains one progress point on every call
                    // that finds the car in range, not once per approach.
                    if (PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool + "" + (3)) == 0)
                    {
                        int val = PlayerPrefs.GetInt(GlobalVariables.g_sAchievementCurVal + "" + (3));
                        val++;
                        PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal + "" + (3), val);
                    }
                }

                JumpButton.GetComponent<GUITexture>().enabled = false;
                mb_ButtonEnable = true;
                CarEnableButton.SetActive(true);
                CharacterEnableButton.SetActive(false);
                HandleCharacterController(eGAME_CONTROLLER.Car);
            }
            else if (mfBikeDistance < 4f)
            {
               
                JumpButton.GetComponent<GUITexture>().enabled = false;
                mb_ButtonEnable = true;
                CarEnableButton.SetActive(true);
                CharacterEnableButton.SetActive(false);
                HandleCharacterController(eGAME_CONTROLLER.Bike);
            }
            else
            {

                if (mb_ButtonEnable)
                {
                    mb_ButtonEnable = false;
                    CarEnableButton.SetActive(false);
                    CharacterEnableButton.SetActive(false);
                }
            }
        }
        else if (mGameContoller == eGAME_CONTROLLER.Car || mGameContoller == eGAME_CONTROLLER.Bike)
        {
            if (!CharacterEnableButton.activeInHierarchy)
            {
                CharacterEnableButton.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Spawns a floating label at the hit point facing the main camera. The label text comes from
    /// getScoringValueBasedOnObjHit, which also adds the points. The label rises 1 unit in one
    /// second and fades over two, after which iTween calls destroyScoreObj on this object with the
    /// clone. The on-screen total is written after scoring, so it already includes the new points.
    /// </summary>
    public void onObjectCollided(eOBJECT_TYPE _objType, Vector3 pos)
    {
        if (!_3DScoringText)
            return;

        GameObject objScore = Instantiate(_3DScoringText) as GameObject;
        objScore.name = "Score";
        objScore.transform.position = pos;
        objScore.transform.LookAt(Camera.main.transform);
        objScore.GetComponent<TextMesh>().text = getScoringValueBasedOnObjHit(_objType);
        iTween.MoveBy(objScore, iTween.Hash("y", 1f, "time", 1.0f, "easetype", iTween.EaseType.linear));
        iTween.FadeTo(objScore, iTween.Hash("a", 0f, "time", 2.0f, "easetype", iTween.EaseType.linear, "oncomplete", "destroyScoreObj", "oncompletetarget", this.gameObject, "oncompleteparams", objScore));
        if (GameScoreDisplay)
        {
            GameScoreDisplay.GetComponent<GUIText>().text = string.Empty + m_iCurrentScore.ToString();
        }
    }
    /// <summary>
    /// Public because iTween reaches it by name as the fade's oncomplete target, passing the label
    /// clone to destroy.
    /// </summary>
    public void destroyScoreObj(GameObject _obj)
    {
        DestroyObject(_obj);
    }
    /// <summary>
    /// Removes any running tweens from ScoringText. Its position is reset only when at least one
    /// tween was found.
    /// </summary>
    void destroyItweenComponentsForCollidedObject()
    {
        //Destroying component and setting to the local postion
        Component[] itweeComponenets = ScoringText.GetComponents<iTween>();
        if (itweeComponenets != null && itweeComponenets.Length > 0)
        {
            foreach (Component t in itweeComponenets)
            {
                Destroy(t);
            }

            if (ScoringText)
            {
                //Resetting The Base
                ScoringText.transform.position = new Vector3(0.5f, -0.1f, 0);
            }
        }
    }
    /// <summary>
    /// Marks task tindex as done ("1") once its hit count reaches the target; with a target of 5,
    /// the fifth hit sets it. It then tests whether the level is won. In Jungle_Theme and
    /// Village_Theme, task1 to task4 say which tasks this level uses, and the level wins when the
    /// TASK flags match that pattern. Other scenes need all four flags set.
    /// </summary>
    private void SetToTaskHandler(int tindex, int missionTask, int totalTask)
    {
        if (missionTask >= totalTask)
        {
            TaskHandler.Instance.TASK[tindex] = "1";
            Debug.Log("1St Task Complete" + tindex);
        }

        // Example: in Village_Theme with task flags 1, 1, 0, 0, the level completes when TASK
        // reads "1", "1", "0", "0", that is, both active tasks done.
        if (Application.loadedLevelName == "Jungle_Theme")
        {
            if (TaskHandler.Instance.task1 == 0 && TaskHandler.Instance.task2 == 0 && TaskHandler.Instance.task3 == 0 && TaskHandler.Instance.task4 == 1)
            {
                print("here" + TaskHandler.Instance.task4 + "" + TaskHandler.Instance.mtFourth);
                //TASK 0 0 0 1
                if (TaskHandler.Instance.TASK[0].Equals("0") && TaskHandler.Instance.TASK[1].Equals("0") && TaskHandler.Instance.TASK[2].Equals("0") && TaskHandler.Instance.TASK[3].Equals("1"))
                {
                    StartCoroutine(SetToLevelState());
                }

            }
            else if (TaskHandler.Instance.task1 == 0 && TaskHandler.Instance.task2 == 0 && TaskHandler.Instance.task3 == 1 && TaskHandler.Instance.task4 == 1)
            {
                //TASK 0 0 1 1
                if (TaskHandler.Instance.TASK[0].Equals("0") && TaskHandler.Instance.TASK[1].Equals("0") && TaskHandler.Instance.TASK[2].Equals("1") && TaskHandler.Instance.TASK[3].Equals("1"))
                {
                    StartCoroutine(SetToLevelState());
                }
            }
            else if (TaskHandler.Instance.task1 == 0 && TaskHandler.Instance.task2 == 1 && TaskHandler.Instance.task3 == 1 && TaskHandler.Instance.task4 == 1)
            {
                //TASK 0 1 1 1   
                if (TaskHandler.Instance.TASK[0].Equals("0") && TaskHandler.Instance.TASK[1].Equals("1") && TaskHandler.Instance.TASK[2].Equals("1") && TaskHandler.Instance.TASK[3].Equals("1"))
                {
                    StartCoroutine(SetToLevelState());
                }
            }
            else if (TaskHandler.Instance.task1 == 1 && TaskHandler.Instance.task2 == 1 && TaskHandler.Instance.task3 == 1 && TaskHandler.Instance.task4 == 1)
            {
                //TASK 1 1 1 1
                if (TaskHandler.Instance.TASK[0].Equals("1") && TaskHandler.Instance.TASK[1].Equals("1") && TaskHandler.Instance.TASK[2].Equals("1") && TaskHandler.Instance.TASK[3].Equals("1"))
                {
                    StartCoroutine(SetToLevelState());
                }
            }
            else if (TaskHandler.Instance.TASK[0].Equals("1") && TaskHandler.Instance.TASK[1].Equals("1") && TaskHandler.Instance.TASK[2].Equals("1") && TaskHandler.Instance.TASK[3].Equals("1"))
            {
                StartCoroutine(SetToLevelState());
            }
        }
        else if (Application.loadedLevelName == "Village_Theme")
        {
            if (TaskHandler.Instance.task1 == 1 && TaskHandler.Instance.task2 == 0 && TaskHandler.Instance.task3 == 0 && TaskHandler.Instance.task4 == 0)
            {
                //TASK 1 0 0 0
                if (TaskHandler.Instance.TASK[0].Equals("1") && TaskHandler.Instance.TASK[1].Equals("0") && TaskHandler.Instance.TASK[2].Equals("0") && TaskHandler.Instance.TASK[3].Equals("0"))
                {
                    StartCoroutine(SetToLevelState());
                }
            }
            else if (TaskHandler.Instance.task1 == 1 && TaskHandler.Instance.task2 == 1 && TaskHandler.Instance.task3 == 0 && TaskHandler.Instance.task4 == 0)
            {
                //TASK 1 1 0 0   
                if (TaskHandler.Instance.TASK[0].Equals("1") && TaskHandler.Instance.TASK[1].Equals("1") && TaskHandler.Instance.TASK[2].Equals("0") && TaskHandler.Instance.TASK[3].Equals("0"))
                {
                    StartCoroutine(SetToLevelState());
                }
            }
            else if (TaskHandler.Instance.task1 == 1 && TaskHandler.Instance.task2 == 1 && TaskHandler.Instance.task3 == 1 && TaskHandler.Instance.task4 == 0)
            {
                //TASK 1 1 1 0 
                if (TaskHandler.Instance.TASK[0].Equals("1") && TaskHandler.Instance.TASK[1].Equals("1") && TaskHandler.Instance.TASK[2].Equals("1") && TaskHandler.Instance.TASK[3].Equals("0"))
                {
                    StartCoroutine(SetToLevelState());
                }
            }
            else if (TaskHandler.Instance.task1 == 1 && TaskHandler.Instance.task2 == 1 && TaskHandler.Instance.task3 == 1 && TaskHandler.Instance.task4 == 1)
            {
                //TASK 1 1 1 1
                if (TaskHandler.Instance.TASK[0].Equals("1") && TaskHandler.Instance.TASK[1].Equals("1") && TaskHandler.Instance.TASK[2].Equals("1") && TaskHandler.Instance.TASK[3].Equals("1"))
                {
                    StartCoroutine(SetToLevelState());
                }
            }
            else if (TaskHandler.Instance.TASK[0].Equals("1") && TaskHandler.Instance.TASK[1].Equals("1") && TaskHandler.Instance.TASK[2].Equals("1") && TaskHandler.Instance.TASK[3].Equals("1"))
            {
                StartCoroutine(SetToLevelState());
            }
        }
        else if (TaskHandler.Instance.TASK[0].Equals("1") && TaskHandler.Instance.TASK[1].Equals("1") && TaskHandler.Instance.TASK[2].Equals("1") && TaskHandler.Instance.TASK[3].Equals("1"))
        {
            StartCoroutine(SetToLevelState());
        }

    }
    /// <summary>
    /// Hides the HUD and sets GameWinState at once. That ends play-button input, and the two
    /// ScoringFor methods stop adding points because they check PlayState.
    /// getScoringValueBasedOnObjHit has no state check. The popup appears after 1.5 seconds, the
    /// sound plays with it, and the ad follows 2.5 seconds later.
    /// </summary>
    IEnumerator SetToLevelState()
    {
        InGameUI.SetActive(false);
        mGameState = eGAME_STATE.GameWinState;
        yield return new WaitForSeconds(1.5f);
        LevelComplete.SetActive(true);
        Debug.Log("Level Complete");
        Invoke("levelCompleteAds", 2.5f);
       
        SoundHandler.Instance.playOnLevelComplete();
    }
    /// <summary>
    /// Reports the level-complete page to the ads manager with a one second delay.
    /// </summary>
    void levelCompleteAds()
    {
        Debug.Log("Levelcomplete ads");
        AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, 1, 0);
    }
    #endregion

    #region Collection Handler

    /// <summary>
    /// For each object type it plays a hit sound and picks a point value. In time trial it may also
    /// advance a task counter or achievement counter. Task 0 counts green plants, fruit shops and
    /// bicycles; task 1 counts red jungle flowers, carts and barricades; task 2 counts banana trees
    /// and CITY_Humans; task 3 counts sunflowers and street lamps. A type not listed plays no sound
    /// and adds 0, returning "+0".
    /// </summary>
    private string getScoringValueBasedOnObjHit(eOBJECT_TYPE mObjectType)
    {
        Debug.Log(mObjectType);
        float val = 0;
        string _scoringText = string.Empty;
        switch (mObjectType)
        {
            case eOBJECT_TYPE.JUNGLE_SMALLPLANT:
                SoundHandler.Instance.PlayHitWood();
                _scoringText = "Smallplant ";
                val = 10;
                break;

            case eOBJECT_TYPE.JUNGLE_GREENPLANT:
                SoundHandler.Instance.PlayHitWood();
                _scoringText = "Flower ";
                val = 5;
                // Task counters advance only in time trial, only while that task is unfinished,
                // and only if the level uses it (task1 non-zero).
                if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TIMETRAIL)
                {
                    if (TaskHandler.Instance.TASK[0].Equals("0") && TaskHandler.Instance.task1 != 0)
                    {
                        TaskHandler.Instance.mtFrist += 1;
                        SetToTaskHandler(0, TaskHandler.Instance.mtFrist, TaskHandler.Instance.mFrist[TaskHandler.Instance.currentTaskIndex]);
                    }
                }
                break;
            case eOBJECT_TYPE.JUNGLE_REDFLOWER:
                SoundHandler.Instance.PlayHitSteel();
                _scoringText = "Flower ";
                val = 5;
                if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TIMETRAIL)
                {
                    if (TaskHandler.Instance.TASK[1].Equals("0") && TaskHandler.Instance.task2 != 0)
                    {
                        TaskHandler.Instance.mtSecond += 1;
                        SetToTaskHandler(1, TaskHandler.Instance.mtSecond, TaskHandler.Instance.mSecond[TaskHandler.Instance.currentTaskIndex]);
                    }
                }
                break;
            case eOBJECT_TYPE.JUNGLE_BANANA_TREE:
                SoundHandler.Instance.PlayHitWood();
                _scoringText = "Banana Tree ";
                val = 10;
                if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TIMETRAIL)
                {
                    if (TaskHandler.Instance.TASK[2].Equals("0") && TaskHandler.Instance.task3 != 0)
                    {
                        TaskHandler.Instance.mtThird += 1;
                        SetToTaskHandler(2, TaskHandler.Instance.mtThird, TaskHandler.Instance.mThird[TaskHandler.Instance.currentTaskIndex]);
                    }
                }
                break;
            case eOBJECT_TYPE.JUNGLE_SUNFLOWER:
                SoundHandler.Instance.PlayHitSteel();
                _scoringText = "Sun Flower ";
                val = 5;
                if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TIMETRAIL)
                {
                    if (TaskHandler.Instance.TASK[3].Equals("0") && TaskHandler.Instance.task4 != 0)
                    {
                        TaskHandler.Instance.mtFourth += 1;
                        SetToTaskHandler(3, TaskHandler.Instance.mtFourth, TaskHandler.Instance.mFourth[TaskHandler.Instance.currentTaskIndex]);
                    }
                }
                break;
            case eOBJECT_TYPE.WOODENBOX:
                SoundHandler.Instance.PlayHitBox();
                _scoringText = "Wooden Box ";
                val = 5;
                break;
            case eOBJECT_TYPE.APPLE_FRUIT_BOX:
                SoundHandler.Instance.PlayHitSteel();
                _scoringText = "Apple Box ";
                val = 5;
                break;
            case eOBJECT_TYPE.MANGO_BOX:
                SoundHandler.Instance.PlayHitSteel();

                val = 5;
                _scoringText = "Mango Box ";
                break;
            case eOBJECT_TYPE.WATERMELON_BOX:
                SoundHandler.Instance.PlayHitSteel();
                _scoringText = "WaterMelon Box ";

                val = 10;
                break;
            case eOBJECT_TYPE.CART:
                SoundHandler.Instance.PlayHitWood();

                _scoringText = "Cart ";
                val = 10;
                if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TIMETRAIL)
                {
                    if (TaskHandler.Instance.TASK[1].Equals("0") && TaskHandler.Instance.task2 != 0)
                    {
                        TaskHandler.Instance.mtSecond += 1;
                        SetToTaskHandler(1, TaskHandler.Instance.mtSecond, TaskHandler.Instance.mSecond[TaskHandler.Instance.currentTaskIndex]);
                    }
                }
                break;
            case eOBJECT_TYPE.CART_WHEEL:
                SoundHandler.Instance.PlayHitWood();
                _scoringText = "Cart Wheel ";
                val = 15;
                break;
            case eOBJECT_TYPE.BANANA_TREE:
                SoundHandler.Instance.PlayHitWood();
                _scoringText = "Banana Tree ";
                val = 10;
                if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TIMETRAIL)
                {
                    if (TaskHandler.Instance.TASK[2].Equals("0") && TaskHandler.Instance.task3 != 0)
                    {
                        TaskHandler.Instance.mtThird += 1;
                        SetToTaskHandler(2, TaskHandler.Instance.mtThird, TaskHandler.Instance.mThird[TaskHandler.Instance.currentTaskIndex]);
                    }
                    if (PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool + "" + (6)) == 0)
                    {
                        int val1 = PlayerPrefs.GetInt(GlobalVariables.g_sAchievementCurVal + "" + (6));
                        val1++;
                        PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal + "" + (6), val1);
                    }
                }
                break;
            case eOBJECT_TYPE.FENCE:
                SoundHandler.Instance.PlayHitTRafficLight();
                _scoringText = "Fence ";
                val = 10;
                break;
            case eOBJECT_TYPE.CABBAGE:
                SoundHandler.Instance.PlayHitSteel();
                _scoringText = "Cabbage ";
                val = 5;
                break;
            case eOBJECT_TYPE.PUMPKIN:
                SoundHandler.Instance.PlayHitSteel();
                _scoringText = "Pumpkin ";
                val = 5;
                break;
            case eOBJECT_TYPE.GRAPES:
                SoundHandler.Instance.PlayHitSteel();
                _scoringText = "Grapes ";
                val = 10;
                break;
            case eOBJECT_TYPE.REDFLOWER:
                SoundHandler.Instance.PlayHitSteel();
                _scoringText = "Flower ";
                val = 10;
                break;
            case eOBJECT_TYPE.SUNFLOWER:
                SoundHandler.Instance.PlayHitSteel();
                _scoringText = "Sun Flower ";
                val = 5;
                if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TIMETRAIL)
                {
                    if (TaskHandler.Instance.TASK[3].Equals("0") && TaskHandler.Instance.task4 != 0)
                    {
                        TaskHandler.Instance.mtFourth += 1;
                        SetToTaskHandler(3, TaskHandler.Instance.mtFourth, TaskHandler.Instance.mFourth[TaskHandler.Instance.currentTaskIndex]);
                    }
                }
                break;
            case eOBJECT_TYPE.WOOD:
                SoundHandler.Instance.PlayHitWood();
                _scoringText = "Wood Bunch ";
                val = 10;
                break;
            case eOBJECT_TYPE.BARREL:
                SoundHandler.Instance.PlayHitWood();
                _scoringText = "Barrel ";
                val = 5;
                break;
            case eOBJECT_TYPE.FRUIT_SHOP:
                SoundHandler.Instance.PlayHitBox();
                _scoringText = "Fruit Shop ";
                val = 20;
                // Example in time trial with task 1 active: +20 score, mtFrist + 1 checked against
                // mFrist[currentTaskIndex], achievement 4 progress + 1, and the return value
                // "+20".
                if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TIMETRAIL)
                {
                    if (TaskHandler.Instance.TASK[0].Equals("0") && TaskHandler.Instance.task1 != 0)
                    {
                        TaskHandler.Instance.mtFrist += 1;
                        SetToTaskHandler(0, TaskHandler.Instance.mtFrist, TaskHandler.Instance.mFrist[TaskHandler.Instance.currentTaskIndex]);
                    }
                    if (PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool + "" + (4)) == 0)
                    {
                        int val1 = PlayerPrefs.GetInt(GlobalVariables.g_sAchievementCurVal + "" + (4));
                        val1++;
                        PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal + "" + (4), val1);
                    }
                }
                break;
            case eOBJECT_TYPE.POT:
                SoundHandler.Instance.PlayHitSteel();
                _scoringText = "Pot ";
                val = 10;
                break;
            case eOBJECT_TYPE.WOODEN_BUCKET:
            case eOBJECT_TYPE.WOODEN_BOX_1:
            case eOBJECT_TYPE.WOODEN_BOX_2:
            case eOBJECT_TYPE.WOODEN_BOX_3:
                SoundHandler.Instance.PlayHitTRafficLight();
                _scoringText = "Wooden Box ";
                val = 5;
                if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TIMETRAIL)
                {
                    // Buckets share the box sound and score but do not count toward achievement 5;
                    // the three box types do.
                    if (mObjectType != eOBJECT_TYPE.WOODEN_BUCKET)
                    {
                        if (PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool + "" + (5)) == 0)
                        {
                            int val1 = PlayerPrefs.GetInt(GlobalVariables.g_sAchievementCurVal + "" + (5));
                            val1++;
                            PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal + "" + (5), val1);
                        }
                    }

                }
                break;
            case eOBJECT_TYPE.CITY_BARRICADE:
                SoundHandler.Instance.PlayHitWood();
                _scoringText = "Barricade ";
                val = 5;
                if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TIMETRAIL)
                {
                    // The city task cases check only the TASK flag, not whether the level uses
                    // that task.
                    if (TaskHandler.Instance.TASK[1].Equals("0"))
                    {
                        TaskHandler.Instance.mtSecond += 1;
                        SetToTaskHandler(1, TaskHandler.Instance.mtSecond, TaskHandler.Instance.mSecond[TaskHandler.Instance.currentTaskIndex]);
                    }
                }
                break;
            case eOBJECT_TYPE.CITY_BICYCLE:
                SoundHandler.Instance.PlayHitSteel();
                _scoringText = "BiCycle ";
                val = 20;
                if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TIMETRAIL)
                {
                    if (TaskHandler.Instance.TASK[0].Equals("0"))
                    {
                        TaskHandler.Instance.mtFrist += 1;
                        SetToTaskHandler(0, TaskHandler.Instance.mtFrist, TaskHandler.Instance.mFrist[TaskHandler.Instance.currentTaskIndex]);
                    }
                }
                break;
            case eOBJECT_TYPE.CITY_DUSTBIN:
                SoundHandler.Instance.PlayHitBox();
                _scoringText = "DustBin ";
                val = 10;
                break;
            case eOBJECT_TYPE.CITY_FIREHYDRANT:
                SoundHandler.Instance.PlayHitBox();
                _scoringText = "Fire Hydrant ";
                val = 5;
                break;
            case eOBJECT_TYPE.CITY_GARBBAGEBAG:
                SoundHandler.Instance.PlayHitWood();
                _scoringText = "Bag ";
                val = 5;
                break;
            case eOBJECT_TYPE.CITY_GARBBAGECOLLECTOR:
                SoundHandler.Instance.PlayHitBox();
                _scoringText = "Garbbage Collector ";
                val = 10;
                break;
            case eOBJECT_TYPE.CITY_MAILBOX:
                SoundHandler.Instance.PlayHitBox();
                _scoringText = "Mail Box ";
                val = 15;
                break;
            case eOBJECT_TYPE.CITY_PAPERBOX:
                SoundHandler.Instance.PlayHitBox();
                _scoringText = "Papaer Box ";
                val = 5;
                break;
            case eOBJECT_TYPE.CITY_PATHBLOCKER:
                SoundHandler.Instance.PlayHitBox();
                _scoringText = "Path Blocker ";
                val = 5;
                break;
            case eOBJECT_TYPE.CITY_STREETLAMP:
                SoundHandler.Instance.PlayHitSteel();
                _scoringText = "StreetLight ";
                val = 5;
                if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TIMETRAIL)
                {
                    if (TaskHandler.Instance.TASK[3].Equals("0"))
                    {
                        TaskHandler.Instance.mtFourth += 1;
                        SetToTaskHandler(3, TaskHandler.Instance.mtFourth, TaskHandler.Instance.mFourth[TaskHandler.Instance.currentTaskIndex]);
                    }
                }
                break;
            case eOBJECT_TYPE.CITY_WOODENCARTE:
                SoundHandler.Instance.PlayHitWood();
                _scoringText = "Wooden Box ";
                val = 10;
                break;
            case eOBJECT_TYPE.CITY_Humans:
                _scoringText = "Traffic Light ";
                val = 10;
                SoundHandler.Instance.PlayHitTRafficLight();
                if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TIMETRAIL)
                {
                    if (TaskHandler.Instance.TASK[2].Equals("0"))
                    {
                        TaskHandler.Instance.mtThird += 1;
                        SetToTaskHandler(2, TaskHandler.Instance.mtThird, TaskHandler.Instance.mThird[TaskHandler.Instance.currentTaskIndex]);
                    }
                    if (PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool + "" + (7)) == 0)
                    {
                        int val1 = PlayerPrefs.GetInt(GlobalVariables.g_sAchievementCurVal + "" + (7));
                        val1++;
                        PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal + "" + (7), val1);
                    }
                }
                break;
            // All fourteen street sign types score the same 5 points and feed the same achievement
            // 10 counter.
            case eOBJECT_TYPE.CITY_STREETSIGN_1:
            case eOBJECT_TYPE.CITY_STREETSIGN_2:
            case eOBJECT_TYPE.CITY_STREETSIGN_3:
            case eOBJECT_TYPE.CITY_STREETSIGN_4:
            case eOBJECT_TYPE.CITY_STREETSIGN_5:
            case eOBJECT_TYPE.CITY_STREETSIGN_6:
            case eOBJECT_TYPE.CITY_STREETSIGN_7:
            case eOBJECT_TYPE.CITY_STREETSIGN_8:
            case eOBJECT_TYPE.CITY_STREETSIGN_9:
            case eOBJECT_TYPE.CITY_STREETSIGN_10:
            case eOBJECT_TYPE.CITY_STREETSIGN_11:
            case eOBJECT_TYPE.CITY_STREETSIGN_12:
            case eOBJECT_TYPE.CITY_STREETSIGN_13:
            case eOBJECT_TYPE.CITY_STREETSIGN_14:
                _scoringText = "Sign Board ";
                val = 5;
                SoundHandler.Instance.PlayHitSteel();
                if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TIMETRAIL)
                {
                    if (PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool + "" + (10)) == 0)
                    {
                        int val1 = PlayerPrefs.GetInt(GlobalVariables.g_sAchievementCurVal + "" + (10));
                        val1++;
                        PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal + "" + (10), val1);
                    }
                }
                break;
        }
        // Replaces the type label chosen above, so the floating text shows only the points, for
        // example "+15" for a mail box.
        _scoringText = "+" + val;
        m_iCurrentScore += (int)val;
        print("Score Adding " + val+"currentscore"+m_iCurrentScore);
        PlayerPrefs.SetInt(GlobalVariables.g_sCurrentScore, m_iCurrentScore);

        // Achievements 1 and 2 track the running score itself rather than a count, so their
        // progress is overwritten with the current total while they are locked.
        if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TIMETRAIL)
        {
            if (PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool + "" + (1)) == 0)
            {
                PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal + "" + (1), m_iCurrentScore);
            }
            if (PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool + "" + (2)) == 0)
            {
                PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal + "" + (2), m_iCurrentScore);
            }
        }
        return _scoringText;
    }
    /// <summary>
    /// A car hit is worth 25 and any other hit 20. In time trial the matching achievement counter
    /// (8 for cars, 9 otherwise) is bumped even outside PlayState. The score itself only changes
    /// during play.
    /// </summary>
    public void ScoringForCarAndHumanHit(bool isCar)
    {
        int val = 0;
        int val1 = 0;

        if (isCar)
        {
            val = 25;
            if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TIMETRAIL)
            {
                if (PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool + "" + (8)) == 0)
                {
                    val1 = PlayerPrefs.GetInt(GlobalVariables.g_sAchievementCurVal + "" + (8));
                    val1++;
                    PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal + "" + (8), val1);
                }
            }
        }
        else
        {
            val = 20;

            if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TIMETRAIL)
            {
                if (PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool + "" + (9)) == 0)
                {
                    val1 = PlayerPrefs.GetInt(GlobalVariables.g_sAchievementCurVal + "" + (9));
                    val1++;
                    PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal + "" + (9), val1);
                }
            }
        }
        if (mGameState == eGAME_STATE.PlayState)
        {
            m_iCurrentScore += val;
            PlayerPrefs.SetInt(GlobalVariables.g_sCurrentScore, m_iCurrentScore);
        }

        if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TIMETRAIL)
        {
            if (PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool + "" + (1)) == 0)
            {
                PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal + "" + (1), m_iCurrentScore);
            }
            if (PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool + "" + (2)) == 0)
            {
                PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal + "" + (2), m_iCurrentScore);
            }
        }
    }
    /// <summary>
    /// Scores 20 in play and shares achievement 9 with the non-car branch of
    /// ScoringForCarAndHumanHit, so both kinds of hit advance the same counter.
    /// </summary>
    public void ScoringForGoatCollsion()
    {
        int val = 0;
        int val1 = 0;

        val = 20;

        if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TIMETRAIL)
        {
            if (PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool + "" + (9)) == 0)
            {
                val1 = PlayerPrefs.GetInt(GlobalVariables.g_sAchievementCurVal + "" + (9));
                val1++;
                PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal + "" + (9), val1);
            }
        }

        if (mGameState == eGAME_STATE.PlayState)
        {
            m_iCurrentScore += val;
            PlayerPrefs.SetInt(GlobalVariables.g_sCurrentScore, m_iCurrentScore);
        }
        if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TIMETRAIL)
        {
            if (PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool + "" + (1)) == 0)
            {
                PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal + "" + (1), m_iCurrentScore);
            }
            if (PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool + "" + (2)) == 0)
            {
                PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal + "" + (2), m_iCurrentScore);
            }
        }
    }
    /// <summary>
    /// Called every LateUpdate during time-trial play. For each locked achievement from 1 to
    /// m_iTotalAchievements it compares the stored progress with the stored target. Example: target
    /// 50 and progress 52 sets the unlock flag to 1 and plays the unlock animation. The flag then
    /// excludes that achievement, so it fires only once.
    /// </summary>
    private void checkForAchievementsComplete()
    {
        if (AchievementsHandler.Instance == null)
            return;
        string _AchievementBoolKey;
        string _CurrentValKey;
        for (int i = 1; i <= m_iTotalAchievements; i++)
        {
            _AchievementBoolKey = GlobalVariables.g_sAchievementBool + "" + (i);
            if (PlayerPrefs.GetInt(_AchievementBoolKey) == 0)
            {
                _CurrentValKey = GlobalVariables.g_sAchievementCurVal + "" + (i);
                int mTargetVal=PlayerPrefs.GetInt(GlobalVariables.g_sAchievementTarget + "" + (i));
                int mCurrentValOfThisAchievement = PlayerPrefs.GetInt(_CurrentValKey);
                if (mTargetVal <= mCurrentValOfThisAchievement)
                {
                    PlayerPrefs.SetInt(_AchievementBoolKey, 1);
                    ShowAchievementUnlock(i);
                }
            }
        }
    }
    /// <summary>
    /// The guard returns only when both the AchievementsHandler and AchievementAnimationScript
    /// instances are missing. Otherwise the unlock number is passed to the animation script.
    /// </summary>
    private void ShowAchievementUnlock(int achievemntUnlockedVal)
    {
        if (AchievementsHandler.Instance == null && AchievementAnimationScript.Instance == null)
            return;
        AchievementAnimationScript.Instance.StartAnimationForAchievements(achievemntUnlockedVal);
    }
    /// <summary>
    /// During CameraChangeState with slowed time, the view widens by 0.5 degrees per frame toward
    /// 60. Ten frames of delay come first, then the time scale rises by 0.02 per frame. From 0.75
    /// that takes about 13 frames, after which the view is set to 60, time to 1 and the state to
    /// PlayState. The early return skips the achievement check for those frames.
    /// </summary>
    void LateUpdate()
    {
        if (mGameState == eGAME_STATE.CameraChangeState)
        {
            if (Time.timeScale < 1.0f)
            {
                if (Camera.main.fieldOfView < 60f)
                {
                    Camera.main.fieldOfView += 0.5f;
                }

                if (mf_TimerForDelay < mf_TargetTimer)
                {
                    mf_TimerForDelay += .05f;
                    return;
                }
                else
                {
                    Time.timeScale += .02f;
                    if (Time.timeScale >= 1.0f)
                    {
                        Camera.main.fieldOfView = 60f;
                        mf_TimerForDelay = 0;
                        Time.timeScale = 1.0f;
                        mGameState = eGAME_STATE.PlayState;
                    }
                }
            }
        }
        // Achievement checks run only in time trial and only in PlayState, so paused, won or
        // camera-change frames are skipped.
        if (GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TIMETRAIL)
        {
            if (mGameState == eGAME_STATE.PlayState)
            {
                checkForAchievementsComplete();
            }
        }
    }
    /// <summary>
    /// Applies the follow distance, height and look angle for mi_CameraID. Id 1 is 3 by 1.5,
    /// widened to 4.5 in a car or on a bike. Id 2 is 2 by 0.7, or 1.2 by 0.5 in a car only. Id 3 is
    /// 4 by 1.25 with the look target turned 10 degrees. Any other id leaves the camera unchanged.
    /// </summary>
    void ChangeCamera()
    {
        cameraLookAt = GameObject.Find("CamLookAt");
        switch (mi_CameraID)
        {
            case 1:
                CameraObjScript.distance = 3;
                CameraObjScript.height = 1.5f;
                if (cameraLookAt)
                {
                    cameraLookAt.transform.localEulerAngles = Vector3.zero;
                }
                if (mGameContoller == eGAME_CONTROLLER.Car || mGameContoller == eGAME_CONTROLLER.Bike)
                {
                    print("no 1");
                    CameraObjScript.distance = 4.5f;
                    CameraObjScript.height = 1.5f;
                    if (cameraLookAt)
                    {
                        cameraLookAt.transform.localEulerAngles = Vector3.zero;
                    }
                }
                break;
            case 2:
                print("no 3");
                CameraObjScript.distance = 2f;
                CameraObjScript.height = 0.7f;
                if (cameraLookAt)
                {
                    cameraLookAt.transform.localEulerAngles = Vector3.zero;
                }
                if (mGameContoller == eGAME_CONTROLLER.Car)
                {
                    CameraObjScript.distance = 1.2f;
                    CameraObjScript.height = 0.5f;
                    cameraLookAt.transform.localEulerAngles = Vector3.zero;
                }
                break;
            case 3:
                print("no 3");
                CameraObjScript.distance = 4f;
                CameraObjScript.height = 1.25f;
                if (cameraLookAt)
                {
                    cameraLookAt.transform.localEulerAngles = new Vector3(0, -10, 0);
                }
                break;
        }
    }
    /// <summary>
    /// After delaytime, it commits the new controller and clears the switching flag. It hides the
    /// goat's shadow if found, and parents the character to the chosen vehicle so it moves with it.
    /// It then starts the vehicle's rotation animation, turns off the vehicle's rigid body through
    /// CarUserControl and starts the driving animation. The state becomes CameraChangeState right
    /// away, while the slow-motion that LateUpdate eases out begins 0.8 seconds later.
    /// </summary>
    IEnumerator EnableParticleForCarEnabling(float delaytime, eGAME_CONTROLLER controllerState)
    {
        yield return new WaitForSeconds(delaytime);
        mGameContoller = controllerState;
        _bChangingContoller = false;
        if (GameObject.Find("Goat_Shadow"))
        {
            // Once hidden, the shadow can no longer be found by name, so later switches skip this
            // step.
            GameObject.Find("Goat_Shadow").SetActive(false);
        }
        mGameState = eGAME_STATE.CameraChangeState;
        if (mGameContoller == eGAME_CONTROLLER.Car)
        {
            CharacterController1.Instance.transform.parent = mg_Car.transform;
            mg_Car.GetComponent<ObjectRotationScript>().RotateCarForAnimation();
        }
        else if (mGameContoller == eGAME_CONTROLLER.Bike)
        {
            CharacterController1.Instance.transform.parent = mg_Bike.transform;

            mg_Bike.GetComponent<ObjectRotationScript>().RotateCarForAnimation();
        }
        CarUserControl.Instance.SetRigidBodyForCar(false);
        CharacterController1.Instance.EnableCarDrivingAnimation();
        Invoke("InvokeCarEnablingAnimationAfterDelay", .8f);
    }
    /// <summary>
    /// Runs 0.8 seconds after the switch. It starts the slow-motion and applies the camera preset
    /// again, so the current mi_CameraID now uses the vehicle distances.
    /// </summary>
    void InvokeCarEnablingAnimationAfterDelay()
    {
        RotateCameraOnCarSelect();
        ChangeCamera();
    }

    #endregion
}

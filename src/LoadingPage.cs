/*
 * Shows a loading screen that survives the scene change it triggers. Start waits a randomly chosen
 * 0.25, 0.95 or 1.3 seconds and then loads g_sSceneToBeLoaded. Meanwhile Update eases the bar
 * toward full, and OnGUI draws the bar and turns progress into a percentage. When that percentage
 * passes 99, the page notifies the menu code for the loaded scene and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class LoadingPage : MonoBehaviour {

    static LoadingPage _instance;

    public Texture2D[] LoadingBar;
    public GUIStyle fontStyle;
    public GameObject dLight;

    /// <summary>
    /// Indexed by Random.Range(0, 3), whose integer upper bound is exclusive, so each of the three
    /// entries can be picked.
    /// </summary>
    private float[] waitTime = { 0.25f, 0.95f, 1.3f };
    float progress;
    float endProgress;
    bool isProgressBar;

    public int xpos;
    public int ypos;
    public int xpos1;
    public int ypos1;

    int proStatus;

    #region Get_Instance
    public static LoadingPage Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<LoadingPage>();
            }
            return _instance;
        }
    }
    #endregion
    
    
    #region unity
    /// <summary>
    /// Keeps one instance across loads. A second copy destroys its own object, and the first is
    /// marked DontDestroyOnLoad so it outlives ChangeScene.
    /// </summary>
    public void Awake()
    {
        if (_instance != null && _instance != this)
        {
            Destroy(this.gameObject);
        }
        else
        {
            DontDestroyOnLoad(this.gameObject);
            _instance = this;
        }
    }
    void Start()
    {

            GameManager.Instance.isLoadingPageEnable = true;

        proStatus = 0;
        endProgress = 1.0f;
        StartCoroutine(ProgressBarHandler(Random.Range(0, 3)));
    }

    void ChangeScene()
    {
        Application.LoadLevel(GlobalVariables.g_sSceneToBeLoaded);
    }

    /// <summary>
    /// The bar animates during the wait and pauses on the frame the load is requested. It resumes
    /// after a zero-second yield, so Update can finish the bar in the new scene.
    /// </summary>
    private IEnumerator ProgressBarHandler(int rNumber)
    {
        isProgressBar = true;
        yield return new WaitForSeconds(waitTime[rNumber]);
        isProgressBar = false;
        ChangeScene();
        yield return new WaitForSeconds(0);
        isProgressBar = true;
    }

    void Update()
    {
        if (!isProgressBar)
        {
            return;
        }
        // Each frame closes 0.8 × deltaTime of the remaining gap, about 1.3% at 60 fps, so
        // progress approaches 1.0 without passing it.
        progress = Mathf.Lerp(progress, endProgress, Time.deltaTime * 0.8f);
        // proStatus passes 99 only once progress rounds to 1.0. The page is then closed, and the
        // scene loaded unless it already is.
        if (proStatus > 99)
        {
            CloseLoadingPage();
            if (Application.loadedLevelName != GlobalVariables.g_sSceneToBeLoaded)
                ChangeScene();
        }
    }


    void OnGUI()
    {
        // Nothing is drawn until the first bar texture is assigned; LoadingBar needs at least two
        // entries.
        if (LoadingBar[0] == null)
            return;
        ScaleController.setGUIScale();
        GUI.DrawTexture(new Rect(441, 482, 450, 480), LoadingBar[0]);

        // The group clips the full-width fill texture. Progress 0.5 gives a 201-pixel group, so
        // the left half of the fill shows and the label reads 50%.
        GUI.BeginGroup(new Rect(463, 700, 402 * progress, 37));
        GUI.DrawTexture(new Rect(0, 0, 402, 37), LoadingBar[1]);
        GUI.EndGroup();
        // proStatus is set only here, so Update's finishing check depends on OnGUI having run.
        proStatus = System.Convert.ToInt16(progress * 100);
        GUI.Label(new Rect(604 + xpos, 485 + ypos, 100, 100), proStatus.ToString("0") + "%", fontStyle);

    }
    #endregion




    /// <summary>
    /// Only the goat selection scene triggers menu setup. The three theme scenes and any other name
    /// just clear the loading flag set in Start.
    /// </summary>
    void RequestToLoad(string _level)
    {
        switch (_level)
        {
            case "GoatSelectionScene":
                GoatMenuHandler.Instance.GoatMenuScene();
                break;

            case "Village_Theme":

                break;

            case "City_Theme":

                break;

            case "Jungle_Theme":

                break;

            default:
                break;
        }

        GameManager.Instance.isLoadingPageEnable = false;

    }
    /// <summary>
    /// Destroy takes effect at the end of the frame, so the ChangeScene check in Update still runs
    /// after this call.
    /// </summary>
    void CloseLoadingPage()
    {
        RequestToLoad(GlobalVariables.g_sSceneToBeLoaded);
        Destroy(this.gameObject);
    }
    /// <summary>
    /// Turns off only the Light component and leaves dLight active.
    /// </summary>
    public void DisableDirectionLight()
    {
        dLight.GetComponent<Light>().enabled = false;
    }
}

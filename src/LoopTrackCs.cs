/*
 * Runs the endless-track scene. Awake sets gravity and starts the looping music. Start spawns the
 * selected character, places it, plays the first-run help animation, and sizes and hides the HUD
 * panels. Each frame, Update leapfrogs the two TrackGroup2 segments ahead of the player, switches
 * their themes and re-arms the magnet and key pickups. Update then polls the mouse against the
 * pause, save-me and try-again buttons. Other scripts reach this instance through the static
 * looptrackCs and mee fields, and the shared check1 flag gates the magnet and key pickups.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text;
using System.Linq;

/// <summary>
/// Holds the static isStart across scene reloads, so only the first load of the level in a run uses
/// the start position and the help animation.
/// </summary>
public class LoopTrackCs : MonoBehaviour
{
	public GUITexture TryAgainReset,shareOnFb,tryaAgainBoard,
	tryagainTxt,TryAgainMore,TryAgainHome;
	public GameObject TryAgainGUI;
	GUITexture coinsTexture,  distanceTexture;
	public AudioClip PlayAreaSound,tryagainSound;
	//for pause button......................
	public GUITexture pauseReset, pauseBoard, pauseMore, pauseHome, pauseRetry, pauseButton;
	public GameObject pauseGUI;
	//........................................
	public GUITexture saveMeBoard, saveMePlay, saveLife;
	public GameObject saveMeGUI;
	public static bool isStart = true;
	public Transform Player;
	public static  LoopTrackCs looptrackCs;
	/// <summary>
	/// Plays the try-again clip once at full volume on the component's AudioSource, replacing the
	/// looping music. It reads the clip from the static mee rather than from this instance.
	/// </summary>
	public void tryAgainSoun()
	{
		GetComponent<AudioSource>().clip = mee.tryagainSound;
		GetComponent<AudioSource>().Play();
		GetComponent<AudioSource>().volume = 1f;
		 GetComponent<AudioSource>().loop = false;


	}
	/// <summary>
	/// Physics.gravity is global, so the stronger downward pull set here applies to every rigidbody
	/// in the scene. The background music starts looping at 0.3 volume; save-me restores these same
	/// settings later.
	/// </summary>
	void Awake()
	{
		
		 
		Physics.gravity = new Vector3(0, -250f, 0);
		GetComponent<AudioSource>().clip = PlayAreaSound;
		GetComponent<AudioSource>().Play();
		GetComponent<AudioSource>().loop = true;
		GetComponent<AudioSource>().volume = .3f;
		looptrackCs = this;
	}
	 
	void Start()
	{

        //for pause menu.............
        pauseButton = GameObject.Find("pauseButton").GetComponent<GUITexture>();
        saveMePlay = GameObject.Find("saveMePlay").GetComponent<GUITexture>();
        coinsTexture = GameObject.Find("coinsTexture").GetComponent<GUITexture>();

        distanceTexture = GameObject.Find("distanceTexture").GetComponent<GUITexture>();
        //............
        saveMeBoard = GameObject.Find("saveMeBoard").GetComponent<GUITexture>();
        // The board size is scaled from a 1280-wide layout using Screen.width. With an inset of
        // 640x240, xval = 640/240, xdashval = 640*480/1280 = 240, ydashval = 480/240 = 2 and zval
        // = (640/240)*2 = 5.33. On a 1920-wide screen the board becomes 1920/2 by 1920/5.33, that
        // is 960x360.
        buttoncalculations (saveMeBoard.gameObject.GetComponent<GUITexture> ().pixelInset.width, 
         saveMeBoard.gameObject.GetComponent<GUITexture> ().pixelInset.height, 1280, 480);
        saveMeBoard.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);
        //............
        mee = this;
		snowFall.SetActive(false);
		// The three lane x positions are 10, 0 and -10. ResetObstacles moves obstacles onto these
		// lanes by index.
		coinPos = new int[3];
		coinPos [0] = 10;
		coinPos [1] = 0;
		coinPos [2] = -10;
		print (GlobalVariables.g_iCurrentGoatSelected);
		// The prefab name comes from the selected character index, and Resources.Load finds it by
		// that name. The spawned object is renamed "Player".
		ChartoLoad = "EndlessHorse" +GlobalVariables.g_iCurrentGoatSelected;
		//if no character is selected load the default one
		if (ChartoLoad == null || ChartoLoad==string.Empty)
		{
			ChartoLoad="EndlessHorse1";
		}
		playerObj=(Instantiate (Resources.Load (ChartoLoad)) as GameObject);
		Player = playerObj.transform;
		Player.gameObject.name ="Player";
		Aj = GameObject.Find ("AJ").transform;
        //............
		bool3 = true;
		playerPos2 = GameObject.Find ("PlayerPos2").transform;
		playerStartPos = GameObject.Find ("PlayerStartPos").transform;

        //for help .....
        if (!PlayerPrefs.HasKey(GameEnums.IsAppStart))
            PlayerPrefs.SetString(GameEnums.IsAppStart, "true");

        //..........

        if (isStart)
        {
            // Only the first load in a run starts at playerStartPos. Later reloads, such as retry,
            // start at playerPos2 and skip the help.
            Player.position = playerStartPos.position;
            isStart = false;

            // The help sequence plays only while the stored flag is "true". It is set to "false"
            // right away, so the help runs once per install.
            if (PlayerPrefs.GetString(GameEnums.IsAppStart) == "true")
            {
				iTween.FadeTo(help1.gameObject, iTween.Hash("alpha", 1, "time", .5, "delay",.5, "easetype", "easeincubic")); 
				iTween.MoveTo(help1.gameObject, iTween.Hash("y",.65, "time",.7, "delay",1,"onComplete", "moveComplete", "onCompleteTarget", this.gameObject)); 
				PlayerPrefs.SetString(GameEnums.IsAppStart, "false"); 
            }

        }
        //............
    else
        {

            Player.position = playerPos2.position;
        }
        //........
        once = true;
		// At the start, randomTheme covers themes 0 to 4. Later draws in Update use MinRandomRange
		// and MaxRandomRange instead.
		RandomTrackChangeCount	= UnityEngine.Random.Range (3,5);
		randomTheme = UnityEngine.Random.Range (0, 5);
		restOfThemes (track1.themes);
		TryAgainGUI.gameObject.SetActive (false);
		//for pause menu.....
		pauseGUI.gameObject.SetActive (false);
		saveMeGUI.gameObject.SetActive (false);
        // Text sizes follow the screen width; at 1280 pixels wide the font size is 32.
        bestDistance.fontSize = Screen.width / 40;
        coinsCollected.fontSize = Screen.width / 40;
        distanceTravelled.fontSize = Screen.width / 40;
        totalKeysAva.fontSize = Screen.width / 40;

    }

	/// <summary>
	/// The help animation is a chain of iTween onComplete callbacks. help1 rises to y 0.65, snaps
	/// back to 0.5 and fades out, and moveComplete2 chooses what comes next.
	/// </summary>
	void moveComplete(){ 
		iTween.MoveTo(help1.gameObject, iTween.Hash("y",.5, "time",.1, "delay",0,"onComplete", "moveComplete2", "onCompleteTarget", this.gameObject)); 
		iTween.FadeTo(help1.gameObject, iTween.Hash("alpha", 0, "time", 0, "delay", 0, "easetype", "easeincubic")); 

	} 
	void moveComplete2(){ 
		// Each pass counts one step. Counts 1 and 2 replay help1, so it shows three times. Counts
		// 3 and 4 show help2 through moveComplete3, and counts 5 and 6 show help3 through
		// moveComplete4. At count 7 no tween is started and the chain stops.
		h1Count++;
		if (h1Count < 3) { 
			iTween.FadeTo(help1.gameObject, iTween.Hash("alpha", 1, "time", 0, "delay", 0, "easetype", "easeincubic")); 
			iTween.MoveTo(help1.gameObject, iTween.Hash("y", .65, "time", .7, "delay", 0, "onComplete", "moveComplete", "onCompleteTarget", this.gameObject));
		} 
		else if(h1Count>=3 && h1Count<5){

			iTween.FadeTo(help2.gameObject, iTween.Hash("alpha", 1, "time",.1, "delay", 0, "easetype", "easeincubic")); 
			iTween.MoveTo(help2.gameObject, iTween.Hash("x",0, "time", 1, "delay", 0, "onComplete", "moveComplete3", "onCompleteTarget", this.gameObject)); 
				
		}
			else if(h1Count>=5 && h1Count<7){
	
			
			iTween.FadeTo(help3.gameObject, iTween.Hash("alpha", 1, "time",.1, "delay", 0, "easetype", "easeincubic")); 
			iTween.MoveTo(help3.gameObject, iTween.Hash("x",.6, "time", 1, "delay", 0, "onComplete", "moveComplete4", "onCompleteTarget", this.gameObject)); 
				
		}
	}

	/// <summary>
	/// Hides help2 and slides it back to x 0.2, then returns to moveComplete2 so the count moves
	/// on.
	/// </summary>
	void moveComplete3(){ 

			iTween.FadeTo(help2.gameObject, iTween.Hash("alpha", 0, "time", 0, "delay", 0, "easetype", "easeincubic")); 
			iTween.MoveTo(help2.gameObject, iTween.Hash("x",.2, "time",.1, "delay", 0, "onComplete", "moveComplete2", "onCompleteTarget", this.gameObject)); 
		}

	/// <summary>
	/// Hides help3 and returns it to x 0.5 before calling moveComplete2 again.
	/// </summary>
	void moveComplete4(){ 


		iTween.FadeTo(help3.gameObject, iTween.Hash("alpha", 0, "time", 0, "delay", 0, "easetype", "easeincubic")); 
		iTween.MoveTo(help3.gameObject, iTween.Hash("x",.5, "time",.1, "delay", 0, "onComplete", "moveComplete2", "onCompleteTarget", this.gameObject)); 
		}

	/// <summary>
	/// Draws from [min, max) until it finds a value not in usedValues. Nothing is ever added to
	/// usedValues here, so the first draw is always returned; if every value were listed, the loop
	/// would never end.
	/// </summary>
	int RandNoRepeat (int min, int max)
	{
		
		int temp = UnityEngine.Random.Range (min, max);
		while (usedValues.Contains (temp)) {
			temp=UnityEngine.Random.Range (min ,max);
		}
		return temp;
	}
	void Update()
	{
		// PlayerXpos is the player's z position minus 150. A segment is moved when PlayerXpos
		// comes within limitToCreatTrack (300) of the segment it will follow.
		PlayerXpos = Player.transform.position.z-150;
		if (firstHalfDone == false)
		{
			// Example with tempLength 4766: if tnum0 sits at z 0, tnum1 moves to z 4766 once the
			// player reaches z -150. When the player reaches z 4616, tnum0 moves to z 9532.
			if (PlayerXpos >= TrackGroup2[tnum0].transform.position.z - limitToCreatTrack)
			{
				TrackGroup2[tnum1].transform.position = new Vector3(TrackGroup2[tnum0].transform.position.x, 
					TrackGroup2[tnum0].transform.position.y, TrackGroup2[tnum0].transform.position.z + tempLength);
				print("TrackGroup2[tnum1] Rotation" + TrackGroup2[tnum1].transform.rotation);

                print("TrackGroup2[tnum1] Rotation After" + TrackGroup2[tnum1].transform.rotation);
				firstHalfDone = true; secondHalfDue = true;
				once = true;
				if (PlyerMStright.playerStraight)
				{
					// Each segment move raises the player's velocity by 1 and the animation speed
					// by 0.01, so the game speeds up with distance.
					PlyerMStright.playerStraight.PlayerVelocity++;
					PlyerMStright.playerStraight.anim.speed += .01f;
				}
				TempIncNumb++;
				// The segment just placed ahead uses track2's themes, and the second half uses
				// track1's. The theme shown is whatever randomTheme holds at that moment.
				restOfThemes(track2.themes);

				TempIncNumb = 0;
			}
		}
		// Second half of the leapfrog: segment tnum0 jumps ahead of tnum1. firstHalfDone and
		// secondHalfDue alternate so each segment is moved once per lap; clearing both here
		// re-arms the first branch.
		if (secondHalfDue == true)
		{
			if (PlayerXpos >= TrackGroup2[tnum1].transform.position.z - limitToCreatTrack)
			{
				TrackGroup2[tnum0].transform.position = new Vector3(TrackGroup2[tnum1].transform.position.x, TrackGroup2[tnum1].transform.position.y, TrackGroup2[tnum1].transform.position.z + tempLength);
				
                print("TrackGroup2[tnum0] Rotation After" + TrackGroup2[tnum0].transform.rotation);
				secondHalfDue = false; firstHalfDone = false; once = true;
				PlyerMStright.playerStraight.PlayerVelocity++;
				PlyerMStright.playerStraight.anim.speed += .01f;
				TempIncNumb2++;
				print("track is adding now...........");
				// Random.Range with ints leaves out the maximum. With MaxRandomRange at 3 the
				// themes are 0 to 2, and after PlayerXpos passes 2000 the range opens up to
				// totalTracks (5), giving themes 0 to 4.
				randomTheme = UnityEngine.Random.Range(MinRandomRange, MaxRandomRange);
				print("........................." + randomTheme);
				randomKeyPower = UnityEngine.Random.Range(1, 6);
				R = randomTheme;

				if (PlayerXpos > 2000)
				{
					print("-------- NOw increase MaxTracks" + SmoothFollowCs.mee.distanceTraveled);
					if (MaxRandomRange < totalTracks)
					{

						MaxRandomRange = totalTracks;
					}

				}
				restOfThemes(track1.themes);
				TempIncNumb2 = 0;
				// The magnet and the key share check1, so when both are behind the player only the
				// magnet is re-armed in that lap. The coroutine then keeps both blocked until it
				// sets check1 back to true.
				if (PlayerXpos > magnet.transform.position.z && check1 == true)
				{
					check1 = false;
					RandomPlace = UnityEngine.Random.Range(0, 3);
					lenght = UnityEngine.Random.Range(500, 1000);
					Booster.checkRayCast = true;
					StartCoroutine("callbackmagnet");
				}

				if (PlayerXpos > Key.transform.position.z && check1 == true)
				{
					check1 = false;
					RandomPlace = UnityEngine.Random.Range(0, 3);
					lenght = UnityEngine.Random.Range(500, 1000);
					// keyPlaces is indexed by theme number, so track2 needs one key position for
					// each theme that can be drawn.
					Key.transform.position = track2.keyPlaces[randomTheme].position;
					Booster.checkRayCast = true;
					StartCoroutine("callbackKey");
				}
			}
		}
	
		// The press handler runs before the release handler, each checking the mouse position
		// against the buttons.
		buttonClickFunDown (Input.mousePosition);
		buttonClickFun (Input.mousePosition);
	
	}

	/// <summary>
	/// On press, the matching visible button plays a click and is scaled slightly negative,
	/// shrinking it. buttonClickFun scales the buttons back to zero on release.
	/// </summary>
	void buttonClickFunDown(Vector2 position)
	{
		//.....................for menu.........................
		if (Input.GetMouseButtonDown (0))
		{
			// The pause button only reacts while neither the pause menu nor the try-again panel is
			// showing.
			if (pauseButton.GetScreenRect().Contains(position) && !pauseGUI.gameObject.activeInHierarchy && !TryAgainGUI.activeInHierarchy)
			{
				SoundHandler.Instance.PlayButtonClick();
				iTween.ScaleTo(pauseButton.gameObject, iTween.Hash("x", -.02f, "y", -.03f, "time", .1, "delay", 0, "easetype", "easeOutQuint"));
			}
			if (pauseHome.GetScreenRect().Contains(position) && pauseGUI.gameObject.activeInHierarchy)
			{
				SoundHandler.Instance.PlayButtonClick();
				iTween.ScaleTo(pauseHome.gameObject, iTween.Hash("x",-.02f, "y", -.03f, "time", .1, "delay", 0, "easetype", "easeOutQuint"));
			}
			if (pauseReset.GetScreenRect().Contains(position) && pauseGUI.gameObject.activeInHierarchy)
			{
				SoundHandler.Instance.PlayButtonClick();
				iTween.ScaleTo(pauseReset.gameObject, iTween.Hash("x", -.02f, "y", -.03f, "time", .1, "delay", 0, "easetype", "easeOutQuint"));
			}
			if (pauseRetry.GetScreenRect().Contains(position) && pauseGUI.gameObject.activeInHierarchy)
			{
				SoundHandler.Instance.PlayButtonClick();
				iTween.ScaleTo(pauseRetry.gameObject, iTween.Hash("x", -.02f, "y", -.03f, "time", .1, "delay", 0, "easetype", "easeOutQuint"));
			}
			if (saveMePlay.GetScreenRect().Contains(position) && saveMeGUI.gameObject.activeInHierarchy)
			{
				SoundHandler.Instance.PlayButtonClick();

				//############################## Total keys in game to be -1
				PlyerMStright.totalKeysNSR--;
				PlayerPrefs.SetInt(GameEnums.keysNumber, PlyerMStright.totalKeysNSR);
				PlyerMStright.mee.restoreCartPos();
				mee.saveMeGUI.SetActive(false);
				mee.pauseButton.gameObject.SetActive(true);
				mee.TryAgainGUI.gameObject.SetActive(false);
				SmoothFollowCs.mee.firstLightAngle();
				runAndJumpSound.mee.runningSoundNew();
				GetComponent<AudioSource>().clip = PlayAreaSound;
				GetComponent<AudioSource>().Play();
				GetComponent<AudioSource>().loop = true;
				GetComponent<AudioSource>().volume = .3f;
			}
		}
	}
	void buttonClickFun(Vector2 position)
	{
		if (Input.GetMouseButtonUp(0))
		{
			if (pauseMore.GetScreenRect().Contains(position) && pauseGUI.gameObject.activeInHierarchy)
			{
				SoundHandler.Instance.PlayButtonClick();
				AdsManager.Instance.ShowMoreGames();
			}
			// Scene changes go through "LoadingScene", which reads the target scene from
			// GlobalVariables.g_sSceneToBeLoaded.
			if (TryAgainHome.GetScreenRect().Contains(position) && TryAgainGUI.gameObject.activeInHierarchy)
			{
				print("home Page");
				SoundHandler.Instance.PlayButtonClick();
				GlobalVariables.g_sSceneToBeLoaded = "GoatSelectionScene";
				Application.LoadLevel("LoadingScene");
			}


			if (TryAgainReset.GetScreenRect().Contains(position) && TryAgainGUI.gameObject.activeInHierarchy)
			{
				print("reset Button");
				// Time.timeScale is global and stays in effect across scene loads, so it is set
				// back to 1 before the reload.
				Time.timeScale = 1f;
				SoundHandler.Instance.PlayButtonClick();
				GlobalVariables.g_sSceneToBeLoaded = string.Empty+ Application.loadedLevelName;
				Application.LoadLevel("LoadingScene");
			}
			//...for pause Menu.........

				if (pauseHome.GetScreenRect().Contains(position) && pauseGUI.gameObject.activeInHierarchy)
				{
					AudioListener.volume = 1f;
					Time.timeScale = 1f;
					GlobalVariables.g_sSceneToBeLoaded = "GoatSelectionScene";
					Application.LoadLevel("LoadingScene");
				}


				// Resume: hides the menu and restores sound and time without reloading anything.
				if (pauseReset.GetScreenRect().Contains(position) && pauseGUI.gameObject.activeInHierarchy)
				{
					AudioListener.volume = 1f;
					pauseGUI.gameObject.SetActive(false);
					pauseButton.gameObject.SetActive(true);
					Time.timeScale = 1f;
				}
				if (pauseRetry.GetScreenRect().Contains(position) && pauseGUI.gameObject.activeInHierarchy)
				{
					AudioListener.volume = 1f;
					pauseGUI.gameObject.SetActive(false);
					Time.timeScale = 1f;
					GlobalVariables.g_sSceneToBeLoaded = string.Empty + Application.loadedLevelName;
					Application.LoadLevel("LoadingScene");
				}

				// This check comes after the menu-button checks. A click that opens the menu
				// cannot also trigger a menu button in the same frame, because those checks ran
				// while the menu was still hidden.
				if (pauseButton.GetScreenRect().Contains(position) && !pauseGUI.gameObject.activeInHierarchy && !TryAgainGUI.activeInHierarchy)
				{
					// Pause mutes everything by setting the listener volume to 0 and freezes time;
					// resume, retry and home set both back to 1.
					AudioListener.volume = 0f;
					pauseGUI.gameObject.SetActive(true);
					pauseButton.gameObject.SetActive(false);
					print("pauseButton Button");
					Time.timeScale = 0f;
				}
				//.........
			
			iTween.ScaleTo(TryAgainHome.gameObject, iTween.Hash("x", 0, "y", 0, "time", .1, "delay", 0, "easetype", "easeOutQuint"));
			iTween.ScaleTo(TryAgainReset.gameObject, iTween.Hash("x", 0, "y", 0, "time", .1, "delay", 0, "easetype", "easeOutQuint"));
			//...for pause Menu........
			//............
			iTween.ScaleTo(pauseHome.gameObject, iTween.Hash("x", 0, "y", 0, "time", .1, "delay", 0, "easetype", "easeOutQuint"));
			iTween.ScaleTo(pauseReset.gameObject, iTween.Hash("x", 0, "y", 0, "time", .1, "delay", 0, "easetype", "easeOutQuint"));
			iTween.ScaleTo(pauseButton.gameObject, iTween.Hash("x", 0, "y", 0, "time", .1, "delay", 0, "easetype", "easeOutQuint"));
		}
	}

	/// <summary>
	/// Blocks the magnet and key from being re-armed for 40 seconds after a key pickup is placed.
	/// </summary>
	IEnumerator callbackKey()
	{

		yield return new WaitForSeconds(40);
		check1 = true;

	}

	public void rainFalse()
	{
		rainFall.SetActive(false);

	}
	public void rainTrue()
	{
		rainFall.SetActive(true);


	}
	public void snowFalse()
	{

		snowFall.SetActive(false);

	}
	public void snowTrue()
	{



	}
	/// <summary>
	/// Same wait as callbackKey but for 50 seconds, started when the magnet is re-armed.
	/// </summary>
	IEnumerator callbackmagnet()
	{

		yield return new WaitForSeconds(50);
		check1 = true;

	}

	//activates only the theme that matches randomTheme, themes 5 to 7 hide them all
	void restOfThemes(GameObject[] gm)
	{
		print("change theme to" + randomTheme);
		// Only randomTheme values from 0 to 7 are handled; anything else leaves the themes as they
		// are.
		if (randomTheme < 0 || randomTheme > 7)
			return;
		// Loops over totalTracks entries, so gm needs at least five elements. SetActive is only
		// called when the state actually changes.
		for (int i = 0; i < totalTracks; i++)
		{
			bool shouldBeActive = i == randomTheme;
			if (gm[i].activeInHierarchy != shouldBeActive)
				gm[i].SetActive(shouldBeActive);
		}
	}

	void DisableAlltrcks()
	{
	}

	/// <summary>
	/// Runs only while once is set, then clears it. Update sets once again at each segment move, so
	/// obstacles are repositioned at most once per move.
	/// </summary>
	void ResetObstacles(GameObject obsGroup)
	{
		if (once)
		{
			for (int i = 0; i < obsGroup.transform.childCount; i++)
			{
				Transform obstacle = obsGroup.transform.GetChild(i);
				RandomPlace = UnityEngine.Random.Range(0, 3);
				RandNoRepeat(0, obsGroup.transform.childCount);
				UnityEngine.Random.Range(obstacle.position.z + 100, obstacle.position.z + 200);
				// Each obstacle keeps its y and z and gets the x of a random lane from coinPos.
				obstacle.position = new Vector3(coinPos[RandomPlace], obstacle.position.y, obstacle.position.z);
			}
		}
		once = false;
	}

	void xfun(float buttonwidth, float buttonheight)
	{
		xval = buttonwidth / buttonheight;
	}
	void xdashfun(float buttonwidth, float pageres, float minscreen)
	{
		xdashval = buttonwidth * minscreen / pageres;
	}
	void ydashfun(float minscreen, float xdashval)
	{
		ydashval = minscreen / xdashval;
	}
	void zfun()
	{
		zval = xval * ydashval;
	}
	/// <summary>
	/// The order matters: ydashfun needs xdashval and zfun needs xval and ydashval. Worked through,
	/// zval comes out as pageres divided by button height, and Start uses both values as divisors
	/// of Screen.width.
	/// </summary>
	void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
	}

	/// <summary>
	/// tempLength is the z distance between one segment and the next. limitToCreatTrack is how far
	/// ahead of a segment the player triggers the next move.
	/// </summary>
	float limitToCreatTrack = 300;

	float tempLength = 4766;
	/// <summary>
	/// One set of theme objects and spawn points per track segment, indexed by theme number.
	/// </summary>
	[System.Serializable]
	public class Tracks
	{
		public GameObject[] themes;
		public Transform[] boosterPlaces;
		public Transform[] keyPlaces;

	}
	public Tracks track1, track2;
	/// <summary>
	/// The two segments that take turns jumping ahead. tnum0 and tnum1 are their indices.
	/// </summary>
	public GameObject[] TrackGroup2 = new GameObject[2];

	public ParticleEmitter waterDrops;
	private float boosterplacedpos;
	int tnum0 = 0, tnum1 = 1;
	int buildDistance = 100;
	//for obstacles in tracks
	public GameObject[] ObstacleSet;
	public int[] coinPos;
	public GameObject[] coinSet;
	public GameObject booster, magnet, Key;
	bool check1 = true;
	int RandomPlace, RandomTrackChangeCount;

	int TempIncNumb, TempIncNumb2;
	float Speed = .5f;
	public float PlayerXpos;
	int randomTheme, randomKeyPower;
	public GameObject keyTheme1, keyTheme2, keyTheme3, keyTheme4, keyTheme5;
	public GameObject powerTheme1, powerTheme2, powerTheme3, powerTheme4, powerTheme5;
	/// <summary>
	/// totalTracks (5) sets how many themes restOfThemes walks and the highest value MaxRandomRange
	/// is raised to.
	/// </summary>
	int MinRandomRange = 0, MaxRandomRange = 3, R, totalTracks = 5;
	public GUIText distanceTravelled, coinsCollected, bestDistance, totalKeysAva;
	public int randonThCheck = 0;
	public Transform playerPos2, playerStartPos;
	public static Transform Aj;


	public float lenght = 0, lenght2 = 0;

	bool once;
	private string ChartoLoad = string.Empty;
	private GameObject playerObj;
	/// <summary>
	/// firstHalfDone and secondHalfDue alternate so that Update moves each segment once per lap.
	/// </summary>
	bool firstHalfDone=false, secondHalfDue=false;
	//temporary show help for now.............
	public GUITexture help1, help2, help3;
	int h1Count=0;
	public static LoopTrackCs mee;
	public Material skyBox1, skyDesert, skyIce;
	public GameObject snowFall, rainFall;
	bool bool3;
	bool track3Bool = false, track4Bool = false;
	List<int> usedValues = new List<int>();
	float xval, xdashval, ydashval, zval;
	//.........
	GUIStyle myStyle = new GUIStyle();
}

/*
 * Drives the runner character from tilt, swipes, triggers and collisions. Each frame while StopRun
 * is false, Update maps device tilt to a target x between -27 and 27 and eases the player model
 * toward it. It also reads swipes for lane nudges, jump and roll, raycasts for ground, and forces
 * forward velocity along z. Trigger and collision handlers collect coins, keys and power-ups or
 * call Fall. Fall stops the run, flags the camera through SmoothFollowCs, saves best distance and
 * coins, and opens the continue or try-again screen through LoopTrackCs. restoreCartPos resumes a
 * run after a continue, and the static mee and playerStraight fields expose this instance once
 * Start has run.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Player m straight.
/// </summary>
public class PlyerMStright : MonoBehaviour
{
	private float force = 1000f;
	public float speed = 1;
	private Vector3 axis = Vector3.up;
	public float rotationSpeed = 10;
	private int currentIndex = 1;


	#region		sounds
	public GameObject Coineffect;

	private int tapDistance;
	public AudioClip fallClip;
	public AudioClip coinClip;
	public AudioClip jumpClip;
	public AudioClip runClip;
	public AudioClip powerClip1; 
	public AudioClip loopcoinClip;
	public AudioClip magnetClip;

	/// <summary>
	/// Set to this instance in Start, as is playerStraight, so other scripts can reach the player.
	/// </summary>
	public static PlyerMStright mee;
	private GameObject testCoin;
	/// <summary>
	/// Key count loaded from PlayerPrefs in Start and re-read after each lifeKey pickup;
	/// levelFailPopup offers the continue screen only while it is above zero.
	/// </summary>
	public static int totalKeysNSR;
	
	#endregion

	#region 	Animations And Variables
	private AnimationManager animationManager;
	public Animator anim;
	public Transform center;


	public static PlyerMStright playerStraight;
	private int turnRight;
	private int turnLeft;
	public float PlayerVelocity = 90f; 
	private float minimumDrag = 20f;
	public GameObject L;
	public GameObject R;
	/// <summary>
	/// While true, Update skips all movement, input, ground checks and velocity; Fall sets it and
	/// restoreCartPos clears it.
	/// </summary>
	public bool StopRun;
	/// <summary>
	/// Recomputed every running frame from a 4-unit downward raycast; Jump and Roll act only while
	/// it is true, and the camera reads it to choose its height handling.
	/// </summary>
	public bool isGround = false;
	private Vector3[] positionArray;
	#endregion
	private Ray ray;
	private LoopTrackCs lt;
	
	private bool feltDown;
	public ParticleEmitter waterPartcls;

		
	private float dragX;
	private float dragY;
	private float absDragX;
	private float absDragY;
	private bool canPlayerMove;
	private bool onlyonce;
	private Vector3 fallPos;
	private Vector3 dir;
	private float xMove;
	public float tiltX;
	private float spee = 1;
	/// <summary>
	/// These bounds limit both the tilt target xMove and the model's actual x position.
	/// </summary>
	private float maxXlimit = 27f;
	private float minXlimit = -27f;
	#region	Textes
	public GUIText xMoveText;
	public int totalcoinsThere;
	#endregion
	private bool isRestarted;
	public bool jumpToRun = true;
	public static bool runningfirst;

	private bool activeInput;
	private Vector2 currentPos;
	public GameObject myplayer;
	private bool InAir;
	/// <summary>
	/// While true, Obstacle triggers do not call Fall and autoJump triggers make the player jump; a
	/// powerKey pickup sets it, and so does restoreCartPos for 3.5 s.
	/// </summary>
	public bool GameTesting = false;
	public bool inputJump;

	private float tempBoosterSpeed;
	public static bool boosterEnabled;
	private Vector3 playerRestore;
	private Vector3 playerRestore2;
	private int restoreIndex;
	private bool playlooptrack;
	public GameObject coinPositionCatch;
	public static bool magnetEnabled;
    public float playerY;
    private bool moveIt=true;
    private float currentCoinsYPos, currentPlayerSpeed;
    private float jumpSpeed = 7;
    private float fallSpeed = 12;

    public static bool gototry = false;

#region Mono


    private void Start()
	{
        mee = this;

        StopRun = false;
		// Three lane positions at x = -11, 0 and 11, taken at the model's starting y and z.
		positionArray = new Vector3[] { new Vector3 (-11, myplayer.transform.position.y, myplayer.transform.position.z), new Vector3(0, myplayer.transform.position.y, myplayer.transform.position.z), new Vector3(11, myplayer.transform.position.y, myplayer.transform.position.z) };
        playerStraight = this;
		tapDistance = Screen.width / 20;
        // Integer division, so a 1080-pixel-wide screen gives a 36-pixel swipe threshold.
        minimumDrag = Screen.width/30;
        // Read from a LoopTrackCs static, so that object must have registered itself before this
        // Start runs.
        waterPartcls = LoopTrackCs.looptrackCs.waterDrops;
		feltDown = false;

		
		testCoin = GameObject.FindGameObjectWithTag ("Coin");
		
        
		// First-launch defaults of 10 keys, best distance 0 and 0 total coins; existing saved
		// values are left alone.
		if (!PlayerPrefs.HasKey(GameEnums.keysNumber))
		{
			PlayerPrefs.SetInt(GameEnums.keysNumber, 10);		
		}
		if (!PlayerPrefs.HasKey(GameEnums.bestDistanceNSR))
		{
			PlayerPrefs.SetInt(GameEnums.bestDistanceNSR, 0);
		}

		
		if (!PlayerPrefs.HasKey(GameEnums.totalCoinsNSR))
		{
			PlayerPrefs.SetInt(GameEnums.totalCoinsNSR, 0);
		}
		// Snapshot of the saved coin total at run start, which Fall adds this run's coins to.
		totalcoinsThere = PlayerPrefs.GetInt(GameEnums.totalCoinsNSR);
		
		totalKeysNSR = PlayerPrefs.GetInt(GameEnums.keysNumber);

		
		print ("keys available :  "+totalKeysNSR);
		runAndJumpSound.mee.runningSoundNew ();
	}


	private void LateUpdate(){
		
		
	}




	private void Update()
	{
		if (!StopRun)
		{
            // Tilt maps to 2 * 27 * acceleration.x, so acceleration.x = 0.25 gives xMove = 13.5.
            // Only tilt within ±0.5 is accepted, and because this runs every frame, a swipe's
            // change to xMove lasts only until the next accepted reading.
            if ((2 * maxXlimit * Input.acceleration.x) <= maxXlimit && (2 * maxXlimit * Input.acceleration.x) >= minXlimit)
            {
				xMove = (2 * maxXlimit * Input.acceleration.x);
			}

            else
            {
                // Tilt outside the range keeps the previous xMove, clamped to ±27.
                if (xMove > maxXlimit)
                {
                    xMove = maxXlimit;
                }
                else if (xMove < minXlimit)
                {
                    xMove = minXlimit;
                }	
            }
			
			dir.x = Input.acceleration.x;
            if (moveIt)
            {
                
          
                if (myplayer.transform.position.x >= minXlimit && myplayer.transform.position.x <= maxXlimit)
                {


                    // The lerp factor is 3 * deltaTime, so at 60 fps the model closes about 5% of
                    // the gap to xMove each frame.
                    myplayer.transform.position = Vector3.Lerp(myplayer.transform.position, new Vector3(xMove, myplayer.transform.position.y, myplayer.transform.position.z), 20f * 0.15f * Time.deltaTime);
                }
                else if (myplayer.transform.position.x < minXlimit)
                {
                    // A model that has left the band is snapped back to the limit instead of being
                    // lerped.
                    myplayer.transform.position = new Vector3(minXlimit, myplayer.transform.position.y, myplayer.transform.position.z);
                }

                else if (myplayer.transform.position.x > maxXlimit)
                {
                    myplayer.transform.position = new Vector3(maxXlimit, myplayer.transform.position.y, myplayer.transform.position.z);
                }
            }

                #region		Swipe
                // A press records the start point and arms canPlayerMove; while held, the drag is
                // judged on its larger axis against minimumDrag. Clearing canPlayerMove after an
                // action limits each gesture to one action until the next press or release.
                if (Input.GetMouseButtonDown(0))
			{
				canPlayerMove = true;
				currentPos = Input.mousePosition;
			}

			if (Input.GetMouseButton(0))
			{
				dragX = Input.mousePosition.x - currentPos.x;
				dragY = Input.mousePosition.y - currentPos.y;
				if (dragX < 0)
				{
					absDragX = -1 * dragX;
				}
				else
				{
					absDragX = dragX;
				}

				if (dragY < 0)
				{
					absDragY = -1 * dragY;
				}
				else
				{
					absDragY = dragY;
				}

				if (canPlayerMove)
				{

					// Ties go to the vertical branch: with dragX = 40 and dragY = 40, the vertical
					// check runs.
					if (absDragX > absDragY)
					{
						if (absDragX > minimumDrag)
						{
							if (dragX < 0)
							{
								LeftTurn();
								canPlayerMove = false;
							}
							else
							{
								canPlayerMove = false;
								RightTurn();
							}
						}
					}
					else
					{
						if (absDragY > minimumDrag)
						{
							// Screen y grows upward, so a downward drag rolls and an upward drag
							// jumps.
							if (dragY < 0)
							{
								Roll();
								canPlayerMove = false;
							}
							else
							{
								Jump();
								canPlayerMove = false;
							}
						}
					}
				}
			}


			if (Input.GetMouseButtonUp(0))
			{
				canPlayerMove = true;
			}

            #endregion


            // Reset before the cast, so a miss or a hit on anything not tagged Ground leaves it
            // false.
            isGround = false;
			RaycastHit hitr;
			if (Physics.Raycast(myplayer.transform.position, -transform.up, out hitr, 4))
			{
				Debug.DrawRay(myplayer.transform.position, -transform.up, Color.red);
				if(hitr.collider.tag=="Ground")
				{
					isGround = true;
					
				}
				else{
					isGround = false;
				}
			}
			if (!isGround)
			{
				
				// This checks this object's y, not the model's. Below -4000 it starts FallDown,
				// places the water particles 2 units under the model, turns off gravity and lifts
				// the body to y = 40.
				if (transform.position.y < -4000)
				{
					StartCoroutine (FallDown());
					fallPos = myplayer.transform.position - new Vector3(0, 2, 0);
					waterPartcls.transform.position = fallPos;
					waterPartcls.emit = true;
					feltDown = true;
					transform.GetComponent<Rigidbody>().useGravity = false;
					transform.position = new Vector3(transform.position.x, 40, transform.position.z);

				}
			}

            // Overwrites x and z every frame and keeps gravity's y, so forward speed is
            // PlayerVelocity while running and sideways motion comes only from the model's lerp.
            GetComponent<Rigidbody>().velocity = new Vector3(0, GetComponent<Rigidbody>().velocity.y, PlayerVelocity);
            
		}
	}


	/// <summary>
	/// Waits 0.1 s, plays the fall clip, stops the water emission, then ends the run through Fall.
	/// </summary>
	IEnumerator FallDown()
	{
		yield return new WaitForSeconds(0.1f);
		GetComponent<AudioSource>().clip = fallClip;
		GetComponent<AudioSource>().Play();
		waterPartcls.emit = false;

		Fall();
	}

	
#endregion

    /// <summary>
    /// Nudges xMove 1.2 to the right. If that would reach the limit it sets 25.5 (27 - 1.5)
    /// instead, so 25 becomes 25.5 and 26 also becomes 25.5.
    /// </summary>
    private void RightTurn()
	{
		if(xMove<maxXlimit && xMove+1.2f<maxXlimit){
			xMove+=1.2f;
		}
		else {
			xMove=maxXlimit-1.5f;
		}
		

	}

	/// <summary>
	/// Mirror of RightTurn: xMove moves 1.2 to the left, or is set to -25.5 when that would reach
	/// -27.
	/// </summary>
	private void LeftTurn()
	{
		if(xMove>minXlimit && xMove-1.2f>minXlimit){
			xMove-=1.2f;
		}
		else{
			xMove=minXlimit+1.5f;
		}

	}

	/// <summary>
	/// Moves nothing itself; it plays the jump sound and switches the animator from Run to Jump,
	/// only on ground while jumpToRun is true and the run has not stopped.
	/// </summary>
	private void Jump()
	{
		if (isGround&&jumpToRun&&!StopRun)
		{
			runAndJumpSound.mee.jumpSoundNew ();
			
			anim.SetBool("Jump", true);
			anim.SetBool("Run", false);


        }
    }

	/// <summary>
	/// The Roll flag stays on for 0.9 s through SlideDown; while it is set, SlideObstacle triggers
	/// do not call Fall.
	/// </summary>
	private void Roll()
	{
		if (isGround&&jumpToRun&&!StopRun)
		{
			anim.SetBool("Roll", true);
			StartCoroutine(SlideDown(0.9f));
		}
	}




	/// <summary>
	/// Ends the run: sets the camera's horseDead and StopRun, makes the body kinematic, and tweens
	/// it 20 units back along z over 0.5 s. It then schedules levelFailPopup, stops the run and
	/// jump sounds, and saves best distance and coins.
	/// </summary>
	public void Fall()
	{

		LoopTrackCs.mee.tryAgainSoun ();
		SmoothFollowCs.mee.horseDead = true;
		StopRun = true;
	    GetComponent<Rigidbody>().isKinematic = true;
		iTween.MoveTo (gameObject, iTween.Hash ("x", transform.position.x, "y", transform.position.y, "z", transform.position.z - 20, "time", .5, "delay", 0,"easetype","easeOutQuint"));

		Invoke ("levelFailPopup", 0f);
        runAndJumpSound.mee.cancleInvokeRunning ();
		runAndJumpSound.mee.nullAudioJump ();
		// Best distance is written only when beaten. The stored total is the one read at Start plus
		// this run's coins, so a second fall after a continue does not add them again.
		if (PlayerPrefs.GetInt(GameEnums.bestDistanceNSR) < SmoothFollowCs.mee.distanceTraveled)
		{
			
			PlayerPrefs.SetInt(GameEnums.bestDistanceNSR, SmoothFollowCs.mee.distanceTraveled);
		}
		PlayerPrefs.SetInt(GameEnums.totalCoinsNSR, totalcoinsThere + Gui_PlayArea.mee.Coins);
	}

	/// <summary>
	/// Continues after a fall: clears horseDead and kinematic mode, resets the animator to Run, and
	/// moves the body 240 units back on z at y = 15 with zero velocity. It cancels the pending
	/// notClickedSaveMe so try-again does not appear, and gives 3.5 s of obstacle immunity through
	/// GameTesting.
	/// </summary>
	public void restoreCartPos(){
		SmoothFollowCs.mee.horseDead = false;
		GetComponent<Rigidbody>().isKinematic = false;
		anim.SetBool ("Run", true);
		anim.SetBool ("Jump", false);
		anim.SetBool ("LeftTurn", false);
		anim.SetBool ("RightTurn", false);
		anim.SetBool ("Roll", false);
		anim.SetBool ("Dead", false);
		transform.position = new Vector3 (transform.position.x, 15, transform.position.z - 240);
		StopRun = false;
		GetComponent<Rigidbody>().velocity = new Vector3 (0, 0, 0);
		CancelInvoke("notClickedSaveMe");
		GameTesting = true;
		Invoke ("stopGameTesting", 3.5f);
	}
	public void stopGameTesting(){
		GameTesting = false;
	}

	/// <summary>
	/// With keys left, shows the save-me screen with the key count and schedules notClickedSaveMe
	/// in 3 s, which restoreCartPos can cancel. Without keys, it goes straight to try-again. Both
	/// branches reset Timer1 to a 3-second countdown.
	/// </summary>
	private void levelFailPopup()
	{
		if (totalKeysNSR > 0)
		{
			
			Timer1.countDownSeconds = 3;
			Timer1.guiTime = 0;
			Timer1.restSeconds = 0;
		
			LoopTrackCs.mee.saveMeGUI.SetActive(true);
			LoopTrackCs.mee.pauseButton.gameObject.SetActive(false);
			LoopTrackCs.mee.TryAgainGUI.gameObject.SetActive(false);
			LoopTrackCs.mee.totalKeysAva.text = totalKeysNSR.ToString();
			
			

			Invoke("notClickedSaveMe", 3.0f);
		}
		else
		{
			Timer1.countDownSeconds = 3;
			Timer1.guiTime = 0;
			Timer1.restSeconds = 0;
			SoundHandler.Instance.playOnLevelFailed();
			LoopTrackCs.mee.TryAgainGUI.SetActive(true);
			LoopTrackCs.mee.pauseButton.gameObject.SetActive(false);
			LoopTrackCs.mee.saveMeGUI.gameObject.SetActive(false);
			LoopTrackCs.mee.distanceTravelled.text =SmoothFollowCs.mee.distanceTraveled.ToString();
			LoopTrackCs.mee.bestDistance.text = PlayerPrefs.GetInt(GameEnums.bestDistanceNSR).ToString();
			LoopTrackCs.mee.coinsCollected.text =  "" + Gui_PlayArea.mee.Coins;
			// Lifetime points grow by this run's coins on top of the stored value.
			PlayerPrefs.SetInt (GlobalVariables.g_sTotalPointsScored, Gui_PlayArea.mee.Coins + PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored));
		}
	}
	
	/// <summary>
	/// Same try-again display as the no-keys branch of levelFailPopup; it runs when the 3-second
	/// save-me window passes without restoreCartPos.
	/// </summary>
	private void notClickedSaveMe()
	{
		Timer1.countDownSeconds = 3;
		Timer1.guiTime = 0;
		Timer1.restSeconds = 0;
		SoundHandler.Instance.playOnLevelFailed();
	
		LoopTrackCs.mee.TryAgainGUI.SetActive(true);
		LoopTrackCs.mee.pauseButton.gameObject.SetActive(false);
		LoopTrackCs.mee.saveMeGUI.gameObject.SetActive(false);
		LoopTrackCs.mee.distanceTravelled.text = SmoothFollowCs.mee.distanceTraveled.ToString();
		LoopTrackCs.mee.bestDistance.text = PlayerPrefs.GetInt(GameEnums.bestDistanceNSR).ToString();
		LoopTrackCs.mee.coinsCollected.text = "" + Gui_PlayArea.mee.Coins;
		PlayerPrefs.SetInt (GlobalVariables.g_sTotalPointsScored, Gui_PlayArea.mee.Coins + PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored));

	}

	IEnumerator delayforTryAgain()
	{
		yield return new WaitForSeconds(2f);
		LoopTrackCs.mee.TryAgainGUI.SetActive(true);
		
	}


	/// <summary>
	/// After 5 s, clears isRestarted and re-enables gravity and the model's capsule collider.
	/// </summary>
	IEnumerator restoreGravity()
	{
		yield return new WaitForSeconds(5);
		print("restored gravity");
        isRestarted = false;
		transform.GetComponent<Rigidbody> ().useGravity = true;
        (myplayer.GetComponent<Collider>() as CapsuleCollider).enabled=true;
	}
	


	/// <summary>
	/// Shows the model for timeOn and hides it for timeOff, nTimes times, then activates it; with
	/// nTimes of 0 or less it only activates it.
	/// </summary>
	IEnumerator Blink( int nTimes , float timeOn, float timeOff ) 
	{ 
		while ( nTimes>0 ) 
		{
			myplayer.SetActive( true ); 
			
			yield return new WaitForSeconds( timeOn ); 
			
			myplayer.SetActive( false ); 
			
			yield return new WaitForSeconds( timeOff ); 
			
	
			nTimes--; 
		} 
			myplayer.SetActive( true ); 
		
	}

	IEnumerator SlideDown (float time)
	{
		yield return new WaitForSeconds(time);
		anim.SetBool("Roll", false);
	}

	/// <summary>
	/// After the delay, clears the action flags unless the run has stopped; Run is left as it is.
	/// </summary>
	IEnumerator comeDown(float delay)
	{
		yield return new WaitForSeconds(delay);
		if(!StopRun)
		{
			anim.SetBool("Jump", false);
			anim.SetBool("LeftTurn", false);
			anim.SetBool("RightTurn", false);
			anim.SetBool("Roll", false);
			anim.SetBool("Dead", false);
		}
	}


	/// <summary>
	/// Coin pickups are silent while playlooptrack is true; this clears it after 0.2 s.
	/// </summary>
	IEnumerator stoploopsound()
	{
		yield return new WaitForSeconds (.2f);
		playlooptrack=false;
	}
	
	/// <summary>
	/// Each check below is separate, so a collider matching a tag and a name runs every matching
	/// branch.
	/// </summary>
	void OnTriggerEnter(Collider cold)
	{
        if (cold.tag=="Coin")
		{
			cold.gameObject.SetActive(false);
			
			if(!playlooptrack)
			{
				GetComponent<AudioSource>().PlayOneShot(coinClip);
			}
			Gui_PlayArea.gui.Coins ++;
		}
		// Obstacles are ignored while GameTesting is on.
		if (cold.tag == "Obstacle" && GameTesting==false)
		{
			Fall();
		}
		if (cold.tag == "lifeKey" && cold.gameObject.activeInHierarchy)
		{
			GetComponent<AudioSource>().PlayOneShot(powerClip1);

			cold.gameObject.SetActive(false);
			// The saved count is incremented and then read back, so PlayerPrefs and totalKeysNSR
			// stay equal.
			PlayerPrefs.SetInt(GameEnums.keysNumber,totalKeysNSR + 1);
			totalKeysNSR = PlayerPrefs.GetInt(GameEnums.keysNumber); 
			
		}

		if (cold.tag == "powerKey" && cold.gameObject.activeInHierarchy)
		{
			GetComponent<AudioSource>().PlayOneShot(powerClip1);
			// Cancelling stopGameTesting stops a pending post-continue timer from clearing
			// GameTesting early. SmoothFollowCs clears it 13 s later instead (powermodeOff after
			// 10 s, then powermodeBool after 3 s).
			CancelInvoke("stopGameTesting");
			cold.gameObject.SetActive(false);

            SmoothFollowCs.mee.powerModeOn();
			GameTesting = true;
		}
		if(cold.tag=="autoJump" && GameTesting==true){
			Jump();
		}		
	
		
		if (cold.tag == "Magnet")
		{
			GetComponent<AudioSource>().PlayOneShot(magnetClip);
            // Each pickup starts its own 15-second magnetDelay timer.
            magnetEnabled = true;
			StartCoroutine(magnetDelay());
		}
		if (cold.gameObject.name=="camNormalTrigger")
		{
            
			// Matched by object name; the camera returns to ground mode 1.5 s later.
			StartCoroutine(getCameraDown());
		}
		
		
		if (cold.tag == "Key")
		{
			// Increments the separate GameEnums.Keys counter, not the keysNumber count used for
			// continues.
			PlayerPrefs.SetInt(GameEnums.Keys, PlayerPrefs.GetInt(GameEnums.Keys) + 1);
		}
		
		
		if (cold.tag == "SlideObstacle")
		{
			// A slide obstacle is fatal unless the Roll flag is set; GameTesting does not protect
			// against it.
			if (!anim.GetBool("Roll"))
			{
				Fall();
			}
		}
		if (cold.tag == "startPoint")
		{
			// Records this object's and the model's positions and currentIndex as a restore point.
			playerRestore = transform.position;
			playerRestore2 = myplayer.transform.position;
			restoreIndex = currentIndex;
			print(playerRestore2 + "player Start SavePoint");
		}
	
		
	}


    IEnumerator magnetDelay()
    {
        yield return new WaitForSeconds(15);
        magnetEnabled = false;
        // Ending the magnet also moves its icon to the world origin.
        SmoothFollowCs.mee.magnetIcon.transform.position = Vector3.zero;
    }

    void OnCollisionEnter(Collision cols)
	{
		// Colliding with the object named Box005 plays the fall clip and ends the run, unless
		// boosterEnabled is set.
		if (cols.gameObject.name == "Box005" && !boosterEnabled)
		{

			GetComponent<AudioSource>().clip = fallClip;
			GetComponent<AudioSource>().Play();
			Fall();				
		}
	}
	
	
	
	
	IEnumerator getCameraDown()
	{
		yield return new WaitForSeconds(1.5f);
		SmoothFollowCs.mee.runOnGround = true;

	}
	
	
	
	




	/// <summary>
	/// After 10 s, ends the booster: clears boosterEnabled, restores gravity, stops the Fly
	/// animation, and leaves PlayerVelocity at currentPlayerSpeed. The camera returns to ground
	/// mode 1 s later.
	/// </summary>
	IEnumerator removeBooster()
	{
		yield return new WaitForSeconds(10);
		PlayerVelocity = tempBoosterSpeed;
		boosterEnabled = false;
		GetComponent<Rigidbody>().useGravity = true;
		anim.SetBool("Fly", false);
		PlayerVelocity = currentPlayerSpeed;
		StartCoroutine(changeCamAngle("cam1"));
	}
	
	/// <summary>
	/// After 1 s, "cam1" sets runOnGround to true and "cam2" sets it to false; any other string
	/// changes nothing.
	/// </summary>
	IEnumerator changeCamAngle(string str)
	{
		yield return new WaitForSeconds(1);
		if (str == "cam1")
		{
			SmoothFollowCs.mee.runOnGround = true;
		}
		else if (str == "cam2")
		{
	        SmoothFollowCs.mee.runOnGround = false;
		}
	}
	
}

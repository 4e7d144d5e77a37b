/*
 * Moves the camera after the player. Each Update while the run is going, it picks an offset in the
 * target's local space by view mode, lerps toward it, and turns camera z into the on-screen
 * distance score. Once the player's StopRun or horseDead is set, it eases to a fixed rear offset
 * and keeps saving the best distance. It finds the target by the object name AJ when none is
 * assigned, and reads PlyerMStright.playerStraight for StopRun and isGround. Timed iTween
 * rotations drive a 1.5-second intro view and a 10-second power mode that clears the player's
 * GameTesting 3 s after it ends.
 */
using UnityEngine;

/// <summary>
/// Smooth follow.
/// </summary>
public class SmoothFollowCs : MonoBehaviour
{
	public Transform target;
    public GUIText _distance;

	private GUITexture changePosition;
	private GUITexture changeTopPosition;
	public Camera cam;
	public int changeCamPosition;
	public int changeCamPosition2;

	private bool failed;
	/// <summary>
	/// Score shown on screen; the player's Fall reads it to update the best distance.
	/// </summary>
	public int distanceTraveled;

    private float startPoint;
	private GameObject gm;
	/// <summary>
	/// Static, so its count persists across scene loads; incremented on each Start.
	/// </summary>
	private static int firstPoint;
	public bool runOnGround;
	public bool runOnballs;
	public bool onTop;
	private Vector3 requiredPos, requiredAngle;
	private Vector3 wantedPosition;
	/// <summary>
	/// Set by the player's Fall and cleared by restoreCartPos; while true, the camera uses the
	/// fixed rear view.
	/// </summary>
	public bool horseDead;
	/// <summary>
	/// Latched on the first airborne frame; heldCamY then keeps that frame's camera height minus
	/// 0.5.
	/// </summary>
	private bool camYHeld;
	private float heldCamY;

	public bool onlyTopView;
    public GameObject magnetIcon;
    private bool startingCamView;
    public GameObject myDirectionLight; 
	
	private float camPosX;
	private float camPosY;
	private float camPosZ;
	private int camheight;
    private int BestDistance;
    
	
	#region		Properties

	public float distance = 14.43f; //follow distance from player
	public float height = -4.3f;

	/// <summary>
	/// Lerp rate: with damping 7 at 60 fps, the camera closes about 12% of the gap each frame.
	/// </summary>
	public float damping = 7;
	public bool smoothRotation = true;
	public float rotationDamping = 7;
	public float smooth1 = 6;
    
	#endregion
    
	#region		MonoBehaviour
    public static SmoothFollowCs mee = null;

	/// <summary>
	/// Registers mee, clears the player's StopRun if the player has registered, and stores the
	/// starting z used by the distance formula. It schedules the intro view to end after 1.5 s;
	/// until then startingCamView keeps the wide offset.
	/// </summary>
	private void Start()
	{
        onlyTopView = false;
        myDirectionLight.transform.rotation = Quaternion.Euler(48.22958f,208.8466f,226.192f);
        Invoke("changeStartingPos", 1.5f);
        if (PlyerMStright.playerStraight)
        {
            PlyerMStright.playerStraight.StopRun = false;
        }
        mee = this;
        runOnGround = true;
        // One thirty-fifth of the screen width, so 1080 pixels gives size 30.
        _distance.fontSize = Screen.width / 35;
        startPoint = transform.position.z;
        firstPoint++;

		horseDead = false;

        startingCamView = true;
	}
    
	#endregion
    
	#region	Methods
	/// <summary>
	/// Ends the intro, selects camera position 1 and rotates the camera to (20, 330.95, 0) over 4 s
	/// with an exponential ease.
	/// </summary>
	private void changeStartingPos()
	{
		changeCamPosition = 1;
		changeCamPosition2 = 1;
        startingCamView = false;
        iTween.RotateTo(cam.gameObject, iTween.Hash("x", 20, "y", 330.95, "z", 0, "time", 4f, "delay", .01, "easetype", "easeOutExpo"));
     
       firstLightAngle();
	}
    
   public void firstLightAngle()
    {
        myDirectionLight.transform.rotation = Quaternion.Euler(50,330,0);
    }
    

	private void testingCamPosFun(Vector2 position)
	{
	}
    
    /// <summary>
    /// Switches to the close top view and rotates the camera over 1.2 s. It schedules powermodeOff
    /// in 10 s, which restores the normal view and then clears the player's GameTesting 3 s later.
    /// </summary>
    public void powerModeOn()
    {
        changeCamPosition2 = 1;
        
		iTween.RotateTo(cam.gameObject, iTween.Hash("x", 15, "y", 230, "z", 0, "time", 1.2f, "delay", .01, "easetype", "easeInOutCirc"));
        
        onlyTopView = true;
        Invoke ("powermodeOff", 10);
        myDirectionLight.transform.rotation = Quaternion.Euler(48.22958f,208.8466f,226.192f);
    }
    
    private void powermodeOff()
    {
        onlyTopView = false;
        changeCamPosition=1;
		iTween.RotateTo(cam.gameObject, iTween.Hash("x", 20, "y",330.95, "z", 0, "time", 1.2f, "delay", .01, "easetype", "easeInOutCirc"));
               
        firstLightAngle();
        Invoke("powermodeBool", 3.0f);
    }
    
    private void powermodeBool()
    {
        PlyerMStright.mee.GameTesting = false;
    }
    
	void Update()
	{
        camPosX = transform.position.x;
        camPosY = transform.position.y;
        camPosZ = 4.5f;
		if(Input.GetMouseButtonDown(0))
		{
			testingCamPosFun(Input.mousePosition);
		}
        
        // While no target is set, this searches by name twice per frame until an object called AJ
        // exists.
        if (!target && GameObject.Find("AJ")) target = GameObject.Find("AJ").transform;
        if (target && PlyerMStright.playerStraight)
        {

            if (!PlyerMStright.playerStraight.StopRun && !horseDead)
            {
                if (!onlyTopView)
                {
                    //Cam Position 1
                    if (changeCamPosition == 1 && !startingCamView)
                    {
                        wantedPosition = target.TransformPoint(3, camheight + 4.2f, -(distance - 4.5f));

                    }

                    //Cam Position 2
                    else if (changeCamPosition == 2 && !startingCamView)
                    {
                        wantedPosition = target.TransformPoint(8f, camheight + 4, -(distance - 13));
                    }

                    // During the intro, this overrides whichever position-mode offset was chosen
                    // above.
                    if (startingCamView)
                    {
                        wantedPosition = target.TransformPoint(8f, camheight + 4, -(distance - 13));
                    }
                }


                if (onlyTopView)
                {
                    if (changeCamPosition2 == 1)
                    {
                          wantedPosition = target.TransformPoint(4f, camheight + 2, -(distance - 15));
                    }
                    else if (changeCamPosition2 == 2)
                    {
                         wantedPosition = target.TransformPoint(0f, camheight + 15, -(distance - 3));
                    }
                }
                
				// Only the result of this lerp moves the camera; the offsets above choose where it
				// heads.
				transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime * damping);
                if (PlyerMStright.playerStraight.isGround)
                {
                    requiredPos = Vector3.Lerp(transform.position, new Vector3(camPosX, heldCamY, wantedPosition.z - camPosZ), Time.deltaTime * damping * 4);
                }
                else
                {
                    if (!camYHeld)
                    {  
                        // First airborne frame stores the camera height minus 0.5.
                        heldCamY = transform.position.y - 0.5f;
                        camYHeld = true;
                    }
                    
                       requiredPos = Vector3.Lerp(transform.position, new Vector3(camPosX,heldCamY, wantedPosition.z - camPosZ), Time.deltaTime * damping * 4);
                }
                
                // With startPoint 0 and camera z at -17760 this reads 0, and each 10 units forward
                // adds 1.
                distanceTraveled = Mathf.RoundToInt(startPoint + (transform.position.z + 17760f) / 10);

                _distance.text = "Distance : " + distanceTraveled.ToString();
            }
            else
            {
                // After the run stops, the camera eases to a fixed offset of 5 right, 3.2 up and
                // distance behind the target.
                wantedPosition = target.TransformPoint(5, camheight + 3.2f, -distance);
                transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime * damping);

          
                // Runs every stopped frame and writes GameEnums.Distance only when the current
                // distance beats it.
                distanceFun();

				if (!failed)
				{
					failed = true;
				}
			}
		}
	}
    
    
    private void distanceFun()
	{
        if(distanceTraveled > PlayerPrefs.GetInt(GameEnums.Distance))
		{
	
            PlayerPrefs.SetInt(GameEnums.Distance, distanceTraveled);
		}
	}
    
    /// <summary>
    /// Turns toward the target at rate smooth1 * deltaTime, so at 60 fps with smooth1 = 6 it closes
    /// about 10% of the angle each frame.
    /// </summary>
    void SmoothLookAt()
    {
        Vector3 relPlayerPosition = target.position - transform.position;
        Quaternion lookAtRotation = Quaternion.LookRotation(relPlayerPosition,Vector3.up);
        transform.rotation = Quaternion.Lerp(transform.rotation, lookAtRotation, 1 * smooth1 *Time.deltaTime);
    }

	#endregion
}

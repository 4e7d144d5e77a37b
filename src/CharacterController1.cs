/*
 * Drives the player goat from per-frame input. Update calls characterMovementControl, which reads
 * the CrossPlatformInput axes, sets the direction flags and calls the move, turn and jump helpers;
 * CheckForIdleAnimation then starts a random idle clip once every flag is clear. The flags, the
 * static mb_EnemyHit and mb_Idle are the shared state, and mb_Idle makes an idle clip start once
 * per stop rather than every frame. Jumps and attacks clear their own flags later through
 * coroutines. EnableCarDrivingAnimation and DisableCarDrivingAnimation bracket a ride: the first
 * freezes physics and seats the goat on the vehicle, the second restores physics and places it
 * beside the vehicle.
 */
using UnityEngine;
using System.Collections;

public class CharacterController1 : MonoBehaviour
{
    /// <summary>
    /// mCharacterState is written with Idle, Walking or Running below; the other values are not
    /// assigned in this class.
    /// </summary>
    enum eCHARACTER_STATE
    {
        Idle, Walking, Troting, Running, Attack1, Attack2, Jump
    }

    public AnimationClip Idle1_Animation;
    public AnimationClip Idle2_Animation;
    public AnimationClip Idle3_Animation;
    public AnimationClip Surprised_Animation;
    public AnimationClip IdleEat_Animation;
    public AnimationClip Attack1_Animation;
    public AnimationClip Attact2_Animation;
    public AnimationClip ButtHitting_Animation;
    public AnimationClip Death_Animation;
    public AnimationClip Walk_Animation;
    public AnimationClip WalkBack_Animation;
    public AnimationClip Run_Animation;
    public AnimationClip Roar_Animation;
    public AnimationClip Jump_Animation;
    public AnimationClip TurnLeft_Animation;
    public AnimationClip TurnRight_Animation;
    public AnimationClip Stand_Animation;
    public AnimationClip CarDriving_Aniamtion;
    public AnimationClip BikeDriving_Animation;

    /// <summary>
    /// Switched together with the Rigidbody in SetRigidBody: they are disabled while kinematic and
    /// enabled otherwise.
    /// </summary>
    public Collider[] mc_Colliders;


    /// <summary>
    /// Playback speed multipliers applied right after the matching clip is cross-faded; for
    /// example, Run at 1.25 plays the trot clip 25% faster.
    /// </summary>
    float mf_Idle1_AnimationSpeed = 1.0f;
    float mf_Idle2_AnimationSpeed = 1.0f;
    float mf_Idle3_AnimationSpeed = 1.0f;
    float mf_IdleEat_AnimationSpeed = 1.0f;
    float mf_Attack1_AnimationSpeed = 1.5f;
    float mf_Attact2_AnimationSpeed = 1.0f;
    float mf_ButtHitting_AnimationSpeed = 1.0f;
    float mf_Death_AnimationSpeed = 1.0f;
    float mf_Walk_AnimationSpeed = 1.0f;
    float mf_WalkBack_AnimationSpeed = 1.45f;
    float mf_Run_AnimationSpeed = 1.25f;
    float mf_Roar_AnimationSpeed = 1.0f;
    float mf_Surprised_AnimationSpeed = 1.0f;
    float mf_Jump_AnimationSpeed = 1.1f;
    float mf_TurnLeft_AnimationSpeed = 1.0f;
    float mf_TurnRight_AnimationSpeed = 1.0f;
    float mf_Stand_AnimationSpeed = 1.0f;
    float mf_CarDriving_AniamtionSpeed = 0.4f;
    float mf_BikeDriving_AnimationSpeed = 0.4f;
    

	

	private eCHARACTER_STATE mCharacterState;

		
	public Vector3 moveDirection = new Vector3();
	public Vector3 horseMovement = new Vector3();
		 
    public Animation m_Animation;


    public GameObject Particle1;
    public GameObject Particle2;



    /// <summary>
    /// Per-frame movement flags, rewritten each frame by characterMovementControl and read together
    /// by CheckForIdleAnimation to decide whether the goat is idle.
    /// </summary>
    bool mb_Idle = true, mb_ForwardMovement, mb_BackwardMovement, mb_LeftMovement, mb_RightMovement, mb_Jumping ,mb_CarDriving;
    public float mf_MovementSpeed = 5.0f;
    public float mf_RotateSpeed = 40.0f;
    public float mf_Jumpforce = 500f;
    Vector3 mv_MoveDirection, mv_JumpDirection;
    /// <summary>
    /// Static and set outside this class; while true it keeps CheckForIdleAnimation from switching
    /// to an idle clip.
    /// </summary>
    public static bool mb_EnemyHit;

    float v, h;
    bool isJumpButton;
    bool walksoundDisable;
    bool attckSoundDisable;
    bool mb_IsAttack;
    /// <summary>
    /// Assigned in Awake, so it is null until this component has woken.
    /// </summary>
    public static CharacterController1 Instance = null;
    void Awake()
    {
        _GoatMat.mainTexture = GoatTextures[0];
        _GoatMat.color = new Color( 1,1,1,1);



        Instance = this;
        // Captures the world-space forward at startup; the per-frame movement uses
        // mv_MoveDirection instead.
        moveDirection = transform.TransformDirection(Vector3.forward);

        if (!m_Animation)
        {
            m_Animation = GetComponent<Animation>();
        }
        if (!m_Animation)
        {
            printErrorLog("Animation is not avalibale. Add Animation componenet");
        }

        // Runs after the component lookup, so a missing clip clears m_Animation even when a
        // component was found.
        setAnimationsAvalibaleInCharacter();
    }
   
	
    /// <summary>
    /// Checks six of the clips; each missing one sets m_Animation to null and logs its name. The
    /// idle, attack and driving clips are not checked.
    /// </summary>
    void setAnimationsAvalibaleInCharacter()
    {
        if ( !Walk_Animation)
        {
            m_Animation = null;
            printErrorLog("Walk Animation not avaliabe");
        }

        if (!Jump_Animation)
        {
            m_Animation = null;
            printErrorLog("Jump Animation not avaliable");
        }
        if (!Run_Animation)
        {
            m_Animation = null;
            printErrorLog("Run Animation not avaliable");
        }
        if (!TurnLeft_Animation)
        {
            m_Animation = null;
            printErrorLog("turn left Animation not avaliable");
        }
        if (!TurnRight_Animation)
        {
            m_Animation = null;
            printErrorLog("Turn Right Animation not avaliable");
        }
        if (!WalkBack_Animation)
        {
            m_Animation = null;
            printErrorLog("Walk back Animation not avaliable");
        }
        
    }

    void printErrorLog(string stringToPrint)
    {
        Debug.Log("Error Log : " + stringToPrint);
    }

    void characterMovementControl()
    {
        // Outside play, and when not driving or controlling the goat, the flags are cleared once
        // and an idle clip is chosen; mb_Idle stops this from repeating every frame.
        if (GameplayManager.Instance.mGameState != eGAME_STATE.PlayState && !mb_CarDriving && GameplayManager.Instance.mGameContoller != eGAME_CONTROLLER.Goat)
        {
            if(!mb_Idle)
            {
                mb_LeftMovement = false;
                mb_BackwardMovement = false;
                mb_ForwardMovement = false;
                mb_RightMovement = false;
                CheckForIdleAnimation();
            }
            
            return;
        }

        // When a car or bike is being controlled, no goat input is read; the dust particles are
        // switched off, checking only Particle1 and toggling both.
        if (GameplayManager.Instance.mGameContoller != eGAME_CONTROLLER.Goat)
        {
            if (Particle1.activeInHierarchy)
            {
                Particle1.SetActive(false);
                Particle2.SetActive(false);
            }
            return;
        }

        // eulerAngles.z ranges from 0 to 360, so a slight tilt one way reads as about 355 and is
        // also caught. Roll and pitch are zeroed and only the yaw is kept.
        if(transform.eulerAngles.z > 5)
        {
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
        }

        if (transform.rotation.z > 20)
        {
            transform.rotation = Quaternion.Euler(0,0,0);
        }
            

        v =CrossPlatformInput.GetAxis("Vertical");
        h = CrossPlatformInput.GetAxis("Horizontal");
        isJumpButton = CrossPlatformInput.GetButtonDown("Jump");

        // Scaled by the axis value, so it points backward when v is negative; moveBackward relies
        // on that sign.
        mv_MoveDirection = v * mf_MovementSpeed * transform.TransformDirection(Vector3.forward);

        // Computed every frame; the code below does not read mv_JumpDirection.
        mv_JumpDirection = mf_MovementSpeed * transform.TransformDirection(Vector3.forward);

        // Forward starts above 0.1 on the axis, or on the up arrow or W key regardless of the
        // axis. Otherwise the forward flag and particles are cleared.
        if (v > 0.1f || Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W))
        {
            moveForward();
        }
        else
        {
            if (Particle1.activeInHierarchy)
            {
                Particle1.SetActive(false);
                Particle2.SetActive(false);
            }
            mb_ForwardMovement = false;
        }

        if (v < -0.1f)
        {
            moveBackward();
        }
        else
        {
            mb_BackwardMovement = false;
        }
       

        // Turning uses a larger dead zone (0.2) than forward and back (0.1). Both turn checks can
        // run in the same frame as a move.
        if (h > 0.2f)
        {

            MoveRight();
        }
        else
        {
            mb_RightMovement = false;
        }

        if (h < -0.2f)
        {
            MoveLeft();
        }
        else
        {
            mb_LeftMovement = false;
        }

        if (isJumpButton)
        {
			// Jumping is allowed only once the tutorial is complete or the tutorial counter is 5.
			// Passing false plays the on-foot clip.
			if (GameplayManager.Instance.IsTutorialComplete() || GameManager.Instance.tCount==5)
			{
                Jump(false);
			}
        }



        CheckForIdleAnimation();
    }

    public void CheckForIdleAnimation()
    {
        // Any active flag marks the goat as not idle, so the next frame with all flags clear
        // chooses a new idle clip.
        if (mb_LeftMovement || mb_RightMovement || mb_BackwardMovement || mb_ForwardMovement || mb_EnemyHit || mb_Jumping)
        {
            mb_Idle = false;
            return;
        }  

        // Already idle: return so the current idle clip keeps playing and is not restarted each
        // frame.
        if (mb_Idle)
            return;
            
        GlobalVariables.g_bIsMoveBack = true;

        // The integer Random.Range excludes its upper bound, giving 0 to 3, so every case below is
        // reachable and i_AnimationClip is always assigned.
        int randomNum = Random.Range(0, 4);

        AnimationClip i_AnimationClip = null;
        float f_AnimationSpeed = 0;
    

        switch (randomNum)
        {
            case 0: i_AnimationClip = Idle1_Animation; f_AnimationSpeed = mf_Idle1_AnimationSpeed; break;
            case 1: i_AnimationClip = Idle2_Animation; f_AnimationSpeed = mf_Idle2_AnimationSpeed; break;
            case 2: i_AnimationClip = Idle3_Animation; f_AnimationSpeed = mf_Idle3_AnimationSpeed; break;
            case 3: i_AnimationClip = Surprised_Animation; f_AnimationSpeed = mf_Surprised_AnimationSpeed; break;
        }

        mb_Idle = true;

        SoundHandler.Instance.PlayGoatWalkSound(false);



        m_Animation.CrossFade(i_AnimationClip.name);
        this.m_Animation[i_AnimationClip.name].speed = f_AnimationSpeed;

        mCharacterState = eCHARACTER_STATE.Idle;
    }


    public GameObject _GoatModel;

    public Material _GoatMat;

    [SerializeField]
    Texture[] GoatTextures;

    [SerializeField]
    GameObject mg_Hat, mg_Specs, mg_Tie;

    /// <summary>
    /// Sets the forward flag before the attack check, so forward input keeps the goat out of idle
    /// even during an attack, while movement is skipped.
    /// </summary>
    void moveForward()
    {
        mf_RotateSpeed = 10.0f;
        mb_ForwardMovement = true;
        GlobalVariables.g_bIsMoveBack = true;
        if (mb_IsAttack)
            return;

        // Below 0.35 on the axis the goat walks; at or above that it trots, moves faster and shows
        // the dust particles.
        if (v < 0.35f)
        {
            if (mb_Jumping)
                return;
            // With speed 5 and v = 0.3, mv_MoveDirection is 1.5 along forward; multiplied by 5/5
            // this gives 1.5 units per second.
            transform.Translate(mv_MoveDirection * (mf_MovementSpeed / 5) * Time.deltaTime, Space.World);

            if (!walksoundDisable)
            {
				SoundHandler.Instance.PlayGoatWalkSound(true);
                // The flag and the delayed reset limit walk sounds to one start per 0.6 s, shared
                // by forward and backward movement.
                Invoke("enableWalkSound", 0.6f);
                walksoundDisable = true;
            }
            m_Animation.CrossFade("horse_walk");
            this.m_Animation["horse_walk"].speed = mf_Walk_AnimationSpeed;
            mCharacterState = eCHARACTER_STATE.Walking;
        }
        else {

            if (mb_Jumping)
                return;
            // With speed 5 and v = 1: 5 × (5/3) × 5 ≈ 41.7 units per second, far faster than
            // walking.
            transform.Translate(mv_MoveDirection * (mf_MovementSpeed / 3) * Time.deltaTime * 5, Space.World);
            if (!walksoundDisable)
            {
				SoundHandler.Instance.PlayGoatWalkSound(true);
                Invoke("enableWalkSound", 0.6f);
                walksoundDisable = true;
            }
            m_Animation.CrossFade("horse_trot");
            this.m_Animation["horse_trot"].speed = mf_Run_AnimationSpeed;
            mCharacterState = eCHARACTER_STATE.Running;
            if (!Particle1.activeInHierarchy)
            {
                Particle1.SetActive(true);
                Particle2.SetActive(true);
            }
        }
    }

    void enableWalkSound()
    {
        walksoundDisable = false;
    }

    /// <summary>
    /// Uses the same mv_MoveDirection, which is negative here. With v = -1 and speed 5 the goat
    /// moves 5 × 5 = 25 units per second backward.
    /// </summary>
    void moveBackward()
    {
        mf_RotateSpeed = 20f;
        mb_BackwardMovement = true;
        // This is the only movement that sets the global flag false; forward movement and idle set
        // it true.
        GlobalVariables.g_bIsMoveBack = false;
        if (mb_Jumping)
            return;

        transform.Translate(mv_MoveDirection * mf_MovementSpeed * Time.deltaTime, Space.World);

        if (!walksoundDisable)
        {
			SoundHandler.Instance.PlayGoatWalkSound(true);
            Invoke("enableWalkSound", 0.6f);
            walksoundDisable = true;
        }
        m_Animation.CrossFade("WalkBack");
        this.m_Animation["WalkBack"].speed = mf_WalkBack_AnimationSpeed;
        mCharacterState = eCHARACTER_STATE.Walking;
    }

    /// <summary>
    /// mf_RotateSpeed is overwritten to 35 before use, so turning is always 35 × 2 = 70 degrees per
    /// second, whatever the inspector or moveForward set.
    /// </summary>
    void MoveLeft()
    {
        mb_LeftMovement = true;
        mf_RotateSpeed = 35.0f;
        transform.Rotate(0, -mf_RotateSpeed * Time.deltaTime * 2, 0);
    }

    void MoveRight()
    {
        mb_RightMovement = true;


        mf_RotateSpeed = 35.0f;
        transform.Rotate(0, mf_RotateSpeed * Time.deltaTime * 2, 0);
    }
    /// <summary>
    /// The attack is ignored while one is already running or during a jump. The attack flag clears
    /// 0.1 s later, and during that time moveForward does not translate.
    /// </summary>
    public void Attack1()
    {
        if (mb_IsAttack)
            return;

        if (mb_Jumping)
            return;
        mb_IsAttack = true;
        if (!attckSoundDisable)
        {
            SoundHandler.Instance.PlayAttackSound();
            // The attack sound is limited to once per 2 s, independently of the 0.1 s attack flag.
            Invoke("enableSound", 2f);
            attckSoundDisable = true;
        }

        m_Animation.CrossFade(Attack1_Animation.name);
        this.m_Animation[Attack1_Animation.name].speed = mf_Attack1_AnimationSpeed;
        StartCoroutine("disableAttack", 0.1f);

    }

    void enableSound()
    {
        attckSoundDisable = false;
    }

    IEnumerator disableAttack( float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        mb_IsAttack = false;
    }

    public void Jump(bool isCar)
    {
        // A jump cannot start during another jump or while backing up. It plays a clip and a sound
        // but applies no force.
        if (mb_Jumping || mb_BackwardMovement)
            return;

        mb_Jumping = true;
        SoundHandler.Instance.PlayAttackSound();
        if (isCar)
        {
            m_Animation.CrossFade(Jump_Animation.name);
        }
        else
        {
            m_Animation.CrossFade(Attack1_Animation.name);
        }
        
        this.m_Animation[Jump_Animation.name].speed = mf_Jump_AnimationSpeed;
        // The string form of StartCoroutine passes 1.8 as waitTime. Until it finishes, mb_Jumping
        // blocks movement, attacks and idle.
        StartCoroutine("ResetJump", 1.8f);

    }

    /// <summary>
    /// After the wait, the flag is cleared and idle is re-checked so that a goat standing still
    /// returns to an idle clip.
    /// </summary>
    IEnumerator ResetJump(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        mb_Jumping = false;
        print("reset jump");
        CheckForIdleAnimation();
    }

    /// <summary>
    /// Clears every movement flag and makes the Rigidbody kinematic. mb_CarDriving makes
    /// characterMovementControl skip the first guard; while the vehicle is controlled, it returns
    /// at the second guard.
    /// </summary>
    public void EnableCarDrivingAnimation()
    {
        
        GlobalVariables.g_bIsMoveBack = false;
        mb_Jumping = false;
        mb_BackwardMovement = false;
        mb_ForwardMovement = false;
        mb_LeftMovement = false;
        mb_RightMovement = false;
        // Set false so that the CheckForIdleAnimation call on dismount passes its mb_Idle guard
        // and starts an idle clip.
        mb_Idle = false;
        GetComponent<Rigidbody>().isKinematic = true;
        mb_CarDriving = true;

        

        if (GameplayManager.Instance.mGameContoller == eGAME_CONTROLLER.Car)
        {
            SoundHandler.Instance.PlayGoatWalkSound(false);
            m_Animation.Play(CarDriving_Aniamtion.name);
            this.m_Animation[CarDriving_Aniamtion.name].speed = mf_CarDriving_AniamtionSpeed;
        }
        else
        {
            Debug.Log("Bike Aniamtion -- ");
            SoundHandler.Instance.PlayGoatWalkSound(false);
            m_Animation.Play(BikeDriving_Animation.name);
            this.m_Animation[BikeDriving_Animation.name].speed = mf_BikeDriving_AnimationSpeed;
        }

        // Also turns off gravity and the colliders so that the goat rides without physics. It is
        // then snapped to the vehicle's CarUserControl seat transform.
        SetRigidBody(true);
        
        if (GameplayManager.Instance.mGameContoller == eGAME_CONTROLLER.Car)
        {
            transform.position = GameplayManager.Instance.mg_Car.GetComponent<CarUserControl>().GoatSitPos.position;
            transform.rotation = GameplayManager.Instance.mg_Car.GetComponent<CarUserControl>().GoatSitPos.rotation;
        }
        else
        {
            transform.position = GameplayManager.Instance.mg_Bike.GetComponent<CarUserControl>().GoatSitPos.position;
            transform.rotation = GameplayManager.Instance.mg_Bike.GetComponent<CarUserControl>().GoatSitPos.rotation;
        }
    }

    /// <summary>
    /// Undoes the ride: restores the first texture, physics and colliders, then starts an idle
    /// clip. mb_Idle was cleared on entry, so the idle check does not return early.
    /// </summary>
    public void DisableCarDrivingAnimation()
    {
        _GoatMat.mainTexture = GoatTextures[0];
        GetComponent<Rigidbody>().isKinematic = false;
        mb_CarDriving = false;
        SetRigidBody(false);
        CheckForIdleAnimation();

        if (GameplayManager.Instance.mGameContoller == eGAME_CONTROLLER.Car)
        {
            // Offsets 10 units along world +Z, not along the vehicle's facing, so the goat can
            // appear in front of, behind or beside the vehicle.
            transform.position = GameplayManager.Instance.mg_Car.transform.position + Vector3.forward * 10;
        }
        else
        {
            transform.position = GameplayManager.Instance.mg_Bike.transform.position + Vector3.forward * 10;
        }
    }

    /// <summary>
    /// Kinematic and gravity are always set opposite, and the colliders follow gravity:
    /// SetRigidBody(true) freezes physics and disables them.
    /// </summary>
    public void SetRigidBody(bool isKinematic)
    {
        GetComponent<Rigidbody>().isKinematic = isKinematic;
        GetComponent<Rigidbody>().useGravity = !isKinematic;
        foreach (Collider c in mc_Colliders)
        {
            c.enabled = !isKinematic;
        }
    }

    public void DisableCollider()
    {
        foreach (Collider c in mc_Colliders)
        {
            c.enabled = false;
        }
    }

    void Update()
    {
        characterMovementControl();
        // Recorded after movement, so this holds the goat's position at the end of this frame's
        // input handling.
        horseMovement = transform.position;
    }

	bool isGrounded()
	{
		return true;
	}
	
	
}

/*
 * Pauses and resumes a car's path movement by its distance to the object named CamLookAt. Past 50
 * units the car pauses and only the return check runs until it comes back within 50. While
 * animating and the goat is controlled, it pauses within 10 units and resumes beyond 10. A hit
 * sets _isCollision, which ends all of this for good and tears down the movement components.
 */
using UnityEngine;

public class CarAIMovementController : MonoBehaviour {

    public bool _isCollision = false;
    bool _isAnimating = true;
    /// <summary>
    /// Starts true, so on the first frame a car more than 10 units away while the goat is
    /// controlled gets a resume call.
    /// </summary>
    bool _isPause = true;
    Transform _lookAtTransform;
    float dis;
	// Use this for initialization
	void Start () {
        _lookAtTransform = GameObject.Find("CamLookAt").transform;
	}
	
	// Update is called once per frame
	void Update () {
        if (_isCollision)
            return;
        dis = Vector3.Distance(transform.position, _lookAtTransform.position);
        if (!_isAnimating)
        {
            // Example: a car at 60 units is paused with _isAnimating false; when the distance
            // drops to 45 it resumes and the near and far checks apply again.
            if (dis < 50f)
            {
                _isPause = false;
                resumeMovement();
                _isAnimating = true;
            }
        }
        else
        {
            // Under 10 units the car pauses, but only while the goat is controlled; 30 units keeps it moving.
            if (dis < 10f && !_isPause && GameplayManager.Instance.mGameContoller == eGAME_CONTROLLER.Goat)
            {
                _isPause = true;
                PauseMovement();
            }

            if (dis > 10f && _isPause && GameplayManager.Instance.mGameContoller == eGAME_CONTROLLER.Goat)
            {
                _isPause = false;
                resumeMovement();
            }
            
            if(dis>50f)
            {
                PauseMovement();
                _isAnimating = false;
            }
        }
	}


    public void EnableMovement()
    {
        if (GetComponent<hoMove>())
        {
            GetComponent<hoMove>().StartMove();
        }
        if (GetComponent<iTween>())
        {
            GetComponent<iTween>().enabled = true;
        }
    }
    /// <summary>
    /// Unlike PauseMovement, this destroys the iTween component, so EnableMovement cannot re-enable
    /// it afterwards.
    /// </summary>
    public void DisableMovement()
    {
        if (GetComponent<hoMove>())
        {
            GetComponent<hoMove>().Stop();
        }
        if (GetComponent<iTween>())
        {
            GetComponent<iTween>().enabled = false;
            Destroy(GetComponent<iTween>());
        }
    }
    public void PauseMovement()
    {
        if (GetComponent<hoMove>())
        {
            GetComponent<hoMove>().Pause();
        }
        if (GetComponent<iTween>())
        {
            GetComponent<iTween>().enabled = false;
        }
    }
    /// <summary>
    /// Only hoMove is resumed; an iTween disabled by PauseMovement stays disabled.
    /// </summary>
    public void resumeMovement()
    {
        if (GetComponent<hoMove>())
        {
            GetComponent<hoMove>().Resume();
        }
    }
    public void OnCarhit()
    {
        // Set first so Update returns early from now on and no later pause or resume can restart
        // the car.
        _isCollision = true;
        GameplayManager.Instance.ScoringForCarAndHumanHit(true);
        DisableMovement();

    }
    void deleteHumoid()
    {
        Destroy(this.gameObject);
    }
}

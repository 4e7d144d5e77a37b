/*
 * Keeps a character animated with kinematic rigidbodies until EnableRagdoll hands them to physics.
 * Start makes every rigidbody in the hierarchy kinematic and finds CamLookAt. Update turns the
 * Animator, iMove and iTween off beyond 40 units from CamLookAt and back on within 40, until a
 * ragdoll starts, and never if CamLookAt is missing.
 */
using UnityEngine;

public class RagdollController : MonoBehaviour {
    bool _bISCollision = false;
    GameObject LookAtObj;
    bool b_ISAniamting = true;
	// Use this for initialization
	void Start () {
        disableRagdoll();
        LookAtObj = GameObject.Find("CamLookAt");
	}

    public void disableRagdoll()
    {
        // GetComponentsInChildren includes this object's own Rigidbody as well as its children's.
        Rigidbody[] rigids = GetComponentsInChildren<Rigidbody>();
        foreach (Rigidbody rigid in rigids)
        {
            rigid.isKinematic = true;
        }
    }
    public void EnableRagdoll()
    {
        // Set before the bodies go non-kinematic so Update stops toggling movement and the
        // Animator is not turned back on over the physics.
        _bISCollision = true;
        disableMovement();
        Rigidbody[] rigids = GetComponentsInChildren<Rigidbody>();
        foreach (Rigidbody rigid in rigids)
        {
            rigid.isKinematic = false;   
        }
    }
    void disableMovement()
    {
        GetComponent<Animator>().enabled = false;
        if (GetComponent<iMove>())
        {
            GetComponent<iMove>().enabled = false;
        }
        if (GetComponent<iTween>())
        {
            GetComponent<iTween>().enabled = false;
        }
    }
    void enableMovement()
    {
        GetComponent<Animator>().enabled = true;
        if (GetComponent<iMove>())
        {
            GetComponent<iMove>().enabled = true;
        }
        if (GetComponent<iTween>())
        {
            GetComponent<iTween>().enabled = true;
        }
    }
	// Update is called once per frame
	void Update () {
        if (_bISCollision || LookAtObj==null)
            return;
        float dis = Vector3.Distance(LookAtObj.transform.position, transform.position);
        // At exactly 40 units neither branch runs, so the current state holds.
        if(!b_ISAniamting && dis<40)
        {
            enableMovement();
            b_ISAniamting = true;
        }
        else if(b_ISAniamting && dis>40)
        {
            b_ISAniamting = false;
            disableMovement();
        }
	}
}

/*
 * Plays a standing enemy goat that cycles through random idle clips until the player hits it, then
 * turns it into a ragdoll. Start freezes every child Rigidbody and starts the loop. Each clip
 * schedules the next one through a coroutine. OnCollidedWithPlayer destroys the Animation,
 * disables the box collider and pushes the freed bodies.
 */
using UnityEngine;
using System.Collections;

public class EnemyGoatCharacter : MonoBehaviour {
    
    [SerializeField]
    private AnimationClip idleAnimation1, idleAnimation2,idleAnimation3,idleAnimation4,idleAnimation5, eatAnimtion, roarAniamtion,deathAniamtion;

    [SerializeField]
    float mf_Idle1Speed, mf_Idle2Speed, mf_Idle3Speed,mf_Idle4Speed,mf_Idle5Speed, mf_EatSpeed, mf_RoarSpeed,mg_DeathSpeed;

    [SerializeField]
    private Animation m_Animtion;

    [SerializeField]
    private Collider _boxCollider;

    [SerializeField]
    private int mi_GoatID = 1;

    public bool mb_IsCollided;
    void Start()
    {
        disableRagDoll();
        changeAnimation();
    }
   

    void disableRagDoll()
    {
        Rigidbody[] body = GetComponentsInChildren<Rigidbody>();
        foreach (Rigidbody body1 in body)
        {
            body1.isKinematic = true;
        }
    }

    /// <summary>
    /// The box collider is turned off so that only the ragdoll bodies collide. Each body gets the
    /// same impulse, ten times the given force.
    /// </summary>
    void enableRagDoll( Vector3 force )
    {
        _boxCollider.enabled = false;
        Rigidbody[] body = GetComponentsInChildren<Rigidbody>();


        foreach (Rigidbody body1 in body)
        {
            body1.isKinematic = false;
            body1.AddForce(force*10, ForceMode.Impulse);
        }
    }

    void changeAnimation()
    {
        // Once the Animation has been destroyed on collision, it compares equal to null, so a
        // later call from the pending coroutine returns here.
        if (m_Animtion == null)
            return;

        // The integer range gives 0 to 6, seven cases, and each maps to one clip. The speed comes
        // from the inspector fields.
        int i_Rand = Random.Range(0, 7);

        AnimationClip i_AnimationClip = idleAnimation1;
        float f_AnimationSpeed = 1.0f;

        switch (i_Rand)
        {
            case 0: i_AnimationClip = idleAnimation1; f_AnimationSpeed = mf_Idle1Speed; break;
            case 1: i_AnimationClip = idleAnimation2; f_AnimationSpeed = mf_Idle2Speed; break;
            case 2: i_AnimationClip = eatAnimtion; f_AnimationSpeed = mf_EatSpeed; break;
            case 3: i_AnimationClip = roarAniamtion; f_AnimationSpeed = mf_RoarSpeed; break;
            case 4: i_AnimationClip = idleAnimation3; f_AnimationSpeed = mf_Idle3Speed; break;
            case 5: i_AnimationClip = idleAnimation4; f_AnimationSpeed = mf_Idle4Speed; break;
            case 6: i_AnimationClip = idleAnimation5; f_AnimationSpeed = mf_Idle5Speed; break;
        }

        m_Animtion.CrossFade(i_AnimationClip.name,0.25f);
        this.m_Animtion[i_AnimationClip.name].speed = f_AnimationSpeed;
        StartCoroutine(animationHandlerCoroutiune(i_AnimationClip));
    }

    IEnumerator animationHandlerCoroutiune(AnimationClip animationClipToPlay)
    {
        // The wait is 0.15 s less than the clip length, so the 0.25 s cross-fade to the next clip
        // starts before this one ends; a 2 s clip waits 1.85 s.
        yield return new WaitForSeconds(animationClipToPlay.length - 0.15f);
        changeAnimation();
    }

    public void OnCollidedWithPlayer(Vector3 force)
    {
        StopCoroutine("animationHandlerCoroutiune");
        mb_IsCollided = true;
        if (m_Animtion)
        {
            Destroy(m_Animtion);
        }

        enableRagDoll( force);
    }
    
}

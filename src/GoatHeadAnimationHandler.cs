/*
 * Drives a head Animator through the integer parameter IdelNo. EnableAnimator shows the renderer
 * and sets 100 after 0.3s. DisableAniamtor sets 10, then after 0.5s resets it to 0 and hides both
 * renderer and Animator. GoatHeadAniamtionChange picks a random value and plays a sound on the
 * menu page. Awake publishes the most recently woken instance as Instance.
 */
using UnityEngine;

public class GoatHeadAnimationHandler : MonoBehaviour
{
    Animator m_Animator;
    public static GoatHeadAnimationHandler Instance;
    // Use this for initialization
    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        m_Animator = GetComponent<Animator>();
        // The Animator stays off until EnableAnimator is called.
        m_Animator.enabled = false;
    }
    // Update is called once per frame
    void Update()
    {

    }
    public void DisableAniamtor()
    {
        m_Animator.SetInteger("IdelNo", 10);
        Invoke("disbleRenderer", 0.5f);
    }
    void disbleRenderer()
    {
        m_Animator.SetInteger("IdelNo", 0);
        this.gameObject.GetComponent<Renderer>().enabled = false;
        m_Animator.enabled = false;
    }
    public void EnableAnimator()
    {
        this.gameObject.GetComponent<Renderer>().enabled = true;
        m_Animator.enabled = true;
        Invoke("enableAniamtions", 0.3f);
    }
    void enableAniamtions()
    {
        m_Animator.SetInteger("IdelNo", 100);
    }
    public void GoatHeadAniamtionChange()
    {
        int m_AniamtionNo;
        // The integer Random.Range excludes its upper bound, so this yields 0 to 5.
        m_AniamtionNo = Random.Range(0, 6);
        m_Animator.SetInteger("IdelNo", m_AniamtionNo);
        if (GoatMenuHandler.Instance.mCurrentPage == eCURRENTPAGE.Menu)
        {
            SoundHandler.Instance.PlayHitSteel();
        }
    }
}

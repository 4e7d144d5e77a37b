/*
 * Runs the same IdelNo sequences as GoatHeadAnimationHandler, but has no static instance and plays
 * no sound. Start gets the Animator and enables it at once, so the head appears straight away and
 * IdelNo becomes 100 0.3s later.
 */
using UnityEngine;

public class GoatHeadAnimationHandlerLoading : MonoBehaviour
{
    Animator m_Animator;
    // Use this for initialization
    void Awake()
    {
        
    }
    void Start()
    {
        m_Animator = GetComponent<Animator>();
        EnableAnimator();
    }
    // Update is called once per frame
    void Update()
    {

    }
    public void DisableAniamtor()
    {
        m_Animator.SetInteger("IdelNo", 10);
        // Hiding waits 0.5s, so the state picked by value 10 can play first.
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
        Debug.Log("123");
        m_Animator.SetInteger("IdelNo", 100);
    }
    public void GoatHeadAniamtionChange()
    {
        int m_AniamtionNo;
        // The integer range excludes 6, so the parameter gets a value from 0 to 5.
        m_AniamtionNo = Random.Range(0, 6);
        m_Animator.SetInteger("IdelNo", m_AniamtionNo);
    }
}

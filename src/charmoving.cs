using UnityEngine;

public class charmoving : MonoBehaviour
{

    public GameObject dest;
    public GameObject Child1;
    int targetpoint = 0;
    Animator MyAnim;
    float radius = 0.1f;
    public float speed;
    // Use this for initialization
    void Start()
    {
        // Caches the Animator on this object; Update does nothing yet, so it is only fetched here.
        MyAnim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
    }

}

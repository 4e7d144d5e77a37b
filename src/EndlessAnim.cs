using UnityEngine;

public class EndlessAnim : MonoBehaviour {

	public GameObject Parent;
	public Animator animator;

	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.A))
		{
			animator.SetBool("Jump",true);
		}
	}

	/// <summary>
	/// Clears the Jump flag that the A key sets; until this runs the flag stays true.
	/// </summary>
	public void JumpFalse()
	{
		animator.SetBool("Jump",false);
	}

	void ADDFORCE () 
	{
		Parent.GetComponent<Rigidbody>().AddForce(Vector3.up*90000);
	}
}

/*
 * Maps the A, B, C and D keys to cross-fades into four named clips on this object's Animation
 * component, which Start looks up.
 */
using UnityEngine;

public class Animation_Controller : MonoBehaviour {
	
	public Animation animation1;
		// Use this for initialization
		void Start ()
		{
			animation1 = transform.GetComponent<Animation> ();
		}
		
		// Update is called once per frame
		void Update ()
		{
		if(Input.GetKeyDown(KeyCode.A))
		{
		animation1.CrossFade("jump_2");
		}
		
		if(Input.GetKeyDown(KeyCode.B))
		{
		animation1.CrossFade("trot_1");
		}
		if(Input.GetKeyDown(KeyCode.C))
		{
		animation1.CrossFade("grazing_2");
		}
		if(Input.GetKeyDown(KeyCode.D))
		{
		animation1.CrossFade("rearing_1");
		}
	}
}

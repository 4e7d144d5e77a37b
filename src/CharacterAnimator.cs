/*
 * Copies three public flags into the Animator's walk, idle and run bools each frame, keeping one
 * set; the checks run in order, so walk beats idle and idle beats run.
 */
using UnityEngine;

public class CharacterAnimator : MonoBehaviour
{
	
	private Animator _self;
	
	public bool walk =false;
	public bool idle =false;
	public bool run =false;
	
	void Start ()
	{
		_self = GetComponent<Animator> ();
	}
	
	void Update ()
	{

		
		if (walk) {
			idle = false;
			run = false;
		}
		
		if (idle) {
			walk = false;
			run = false;
		}
		
		if (run) {
			walk = false;
			idle = false;
		}

		_self.SetBool ("walk", walk);
		_self.SetBool ("idle", idle);
		_self.SetBool ("run", run);
	}
	
	void SetRandomIdleNumber ()
	{
		// Integer Random.Range excludes its upper bound, so IdleNumber is 0 to 10.
		GetComponent<Animator> ().SetInteger ("IdleNumber", Random.Range (0, 11));
	}
}

using UnityEngine;

/// <summary>
/// On the endless-run rider: turns and runs through the rider Animator's flags.
/// </summary>
public class AnimationManager : MonoBehaviour
{
	public static AnimationManager mee;

	public Animator anim;

	void Awake ()
	{
		mee = this;
	}

	public void TurnRight ()
	{
		Play ("RightTurn");
	}

	public void TurnLeft ()
	{
		Play ("LeftTurn");
	}

	public void Run ()
	{
		Play ("Run");
	}

	// Only the named flag is left set.
	void Play (string flag)
	{
		anim.SetBool ("Run", flag == "Run");
		anim.SetBool ("LeftTurn", flag == "LeftTurn");
		anim.SetBool ("RightTurn", flag == "RightTurn");
	}
}

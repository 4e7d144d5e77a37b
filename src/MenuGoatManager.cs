using UnityEngine;
using System.Collections;

/// <summary>
/// Plays random idle clips on a menu goat. Only the goat matching the selected ID can switch to
/// walking one of its two iTween paths, after which the idle cycle restarts.
/// </summary>
public class MenuGoatManager : MonoBehaviour {
	
	[SerializeField]
	private AnimationClip idleAnimation1;
	[SerializeField]
	private AnimationClip idleAnimation2;
	[SerializeField]
	private AnimationClip eatAnimtion;
	[SerializeField]
	private AnimationClip roarAniamtion;
	[SerializeField]
	private AnimationClip walkAniamtion;
	
	[SerializeField]
	private float mf_Idle1Speed;
	[SerializeField]
	private float mf_Idle2Speed;
	[SerializeField]
	private float mf_EatSpeed;
	[SerializeField]
	private float mf_RoarSpeed;
	[SerializeField]
	private float mf_GoatWalkSpeed;
	
	[SerializeField]
	private Animation m_Animtion;
	
	[SerializeField]
	private int mi_GoatID = 1;

	private int mf_TotalAniamtionCount;
	private int mf_CompletedAniamtionCount;
	
	public Material _mat;
	public Texture _tex;

	private void Start()
	{
		// Changes the material itself, so every renderer sharing it shows this texture.
		_mat.mainTexture = _tex;
		animationCallback();
	}
	//call walk
	private void walkAniamtionCall()
	{
		m_Animtion.CrossFade(walkAniamtion.name);
		m_Animtion[walkAniamtion.name].speed = mf_GoatWalkSpeed;
		SoundHandler.Instance.PlayGoatWalkSound(true);
		// Integer Random.Range excludes the maximum, so this is 0 or 1. Goat 2 gets "Goat2Path1"
		// or "Goat2Path2", which must exist as iTweenPath names.
		int i_RandomPath = Random.Range(0,2);
		string str = "Goat"+mi_GoatID+"Path";
		if(i_RandomPath == 0)
			str+="1";
		else 
			str+="2";
		print("PATH");
		// The path's oncomplete calls animationCallback, which starts a new idle cycle.
		iTween.MoveTo(this.gameObject,iTween.Hash("path",iTweenPath.GetPath(str),"time",20f,"easetype", iTween.EaseType.linear,"orienttopath",true,"oncomplete", "animationCallback", "oncompletetarget",this.gameObject));	
	}
	//Handle any animation completion
	public void animationCallback()
	{
	
		// Gives 3 to 6, because the upper bound is excluded.
		mf_TotalAniamtionCount = Random.Range(3,7);
		mf_CompletedAniamtionCount = 0;
		changeAnimation();
	}
	//rendomly change animation after each aniamtion count
	//handle prevention of walk anaimtion when selected 
	private void changeAnimation()
	{
		mf_CompletedAniamtionCount++;
		//check how many times played, if greater than random play.
		if(mf_CompletedAniamtionCount > mf_TotalAniamtionCount && mi_GoatID ==GoatMenuHandler.Instance.mi_SelectedGoatID)
		{
		
			//only play walk if it is current goat
			if(mi_GoatID ==GoatMenuHandler.Instance.mi_SelectedGoatID)
			{
				walkAniamtionCall();
			}
			return;
		}
		//change animation
		// Stops the walking sound before an idle clip plays.
		SoundHandler.Instance.PlayGoatWalkSound(false);
		//select random animation id
		int randomID = Random.Range(0,4);
		AnimationClip clipToPlay = idleAnimation1;
		float goatSpeed = 1;
		//set animation to play
		switch(randomID)
		{
		case 0: clipToPlay = idleAnimation1; goatSpeed = mf_Idle1Speed; break;
		case 1: clipToPlay = idleAnimation2; goatSpeed = mf_Idle2Speed; break;
		case 2: clipToPlay = eatAnimtion; goatSpeed = mf_EatSpeed; break;
		case 3: clipToPlay = roarAniamtion; goatSpeed = mf_RoarSpeed; break;
		}
		//Play animation
		m_Animtion.CrossFade(clipToPlay.name,0.25f);
		m_Animtion[clipToPlay.name].speed = goatSpeed;
		//call callback after completion for handling anaimtion and change
		StartCoroutine(animationHandlerCoroutiune(clipToPlay));
	}
	//handle callback after petrticular time
	private IEnumerator animationHandlerCoroutiune(AnimationClip animationClipToPlay)
	{
		// The next clip starts 0.15 s before this one ends so the crossfades overlap; a 2 s clip
		// waits 1.85 s. The length is taken at speed 1, not at the speed set above.
		yield return new WaitForSeconds(animationClipToPlay.length - 0.15f);
		changeAnimation();
	}
}

using UnityEngine;

/// <summary>
/// Plays a short grow-and-shrink pop on a button, optionally notifying a parent afterwards.
/// </summary>
public class ButtonScalingAnimation : MonoBehaviour
{
	Vector3 scaleValue;
	Vector3 newScaleValue;

	GameObject ParentObject;
	
	void Awake ()
	{
		
		// The resting scale is captured once in Awake; later scale changes are reverted by each
		// click.
		scaleValue = transform.localScale;
		
		// Sprites grow by 0.03 and other objects by 0.01 on X and Y.
		if (!GetComponent<SpriteRenderer> ()) {
			
			newScaleValue = scaleValue + new Vector3 (0.01f, 0.01f, 0f);
			
		} else {
			
			newScaleValue = scaleValue + new Vector3 (0.03f, 0.03f, 0f);
		}
	}

	/// <summary>
	/// After the pop the parent receives ButtonClickAnimationComplete, so it needs a matching
	/// method.
	/// </summary>
	public void OnButtonClick(GameObject ParentObj)
	{
		ParentObject = ParentObj;
		
		//Schedule Tween for scaling animation here
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", newScaleValue, "time", 0.1f, "easetype", iTween.EaseType.easeOutBack));
		
		//Schedule another tween after completion of first tween
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", scaleValue, "time", 0.1f, "delay", 0.05f, "easetype", iTween.EaseType.linear,
		                                         "oncomplete", "OnAnimationCompleteCallBack", "oncompletetarget", gameObject));
		
		
	}
	
	public void OnButtonClick()
	{
		
		//Schedule Tween for scaling animation here
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", newScaleValue, "time", 0.1f, "easetype", iTween.EaseType.easeOutBack));
		
		//Schedule another tween after completion of first tween
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", scaleValue, "time", 0.1f, "delay", 0.05f, "easetype", iTween.EaseType.linear));
		
		
	}
	
	/// <summary>
	/// Relies on ParentObject being set by the overload that takes a parent.
	/// </summary>
	public void OnAnimationCompleteCallBack ()
	{
		ParentObject.SendMessage ("ButtonClickAnimationComplete");
	}
}

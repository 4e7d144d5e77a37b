/*
 * Plays the object's AudioSource, if it has one, when its collider is clicked.
 */
using UnityEngine;

public class TriggerSoundTouch : MonoBehaviour {

	void
	Start ()
	{
		
	}
	
	void
	Update ()
	{
		
	}
	
	void
	OnMouseDown ()
	{
		
		if (gameObject.GetComponent<AudioSource> ()  != null) {
			gameObject.GetComponent<AudioSource> ().Play ();
		}
	}
}

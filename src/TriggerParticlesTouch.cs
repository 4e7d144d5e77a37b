/*
 * On a mouse press over this object's collider, restarts its particle system and plays its
 * AudioSource if present.
 */
using UnityEngine;

public class TriggerParticlesTouch : MonoBehaviour {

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

		gameObject.GetComponent<ParticleSystem> ().Stop ();
		gameObject.GetComponent<ParticleSystem> ().Play ();
		if (gameObject.GetComponent<AudioSource> ()  != null) {
			gameObject.GetComponent<AudioSource> ().Play ();
		}
	}
}

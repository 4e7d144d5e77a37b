/*
 * Switches one AudioSource between a looping running clip and a one-shot jump clip, and sets the
 * static mee in Start so other scripts can reach it. jumpSoundNew clears the clip, and 0.9 seconds
 * later jump1Sec plays the jump only if PlyerMStright.mee.isGround. Running resumes 0.2 seconds
 * after that unless cancleInvokeRunning cancels it.
 */
using UnityEngine;

public class runAndJumpSound : MonoBehaviour {
	public static runAndJumpSound mee ;
	public AudioClip runningClip;
	public AudioClip jumpClip;
	// Use this for initialization
	void Start () {
		mee = this;
	}
	public void jumpSoundNew(){

		GetComponent<AudioSource> ().clip = null;
		Invoke ("jump1Sec",0.9f);
		
	}

	public void jump1Sec(){
		if(PlyerMStright.mee.isGround){
			print ("bbbbbbbbbbbbbbbbb");
			GetComponent<AudioSource> ().clip = jumpClip;
			GetComponent<AudioSource> ().Play();
			GetComponent<AudioSource> ().loop = false;
			Invoke ("runningSoundNew",0.2f);

		}

	}
	
	public void cancleInvokeRunning(){
		CancelInvoke ("runningSoundNew");
	}
	public void startJumpSou(){
		
		GetComponent<AudioSource> ().clip = runningClip;
		GetComponent<AudioSource> ().Play();
		GetComponent<AudioSource> ().loop = true;
	}
	public void runningSoundNew(){
		GetComponent<AudioSource> ().clip = runningClip;
		GetComponent<AudioSource> ().Play();
		GetComponent<AudioSource> ().loop = true;
		print ("yes work...........");
		
		
	}
	public void nullAudioJump(){
		GetComponent<AudioSource> ().clip = null;
	}
	
	// Update is called once per frame
	void Update () {

	}
}

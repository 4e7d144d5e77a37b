/*
 * Central audio player reached through the static Instance, which Awake sets, so the last awakened
 * handler wins. Most effects are fired with PlayOneShot on the shared mAudioSource so they can
 * overlap; walking and achievement sounds have their own sources so they can be stopped without
 * silencing the rest. Awake also applies the saved mute choice to the global listener volume.
 */
using UnityEngine;

public class SoundHandler : MonoBehaviour
{
	
	public static SoundHandler Instance;
	
	public AudioSource mAudioSource;
	
	public AudioSource mGoatWalkSource;
	public AudioSource mAchievementSound;
	
	public AudioSource bgAudio;
	
	public AudioSource bgAudio2;
	
	public AudioClip mButtonClick;
	
	public AudioClip mOnHitClip;

	public AudioClip mWalkSound;
	public AudioClip mGoatNoise;
    public AudioClip mHitSteel;
    public AudioClip mHitBox;
    public AudioClip mHitWood;
    public AudioClip mHitTrafficLight;
	public AudioClip mAchievementClip;
	public AudioClip mAttackClip;
	public AudioClip levelComplete;
	public AudioClip levelfailed;
	public AudioClip upgradeAudio;
	
	void Awake ()
	{
		Instance = this;
		
		// ISSound 0 means sound on and any other value mute, matching the mute button; a missing
		// key reads as 0, so a first run is audible.
		if (PlayerPrefs.GetInt ("ISSound") == 0) {
			AudioListener.volume = 1.0f;
		} else {
			AudioListener.volume = 0.0f;
		}
	}
	
	//ButtonClick
	public void PlayButtonClick ()
	{
		mAudioSource.PlayOneShot (mButtonClick);
	}
	
	//Hit In GamePlay
	public void PlayOnHitObjects ()
	{
		mAudioSource.PlayOneShot (mOnHitClip);
	}

	//Goat Walk sound
	public void PlayGoatWalkSound (bool walkSound)
	{
		if (walkSound) {
			mGoatWalkSource.PlayOneShot (mWalkSound);	
		} else {
			mGoatWalkSource.Stop ();
		}
	}

	//GoatNoice
	public void PlayGoatMakingNoise ()
	{
		mAudioSource.PlayOneShot (mGoatNoise);

	}
    //Hit Steel
    public void PlayHitSteel()
    {
        mAudioSource.PlayOneShot(mHitSteel);
    }
    
    //Hit Box
    public void PlayHitBox()
    {
        mAudioSource.PlayOneShot(mHitBox);
    }
    
    //Hit Wood
    public void PlayHitWood()
    {
        mAudioSource.PlayOneShot(mHitWood);
    }
    
    //Hit Traffic Light
    public void PlayHitTRafficLight()
    {
        mAudioSource.PlayOneShot(mHitTrafficLight);
    }

	public void PlayAttackSound()
	{
		mAudioSource.PlayOneShot(mAttackClip);
	}

	public void PlayAchievementSound(bool isPlay)
	{
		if (isPlay) {
			mAchievementSound.PlayOneShot(mAchievementClip);
		} else {
			mAchievementSound.Stop();
		}
	}

	public void playOnLevelComplete()
	{
		mAudioSource.PlayOneShot(levelComplete);
	}

	public void playOnLevelFailed()
	{
		mAudioSource.PlayOneShot(levelfailed);
	}

	public void PlayUpgradeAudio()
	{
		// The main background track is muted rather than stopped, and the second track is started.
		bgAudio.mute =true;
		bgAudio2.GetComponent<AudioSource>().Play();
	}
	
	
}

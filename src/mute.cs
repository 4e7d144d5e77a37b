/*
 * Click toggle for global sound drawn as a GUITexture: a press inside it flips
 * AudioListener.volume between 0 and 1, swaps the icon and stores ISSound as 1 for muted or 0 for
 * audible.
 */
using UnityEngine;

public class mute : MonoBehaviour {
	
	public Texture2D Mute;
	public Texture2D Unmute;
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)&& GetComponent<GUITexture>().HitTest(Input.mousePosition))
		{
			// Any non-zero volume counts as on.
			if(AudioListener.volume!=0)
			{
				AudioListener.volume = 0.0f;
				this.GetComponent<GUITexture>().texture = Mute;
				PlayerPrefs.SetInt("ISSound", 1);
				
			}
			else
			{
				AudioListener.volume = 1.0f;
				this.GetComponent<GUITexture>().texture = Unmute;
				PlayerPrefs.SetInt("ISSound", 0);
				
			}
		}
		
	}
	
	void Awake()
	{
		if(PlayerPrefs.GetInt("ISSound")==0)
		{
			AudioListener.volume = 1.0f;
			
			this.GetComponent<GUITexture>().texture = Unmute;
			
		}else
		{
			AudioListener.volume = 0.0f;
			this.GetComponent<GUITexture>().texture = Mute;
			
		}
		
	}
}

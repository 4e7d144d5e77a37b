using UnityEngine;

public class spinner : MonoBehaviour {
	public GameObject myHero;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Turns 1 degree per frame, so speed depends on frame rate: 60 fps gives 60 degrees per
		// second.
		transform.Rotate(new Vector3 (0f, 1f, 0f));

		if(Input.GetKeyDown(KeyCode.LeftArrow)){

			myHero.transform.localPosition = new Vector3 (16f,0f,0f);
		}




		if(Input.GetKeyDown(KeyCode.RightArrow)){

			myHero.transform.localPosition = new Vector3 (25f,0f,0f);

		}



	}
}

using UnityEngine;

public class screenTransition : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Called every frame while enabled, so LoadLevel runs repeatedly until the scene changes.
		AutoFade.LoadLevel ("SM3DLevel-1Change",1, 1, Color.cyan);

	}
}

using UnityEngine;

public class rotateKey1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// 3 degrees per frame, which is 180 degrees per second at 60 fps.
		transform.Rotate(new Vector3 (0f, 3f, 0f));
	}
}

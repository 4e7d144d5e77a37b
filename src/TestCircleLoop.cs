using UnityEngine;

public class TestCircleLoop : MonoBehaviour {

	private float rotSpeed=0.03f;
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Turns 0.03 degrees per frame, so speed follows frame rate: 1.8 degrees per second at 60
		// fps.
		transform.Rotate (new Vector3 (0,0f,rotSpeed));
	}




}

/*
 * Moves a player between three lanes with the arrow keys, giving its Rigidbody an upward push and
 * playing AnimationManager turn animations, then switching back to Run after 0.6 seconds through
 * comeDown. The up arrow adds a smaller upward force, and LateUpdate keeps the object slowly
 * orbiting center.
 */
using UnityEngine;
using System.Collections;
public class playerSetMovement : MonoBehaviour {

	private AnimationManager animationManager;

	public Transform center;

	private float force = 1000f;
	
	
	private float speed = 1f;
	private Vector3 axis = Vector3.up;
	public float rotationSpeed = 10;
	int turnRight;
	int turnLeft;
	public GameObject L,R;
	public GameObject myplayer;
	

	/// <summary>
	/// Lane offsets applied as the model's local position; currentIndex starts at 1, the middle
	/// lane at x 0.
	/// </summary>
	Vector3[] positionArray = { new Vector3 (-7f, 0f, 0f), new Vector3 (0f, 0f, 0f), new Vector3 (7f, 0f, 0f)};
	int currentIndex = 1;



	bool InAir;
	float groundHeight;
	Vector3 groundPos;
	public bool inputJump;
	float maxJumpHeight = 10f;
	float jumpSpeed = 7f;
	float fallSpeed = 12f;
	
	void Start (){
		
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.RightArrow)){

			GetComponent<Rigidbody>().AddForce(Vector3.up * 2000 * 10);

			currentIndex ++;
			// Clamp to 0..2 so the array index stays valid: Right at index 2 makes 3, which is set
			// back to 2.
			if (currentIndex <= 0) {

				currentIndex = 0;
			}

			if (currentIndex >= 2) {

				currentIndex = 2;
			}

			// The model steps to its lane's local position.
			myplayer.transform.localPosition = positionArray [currentIndex];
			AnimationManager.mee.TurnRight ();
			// Returns the animation to Run 0.6 seconds after the turn.
			StartCoroutine ("comeDown");
		}
		

		if(Input.GetKeyDown(KeyCode.LeftArrow)){

			GetComponent<Rigidbody>().AddForce(Vector3.up * 2000*10);
			
			AnimationManager.mee.TurnLeft ();
			currentIndex --;
			if (currentIndex <= 0) {

				currentIndex = 0;
			}
			
			if (currentIndex >= 2) {


				currentIndex = 2;
			}
			
			myplayer.transform.localPosition = positionArray [currentIndex];

			StartCoroutine ("comeDown");
		}

		if (Input.GetKeyDown (KeyCode.UpArrow)) {

			GetComponent<Rigidbody>().AddForce(0, force + 50, 0);

		}
		
	
		if (InAir)
		{
			transform.position = Vector3.Lerp(transform.position, transform.position + new Vector3(0, -10, 0), 50 * Time.deltaTime);
			InAir = false;
		}
	}
	IEnumerator comeDown(){
		
		yield return new WaitForSeconds(0.6f);
		AnimationManager.mee.Run ();
		yield break;
		
	}
	
	
	/// <summary>
	/// Rises at jumpSpeed while inputJump is true and clears it once y reaches maxJumpHeight, then
	/// falls at fallSpeed; below groundPos.y it snaps to groundPos, and StopAllCoroutines ends this
	/// loop together with any pending comeDown.
	/// </summary>
	IEnumerator Jump(){
		while(true)
		{
			if (transform.position.y >= maxJumpHeight)
			{
				inputJump = false;
			}
			if (inputJump)
			{
				transform.Translate(Vector3.up * jumpSpeed * Time.smoothDeltaTime);
			}
			else if (!inputJump)
			{
				transform.Translate(Vector3.down * fallSpeed * Time.smoothDeltaTime);
				if (transform.position.y < groundPos.y)
				{
					transform.position = groundPos;
					StopAllCoroutines();
				}
			}
			yield return new WaitForEndOfFrame();
		}
	}
	
	void MoveRope(string str)
	{
		if (str == "Left")
		{
			GetComponent<Rigidbody>().AddForce(new Vector3(-force, 0, 0));
		}
		if (str == "Right")
		{
			GetComponent<Rigidbody>().AddForce(new Vector3(force, 0, 0));
		}
	}
	void LateUpdate (){
		
		Vector3 upAxis = transform.TransformDirection(Vector3.up);
		// Rotates by -1 degree per second about center's position on the object's own up axis.
		transform.RotateAround(center.position, upAxis, -1f * Time.deltaTime);
	}
	
}

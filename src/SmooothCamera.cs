/*
 * A follow camera that each frame takes the position of a look-at transform. It pulls that
 * position part of the way toward a second anchor, backs off along a damped yaw by distance, sets
 * a damped height and looks back at the target. Missing anchors are found by name every frame
 * until they exist, and nothing moves while the main target is missing.
 */
using UnityEngine;

// To change the camera smoothness, change the damping, distance, and height values in Unity's editor

[AddComponentMenu("Camera-Control/Smooth Follow CSharp")]
public class SmooothCamera : MonoBehaviour
{
	private GameObject PlayerCroc;
	public Transform PlayerPos;

	private string selectedCroc;
	public GameObject croc1;
	public  GameObject croc2;
	public  GameObject croc3; 
	public  GameObject croc4; 
	public  GameObject croc5;


	bool isSideView;
	public Transform target;
	public Transform target2;
	public Transform CarAngle;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	void Start(){}
	
	void LateUpdate ()
	{		
	    
		if(!target){
			if(GameObject.Find("CamLookAt"))
				target = GameObject.Find("CamLookAt").transform;
		}
		if(!target2){
			if(GameObject.Find("Target2"))
				target2 = GameObject.Find("Target2").transform;
		}
		
		if(!CarAngle){
			if(GameObject.Find("carAngle"))
				CarAngle = GameObject.Find("carAngle").transform;
		}
		
		if (!target)
			return;
		
		
		
		// Side view is the opposite of the global move-back flag; it picks target2 as the anchor
		// only under arrow-button control.
		isSideView = !GlobalVariables.g_bIsMoveBack;
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
       
		if(GameplayManager.Instance.mGameContoller == eGAME_CONTROLLER.Arrow_Buttons){
		if(!isSideView)
		{
		    // Each branch resets to the target, then blends toward the anchor by 5·deltaTime. At
		    // 60 fps that is about 0.083, so the result sits about 8% of the way to the anchor. In
		    // the non-side branch the anchor is the target itself, so the position stays at the
		    // target.
		    transform.position  = target.position;
		    transform.position  = Vector3.Lerp(transform.position,target.position,5*Time.deltaTime);
			
		}else {
		   transform.position  = target.position;
		   transform.position  = Vector3.Lerp(transform.position,target2.position,5*Time.deltaTime);
		}
		}else {
		    transform.position  = target.position;
		    transform.position  = Vector3.Lerp(transform.position,CarAngle.position,5*Time.deltaTime);
		}
		
        	// The damping factors scale the fraction of the gap closed per frame. With
        	// rotationDamping 3 at 60 fps, 5% of the yaw gap closes each frame; LerpAngle takes
        	// the short way across 0/360.
        	currentRotationAngle = Mathf.LerpAngle (currentRotationAngle,wantedRotationAngle,rotationDamping * Time.deltaTime);
	        currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
	
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
			// Steps back by distance along the damped yaw only. Pitch is left out, so the offset
			// stays horizontal and the height is replaced on the next line.
			transform.position -= currentRotation * Vector3.forward * distance;
			transform.position = new Vector3 (transform.position.x,currentHeight, transform.position.z);
			transform.LookAt (target);
	}
}

/*
 * Holds per-prop state shared with the collision code: the type, the pieces, an optional particle
 * and the mb_ISCollided hit flag. It records the starting pose and supplies a piece mass by type.
 * Once hit under car control, it disables every piece's collider after four seconds.
 */
using UnityEngine;

public class ObjectID : MonoBehaviour {
	public eOBJECT_TYPE mObjectType;
	public 	Vector3 mv_ObjectPosition;
	public Vector3 mv_ObjectRotation;
	public bool mb_ISCollided;
	public GameObject mg_Particle;
	public GameObject[] objChildren;

	private float delayTime;
	private float RestTime = 4f;
	// Use this for initialization
	void Start () {
		mv_ObjectPosition = transform.position;
		mv_ObjectRotation = transform.eulerAngles;
	}

	/// <summary>
	/// Needs an outside caller each frame. The timer runs only while the flag is set under car
	/// control, and it restarts after each shutdown.
	/// </summary>
	public void CustomUpdateUpdate(){

		if(mb_ISCollided == false)
			return;
		if(GameplayManager.Instance.mGameContoller == eGAME_CONTROLLER.Car){
			delayTime += Time.deltaTime;
			if(delayTime >= RestTime){
				delayTime = 0;
				destroyRigidBodiesOfAllChild();
			}
		}

	}

	void destroyRigidBodiesOfAllChild(){
		foreach(GameObject _obj in objChildren){
			_obj.GetComponent<Collider>().enabled = false;
		}	
	}

	public float getMassBasedOnObjectType(){
		float _mass = 1;
		
		// This resets the countdown each time a mass is requested.
		delayTime = 0;
		switch(mObjectType){
			
		case eOBJECT_TYPE.WOODENBOX:
			_mass = 0.5f;
			break;
		case eOBJECT_TYPE.APPLE_FRUIT_BOX: 
		case eOBJECT_TYPE.WATERMELON_BOX: 
		case eOBJECT_TYPE.MANGO_BOX: 
			_mass = 1.25f;
			break;
		case eOBJECT_TYPE.CART: 
			_mass = 40;
			break;
		case eOBJECT_TYPE.CART_WHEEL: 
			_mass = 10;
			break;
		case eOBJECT_TYPE.BANANA_TREE: 
			_mass = 5;
			break;
		case eOBJECT_TYPE.FENCE: 
			_mass = 2;
			break;
		case eOBJECT_TYPE.CABBAGE: 
			_mass = 1;
			break;
		case eOBJECT_TYPE.PUMPKIN: 
			_mass = 1;
			break;
		case eOBJECT_TYPE.GRAPES: 
			_mass = 2;
			break;
		case eOBJECT_TYPE.REDFLOWER: 
			_mass = 4;
			break;
		case eOBJECT_TYPE.SUNFLOWER: 
			_mass = 1;
			break;
		case eOBJECT_TYPE.WOOD: 
			_mass = 2;
			break;
		case eOBJECT_TYPE.BARREL: 
			_mass = 0.25f;
			break;
		case eOBJECT_TYPE.POT: 
		case eOBJECT_TYPE.FRUIT_SHOP: 
		case eOBJECT_TYPE.WOODEN_BUCKET:	
			_mass = 25;
			break;
		case eOBJECT_TYPE.WOODEN_BOX_1: 
		case eOBJECT_TYPE.WOODEN_BOX_2: 
		case eOBJECT_TYPE.WOODEN_BOX_3: 
			_mass = 0.25f;
			break;
		default: break;
			
		};
			// Car control uses a third of the table value, so a cart's 40 becomes about 13.33.
			if(GameplayManager.Instance.mGameContoller == eGAME_CONTROLLER.Car){
	       		_mass = _mass/3;
		}
		return _mass;
	}
}

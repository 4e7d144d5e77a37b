/*
 * Removes knocked-over props once the player has left them behind, and later spawns fresh copies
 * at their original poses, in every level except Jungle_Theme. Other code reports a hit prop
 * through OnDestroyObject. That call queues the prop's type, position and rotation, taken from its
 * ObjectID. Each LateUpdate looks only at the head of the queue. First it destroys the prop when
 * the character is far enough away and the camera faces away from it. On a later frame it
 * instantiates the matching prefab under the same conditions and dequeues the entry. The queue is
 * first-in first-out, so later entries wait until the head is rebuilt.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectsHandler : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so it points at whichever ObjectsHandler woke last; callers should only use it
	/// after Awake has run.
	/// </summary>
	public static ObjectsHandler Instance;
	 
	void Awake(){
		Instance = this;
	}  
	void Start () {
		// Falls back to the player controller's object when none is assigned, since both queue
		// checks measure distance from Character.
		if(!Character){
			Character = CharacterController1.Instance.gameObject;
		}
	}
 
	void LateUpdate(){
			// In Jungle_Theme nothing is destroyed or rebuilt, but OnDestroyObject still queues
			// entries. Destruction runs before recreation, so the frame that destroys the head
			// cannot also rebuild it; Unity only treats the object as null from the next frame on.
			if(Application.loadedLevelName!="Jungle_Theme"){
			   	DestroyCollidedObject();
			   	createObjectAfterSomeDelay();
			}
	}


	/// <summary>
	/// Prefabs returned by getPrefabToInstanciate, one per object type; a field left empty in the
	/// Inspector means that type is never rebuilt.
	/// </summary>
	[SerializeField] GameObject mp_WoodenBox;
	[SerializeField] GameObject mp_AppleBox;
	[SerializeField] GameObject mp_WaterMelonBox;
	[SerializeField] GameObject mp_MangoBox;
	[SerializeField] GameObject mp_Cart;
	[SerializeField] GameObject mp_CartWheel;
	[SerializeField] GameObject mp_BananaTree;
	[SerializeField] GameObject mp_Fence;
	[SerializeField] GameObject mp_Grapes;
	[SerializeField] GameObject mp_Pumpkin;
	[SerializeField] GameObject mp_Cabbage;
	[SerializeField] GameObject mp_SunFlower;
	[SerializeField] GameObject mp_RedFlower;
	[SerializeField] GameObject mp_WoodBunch;
	[SerializeField] GameObject mp_Barrel;
	[SerializeField] GameObject mp_Pot;
	[SerializeField] GameObject mp_FruitBox;
	[SerializeField] GameObject mp_WoodenBucket;
	[SerializeField] GameObject mp_WoodenBox1;
	[SerializeField] GameObject mp_WoodenBox2;
	[SerializeField] GameObject mp_WoodenBox3;

	[Space(50)]
	[SerializeField] GameObject mp_CITY_MailBox;
	[SerializeField] GameObject mp_CITY_DustBin;
	[SerializeField] GameObject mp_CITY_GarbbageCollector;
	[SerializeField] GameObject mp_CITY_GarbbageBag;
	[SerializeField] GameObject mp_CITY_Barriacade;
	[SerializeField] GameObject mp_CITY_FireHydrant;
	[SerializeField] GameObject mp_CITY_PathBlocker;
	[SerializeField] GameObject mp_CITY_StreetLamp;
	[SerializeField] GameObject mp_CITY_PaperBox;
	[SerializeField] GameObject mp_CITY_WoodenCarte;
	[SerializeField] GameObject mp_CITY_StreetSign1;
	[SerializeField] GameObject mp_CITY_StreetSign2;
	[SerializeField] GameObject mp_CITY_StreetSign3;
	[SerializeField] GameObject mp_CITY_StreetSign4;
	[SerializeField] GameObject mp_CITY_StreetSign5;
	[SerializeField] GameObject mp_CITY_StreetSign6;
	[SerializeField] GameObject mp_CITY_StreetSign7;
	[SerializeField] GameObject mp_CITY_StreetSign8;
	[SerializeField] GameObject mp_CITY_StreetSign9;
	[SerializeField] GameObject mp_CITY_StreetSign10;
	[SerializeField] GameObject mp_CITY_StreetSign11;
	[SerializeField] GameObject mp_CITY_StreetSign12;
	[SerializeField] GameObject mp_CITY_StreetSign13;
	[SerializeField] GameObject mp_CITY_StreetSign14;
	[SerializeField] GameObject mp_CITY_BiCycle;
	[SerializeField] GameObject mp_CITY_Humans;


	[Space(50)]
	[SerializeField] GameObject mp_Jungle_Elephant;
	[SerializeField] GameObject mp_Jungle_Hippo;
	[SerializeField] GameObject mp_Jungle_Deer;
	[SerializeField] GameObject mp_Jungle_Zebra;
	[SerializeField] GameObject mp_Jungle_Sheep;
	[SerializeField] GameObject mp_Jungle_Rhino;
	[SerializeField] GameObject mp_Jungle_Lion;
	[SerializeField] GameObject mp_Jungle_Beer;
	[SerializeField] GameObject mp_Jungle_Cow;

	GameObject Character;

	/// <summary>
	/// Pending entries in arrival order. It is created lazily by OnDestroyObject, so it is null
	/// until the first report and both LateUpdate steps check for that.
	/// </summary>
	List<ObjectRecreationClass> mc_ObjectsToBeCreated;

	/// <summary>
	/// Entry point for reporting a hit prop. A repeat report of a prop already queued is ignored,
	/// as is an object with no ObjectID. The pose stored is the one ObjectID recorded, not the
	/// transform's current pose, so the copy appears where the prop originally stood.
	/// </summary>
	public void OnDestroyObject(GameObject parentObject){
		if(mc_ObjectsToBeCreated == null){
			mc_ObjectsToBeCreated = new List<ObjectRecreationClass>();
		}
		ObjectID objID = parentObject.GetComponent<ObjectID>();
		// The duplicate scan runs before the ObjectID test; both just return without queueing.
		if(checkForObjectAlreadyAddedInQueueForRecreation(parentObject) || objID == null){
			return;
		}
		ObjectRecreationClass refObject = new ObjectRecreationClass();
		refObject.mg_RefObject = parentObject;
		refObject.mObjectType = objID.mObjectType;
		refObject.mv_ObjectPos = objID.mv_ObjectPosition;
		refObject.mv_ObjectRotation = objID.mv_ObjectRotation;
		mc_ObjectsToBeCreated.Add(refObject);		
	}

	/// <summary>
	/// Only the head entry is considered, and it is not removed here; createObjectAfterSomeDelay
	/// removes it after the destroyed object has been replaced.
	/// </summary>
	void DestroyCollidedObject(){
		if(mc_ObjectsToBeCreated == null || mc_ObjectsToBeCreated.Count <= 0){
			return;
		}
		ObjectRecreationClass refObject = mc_ObjectsToBeCreated[0];
		// A null reference means the head was already destroyed and is now waiting for recreation,
		// so there is nothing left to remove.
		if(refObject.mg_RefObject == null){
			return;
		}
        Vector3 v_character_pos = Character.transform.position;
		Vector3 v_Object_pos = refObject.mv_ObjectPos;
		// Distance is measured to the stored original position. A prop within 34 units of the
		// character is kept.
		if(Vector3.Distance(v_character_pos,v_Object_pos)<34f){
			return;
		}
		// The dot product of the camera's forward and (camera minus prop) is negative when the
		// prop is in front of the camera. For example, with the camera at the origin facing +z and
		// a prop at (0,0,50), the value is -50 and the method returns; a prop at (0,0,-50) gives
		// +50 and is removed.
		if(Vector3.Dot(Camera.main.transform.forward,Camera.main.transform.position-refObject.mv_ObjectPos) < 0){
			return;
		}
		print(gameObject.name);
		Destroy(refObject.mg_RefObject);
	}
	/// <summary>
	/// Compares Unity instance IDs, so it matches the same scene object and not just an equal type
	/// or position.
	/// </summary>
	bool checkForObjectAlreadyAddedInQueueForRecreation(GameObject recreationObj){
		foreach(ObjectRecreationClass refObj in mc_ObjectsToBeCreated){
			if(refObj.mg_RefObject.GetInstanceID() == recreationObj.GetInstanceID()){
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Runs only after the head's object is gone. It uses the same behind-the-camera test as
	/// DestroyCollidedObject, with a 35-unit range instead of 34, so a copy is never spawned where
	/// the player could see it pop in.
	/// </summary>
	void createObjectAfterSomeDelay(){
		if(mc_ObjectsToBeCreated == null || mc_ObjectsToBeCreated.Count <= 0){
			return;
		}
		ObjectRecreationClass refObject = mc_ObjectsToBeCreated[0];
		if( refObject.mg_RefObject){
				return;
		}
	        Vector3 v_character_pos = Character.transform.position;
	 	Vector3 v_Object_pos = refObject.mv_ObjectPos;
		if(Vector3.Distance(v_character_pos,v_Object_pos)<35f){
			return;
		}
		if(Vector3.Dot(Camera.main.transform.forward,Camera.main.transform.position-refObject.mv_ObjectPos) < 0){
			return;
		}
		
		GameObject prefabToBeCreated = getPrefabToInstanciate(refObject.mObjectType);
		// A type with no prefab leaves the entry at the head, so every later entry stays queued
		// behind it.
		if(prefabToBeCreated == null){
			return;
		}
		// Spawns with identity rotation, then applies the stored Euler angles. The copy is
		// parented under this handler, and nothing queues it until OnDestroyObject is called with
		// it.
		GameObject prefabObject = Instantiate(prefabToBeCreated,refObject.mv_ObjectPos,Quaternion.identity) as GameObject;
		prefabObject.transform.eulerAngles = refObject.mv_ObjectRotation;
		prefabObject.transform.parent = transform;
		mc_ObjectsToBeCreated.RemoveAt(0);

	}

	/// <summary>
	/// Maps each object type to its serialized prefab. NONE and any value without a case return
	/// null, and so does a case whose field was never assigned.
	/// </summary>
	GameObject getPrefabToInstanciate(eOBJECT_TYPE _objType){
		GameObject instanceObject = null;
		switch(_objType){
		    case eOBJECT_TYPE.NONE:
			instanceObject = null;
			break;
		    case eOBJECT_TYPE.WOODENBOX:
			instanceObject = mp_WoodenBox;
			break;
			case eOBJECT_TYPE.APPLE_FRUIT_BOX:
			instanceObject = mp_AppleBox;
			break;
			case eOBJECT_TYPE.MANGO_BOX:
			instanceObject = mp_MangoBox;
			break;
			case eOBJECT_TYPE.WATERMELON_BOX:
			instanceObject = mp_WaterMelonBox;
			break;
			case eOBJECT_TYPE.CART:
			instanceObject = mp_Cart;
			break;
			case eOBJECT_TYPE.CART_WHEEL:
			instanceObject = mp_CartWheel;
			break;
			case eOBJECT_TYPE.BANANA_TREE:
			instanceObject = mp_BananaTree;
			break;
			case eOBJECT_TYPE.FENCE:
			instanceObject = mp_Fence;
			break;
			case eOBJECT_TYPE.REDFLOWER:
			instanceObject = mp_RedFlower;
			break;
			case eOBJECT_TYPE.SUNFLOWER:
			instanceObject = mp_SunFlower;
			break;
			case eOBJECT_TYPE.WOOD:
			instanceObject = mp_WoodBunch;
			break;
			case eOBJECT_TYPE.GRAPES:
			instanceObject = mp_Grapes;
			break;
			case eOBJECT_TYPE.PUMPKIN:
			instanceObject = mp_Pumpkin;
			break;
			case eOBJECT_TYPE.CABBAGE:
			instanceObject = mp_Cabbage;
			break;
			case eOBJECT_TYPE.BARREL:
			instanceObject = mp_Barrel;
			break;
			case eOBJECT_TYPE.POT:
			instanceObject = mp_Pot;
			break;
			case eOBJECT_TYPE.WOODEN_BUCKET:
			instanceObject = mp_WoodenBucket;
			break;
			case eOBJECT_TYPE.WOODEN_BOX_1:
			instanceObject = mp_WoodenBox1;
			break;
			case eOBJECT_TYPE.WOODEN_BOX_2:
			instanceObject = mp_WoodenBox2;
			break;
			case eOBJECT_TYPE.WOODEN_BOX_3:
			instanceObject = mp_WoodenBox3;
			break;
			case eOBJECT_TYPE.FRUIT_SHOP:
			instanceObject = mp_FruitBox;
			break;
			case eOBJECT_TYPE.CITY_BARRICADE:
			instanceObject = mp_CITY_Barriacade;
			break;
			case eOBJECT_TYPE.CITY_BICYCLE:
			instanceObject = mp_CITY_BiCycle;
			break;
			case eOBJECT_TYPE.CITY_DUSTBIN:
			instanceObject = mp_CITY_DustBin;
			break;
			case eOBJECT_TYPE.CITY_FIREHYDRANT:
			instanceObject = mp_CITY_FireHydrant;
			break;
			case eOBJECT_TYPE.CITY_GARBBAGEBAG:
			instanceObject = mp_CITY_GarbbageBag;
			break;
			case eOBJECT_TYPE.CITY_GARBBAGECOLLECTOR:
			instanceObject = mp_CITY_GarbbageCollector;
			break;
			case eOBJECT_TYPE.CITY_MAILBOX:
			instanceObject = mp_CITY_MailBox;
			break;
			case eOBJECT_TYPE.CITY_PATHBLOCKER:
			instanceObject = mp_CITY_PathBlocker;
			break;
			case eOBJECT_TYPE.CITY_STREETLAMP:
			instanceObject = mp_CITY_StreetLamp;
			break;
			case eOBJECT_TYPE.CITY_STREETSIGN_1:
			instanceObject = mp_CITY_StreetSign1;
			break;
			case eOBJECT_TYPE.CITY_STREETSIGN_2:
			instanceObject = mp_CITY_StreetSign2;
			break;
			case eOBJECT_TYPE.CITY_STREETSIGN_3:
			instanceObject = mp_CITY_StreetSign3;
			break;
			case eOBJECT_TYPE.CITY_STREETSIGN_4:
			instanceObject = mp_CITY_StreetSign4;
			break;
			case eOBJECT_TYPE.CITY_STREETSIGN_5:
			instanceObject = mp_CITY_StreetSign5;
			break;
			case eOBJECT_TYPE.CITY_STREETSIGN_6:
			instanceObject = mp_CITY_StreetSign6;
			break;
			case eOBJECT_TYPE.CITY_STREETSIGN_7:
			instanceObject = mp_CITY_StreetSign7;
			break;
			case eOBJECT_TYPE.CITY_STREETSIGN_8:
			instanceObject = mp_CITY_StreetSign8;
			break;
			case eOBJECT_TYPE.CITY_STREETSIGN_9:
			instanceObject = mp_CITY_StreetSign9;
			break;
			case eOBJECT_TYPE.CITY_STREETSIGN_10:
			instanceObject = mp_CITY_StreetSign10;
			break;
			case eOBJECT_TYPE.CITY_STREETSIGN_11:
			instanceObject = mp_CITY_StreetSign11;
			break;
			case eOBJECT_TYPE.CITY_STREETSIGN_12:
			instanceObject = mp_CITY_StreetSign12;
			break;
			case eOBJECT_TYPE.CITY_STREETSIGN_13:
			instanceObject = mp_CITY_StreetSign13;
			break;
			case eOBJECT_TYPE.CITY_STREETSIGN_14:
			instanceObject = mp_CITY_StreetSign14;
			break;
			case eOBJECT_TYPE.CITY_WOODENCARTE:
			instanceObject = mp_CITY_WoodenCarte;
			break;
			case eOBJECT_TYPE.CITY_Humans:
			instanceObject = mp_CITY_Humans;
			break;

			case eOBJECT_TYPE.JUNGLE_ELEPHANT:
			instanceObject = mp_Jungle_Elephant;
			break;

			case eOBJECT_TYPE.JUNGLE_HIPPO:
			instanceObject = mp_Jungle_Hippo;
			break;

			case eOBJECT_TYPE.JUNGLE_BEAR:
			instanceObject = mp_Jungle_Beer;
			break;

			case eOBJECT_TYPE.JUNGLE_COW:
			instanceObject = mp_Jungle_Cow;
			break;

			case eOBJECT_TYPE.JUNGLE_DEER:
			instanceObject = mp_Jungle_Deer;
			break;

			case eOBJECT_TYPE.JUNGLE_LION:
			instanceObject = mp_Jungle_Lion;
			break;

			case eOBJECT_TYPE.JUNGLE_SHEEP:
			instanceObject = mp_Jungle_Sheep;
			break;

			case eOBJECT_TYPE.JUNGLE_RHINO:
			instanceObject = mp_Jungle_Rhino;
			break;

			case eOBJECT_TYPE.JUNGLE_ZEBRA:
			instanceObject = mp_Jungle_Zebra;
			break;
		    default:
			instanceObject = null;
			break;
		}

		
		return instanceObject;
	}

}
/// <summary>
/// Plain data record for one queued prop; the object it refers to, its type, and its pose in world
/// space.
/// </summary>
class ObjectRecreationClass:ObjectsHandler{
    public GameObject mg_RefObject;
    public eOBJECT_TYPE mObjectType;
    public Vector3 mv_ObjectPos;
    public Vector3 mv_ObjectRotation;
}

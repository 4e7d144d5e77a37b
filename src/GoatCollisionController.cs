/*
 * Turns the physics contacts of this Rigidbody-driven body into gameplay effects, choosing one
 * reaction by the tag of whatever it hits. Enemies get a push direction, and characters with an
 * Animator are switched to ragdoll through HumoidCollision. Tagged props are broken apart: each
 * piece listed in the parent's ObjectID gets a Rigidbody, a mass and an enabled collider, and then
 * the hit piece is thrown with an impulse. ObjectsHandler is told on every hit, while
 * GameplayManager is told only once per prop, guarded by the shared ObjectID.mb_ISCollided flag.
 */
using UnityEngine;

public class GoatCollisionController : MonoBehaviour
{
	public ForceMode _forceMode;
	/// <summary>
	/// Impulse length used in this class only for the FruitBox branch; the other tags pass their
	/// own fixed lengths, such as 2 for fences and 10 for wood.
	/// </summary>
	public float mf_Force = 1000f;

	/// <summary>
	/// Tags are tested in order and only the first matching branch runs; a tag not listed gets no
	/// reaction. Every prop branch reads the ObjectID from the hit collider's parent, so a prop's
	/// colliders must sit one level below the object carrying ObjectID.
	/// </summary>
	void OnCollisionEnter(Collision _col)
	{
		if(_col.gameObject.tag == "EnemyGoat")
		{
			// The push direction is the reverse of this body's own travel: a velocity of (0,0,5)
			// gives (0,0,-1), and a body at rest gives the zero vector.
			Vector3 dir = -gameObject.GetComponent<Rigidbody>().velocity.normalized;
			_col.gameObject.GetComponent<EnemyGoatCharacter>().OnCollidedWithPlayer(dir);
		}
		else if(_col.gameObject.tag == "Character")
		{
			// Only characters with an Animator react. The animator and collider are turned off
			// before createBloodParticle runs, which enables a ragdoll when one is present, spawns
			// blood, scores the hit and destroys the character two seconds later.
			if(_col.gameObject.GetComponent<Animator>())
			{
				_col.gameObject.GetComponent<Animator>().enabled = false;
				_col.gameObject.GetComponent<Collider>().enabled = false;
				_col.gameObject.GetComponent<HumoidCollision>().createBloodParticle();
			}
		}
		else if(_col.gameObject.tag == "FruitBox")
		{
			// ObjectsHandler is notified on every contact, including repeated hits on an already
			// broken prop.
			ObjectsHandler.Instance.OnDestroyObject(_col.transform.parent.gameObject);

			ObjectID _objID = _col.transform.parent.gameObject.GetComponent<ObjectID>();
			// If the hit piece already has a Rigidbody, the prop was broken earlier and its pieces
			// are not rebuilt. On the first hit, each listed child gets a Rigidbody, the
			// type-based mass and an enabled collider. Calling getMassBasedOnObjectType also
			// resets ObjectID's rest timer.
			if(!_col.gameObject.GetComponent<Rigidbody>())
			{
				GameObject[] _objChildren = _objID.objChildren;
				float _mass = _objID.getMassBasedOnObjectType();
				foreach(GameObject _obj in _objChildren)
				{
					if(!_obj.GetComponent<Rigidbody>())
					{
						_obj.AddComponent<Rigidbody>();
					}
					setMassAndAddColliderForObject(_obj,_mass);
				}
			}
			if(_objID.mg_Particle)
			{
				_objID.mg_Particle.SetActive(true);
			}
			// With the default mf_Force of 1000 and this body moving along +z, the box gets an
			// impulse of (0,0,-1000).
			ApplyForceForColliderObj(mf_Force,_col.gameObject);
			// The flag makes GameplayManager.onObjectCollided fire once per prop, while the
			// impulse above still applies on every later contact. Setting it also starts
			// ObjectID's timed collider shutdown under car control.
			if(!_objID.mb_ISCollided)
			{
				_objID.mb_ISCollided = true;
				GameplayManager.Instance.onObjectCollided(_objID.mObjectType,_col.gameObject.transform.position);
			}
		}
		else if(_col.gameObject.tag == "WoodenBox")
		{
			ObjectsHandler.Instance.OnDestroyObject(_col.transform.parent.gameObject);

			ObjectID _objID = _col.transform.parent.gameObject.GetComponent<ObjectID>();
			if(!_col.gameObject.GetComponent<Rigidbody>())
			{
				GameObject[] _objChildren = _objID.objChildren;
				float _mass = _objID.getMassBasedOnObjectType();
				foreach(GameObject _obj in _objChildren)
				{
					if(!_obj.GetComponent<Rigidbody>())
					{
						_obj.AddComponent<Rigidbody>();
					}
					setMassAndAddColliderForObject(_obj,_mass);
				}
			}
			if(_objID.mg_Particle != null)
			{
				_objID.mg_Particle.SetActive(true);
			}
			// The hit piece is expected to be one of objChildren, so it has a Rigidbody by now.
			// This branch pushes it directly rather than through ApplyForceForColliderObj.
			_col.gameObject.GetComponent<Rigidbody>().drag = 0.2f;
			// The raw velocity is added to a unit lift, so faster hits throw harder: a velocity of
			// (0,0,4) gives (0,1,4), which is doubled to an impulse of (0,2,8).
			Vector3 direction = Vector3.up + gameObject.GetComponent<Rigidbody>().velocity;
			_col.gameObject.GetComponent<Rigidbody>().AddForce(direction*2f,ForceMode.Impulse);
			if(!_objID.mb_ISCollided)
			{
				_objID.mb_ISCollided = true;
				GameplayManager.Instance.onObjectCollided(_objID.mObjectType,_col.gameObject.transform.position);
			}
		}
		else if(_col.gameObject.tag == "Cart" || _col.gameObject.tag == "Wheel" || _col.gameObject.tag == "FruitShop")
		{
			ObjectsHandler.Instance.OnDestroyObject(_col.transform.parent.gameObject);

			ObjectID _objID = _col.transform.parent.gameObject.GetComponent<ObjectID>();
			if(!_col.gameObject.GetComponent<Rigidbody>())
			{
				GameObject[] _objChildren = _objID.objChildren;
				float _mass = _objID.getMassBasedOnObjectType();
				foreach(GameObject _obj in _objChildren)
				{
					if(!_obj.GetComponent<Rigidbody>())
					{
						_obj.AddComponent<Rigidbody>();
					}
					setMassAndAddColliderForObject(_obj,_mass);
				}
			}
			if(_objID.mg_Particle)
			{
				_objID.mg_Particle.SetActive(true);
			}
			// Carts, wheels and the fruit shop share a small impulse length of 2, pushed against
			// this body's travel.
			ApplyForceForColliderObj(2f,_col.gameObject);
			if(!_objID.mb_ISCollided)
			{
				_objID.mb_ISCollided = true;
				GameplayManager.Instance.onObjectCollided(_objID.mObjectType,_col.gameObject.transform.position);
			}
		}
		else if(_col.gameObject.tag == "BananaTree")
		{
			ObjectsHandler.Instance.OnDestroyObject(_col.transform.parent.gameObject);

			ObjectID _objID = _col.transform.parent.gameObject.GetComponent<ObjectID>();
			if(!_col.gameObject.GetComponent<Rigidbody>())
			{
				GameObject[] _objChildren = _objID.objChildren;
				float _mass = _objID.getMassBasedOnObjectType();
				foreach(GameObject _obj in _objChildren)
				{
					if(!_obj.GetComponent<Rigidbody>())
					{
						_obj.AddComponent<Rigidbody>();
					}
					setMassAndAddColliderForObject(_obj,_mass);
				}
			}
			if(_objID.mg_Particle)
			{
				_objID.mg_Particle.SetActive(true);
			}

			ApplyForceForColliderObj(5f,_col.gameObject);
			if(!_objID.mb_ISCollided)
			{
				_objID.mb_ISCollided = true;
				GameplayManager.Instance.onObjectCollided(_objID.mObjectType,_col.gameObject.transform.position);
			}
		}
		else if(_col.gameObject.tag == "Fence")
		{
			ObjectsHandler.Instance.OnDestroyObject(_col.transform.parent.gameObject);

			ObjectID _objID = _col.transform.parent.gameObject.GetComponent<ObjectID>();
			if(!_col.gameObject.GetComponent<Rigidbody>())
			{
				GameObject[] _objChildren = _objID.objChildren;
				float _mass = _objID.getMassBasedOnObjectType();
				foreach(GameObject _obj in _objChildren)
				{
					if(!_obj.GetComponent<Rigidbody>())
					{
						_obj.AddComponent<Rigidbody>();
					}
					setMassAndAddColliderForObject(_obj,_mass);
				}
			}
			if(_objID.mg_Particle)
			{
				_objID.mg_Particle.SetActive(true);
			}
			ApplyForceForColliderObj(2f,_col.gameObject);
			if(!_objID.mb_ISCollided)
			{
				_objID.mb_ISCollided = true;
				GameplayManager.Instance.onObjectCollided(_objID.mObjectType,_col.gameObject.transform.position);
			}
		}
		else if(_col.gameObject.tag == "Pumpkin")
		{
			ObjectsHandler.Instance.OnDestroyObject(_col.transform.parent.gameObject);

			ObjectID _objID = _col.transform.parent.gameObject.GetComponent<ObjectID>();
			if(!_col.gameObject.GetComponent<Rigidbody>())
			{
				GameObject[] _objChildren = _objID.objChildren;
				float _mass = _objID.getMassBasedOnObjectType();
				foreach(GameObject _obj in _objChildren)
				{
					if(!_obj.GetComponent<Rigidbody>())
					{
						_obj.AddComponent<Rigidbody>();
					}
					// Drag is set before the mass step, which leaves drag untouched, so every
					// piece keeps 0.5.
					_obj.GetComponent<Rigidbody>().drag = 0.5f;
					setMassAndAddColliderForObject(_obj,_mass);

					// The piece actually hit is made ten times heavier only after the shared mass
					// is applied. Swapping the order would let setMassAndAddColliderForObject
					// overwrite it. A shared mass of 1 makes the hit piece 10.
					if(_obj.GetInstanceID() == _col.gameObject.GetInstanceID() )
					{
						_obj.GetComponent<Rigidbody>().mass = _mass * 10f;
					}
				}
			}
			if(_objID.mg_Particle)
			{
				_objID.mg_Particle.SetActive(true);
			}

			// This is a fixed world direction that ignores this body's travel: (0,1,1) times 2.5
			// gives an impulse of (0,2.5,2.5).
			Vector3 direction = Vector3.up+Vector3.forward;
			_col.gameObject.GetComponent<Rigidbody>().AddForce(direction*2.5f,ForceMode.Impulse);
			if(!_objID.mb_ISCollided)
			{
				_objID.mb_ISCollided = true;
				GameplayManager.Instance.onObjectCollided(_objID.mObjectType,_col.gameObject.transform.position);
			}
		}
		else if(_col.gameObject.tag == "Cabbage" || _col.gameObject.tag == "RedFlower" 
		        || _col.gameObject.tag == "GreenPlant" || _col.gameObject.tag == "SmallPlants")
		{
			ObjectsHandler.Instance.OnDestroyObject(_col.transform.parent.gameObject);

			ObjectID _objID = _col.transform.parent.gameObject.GetComponent<ObjectID>();
			if(!_col.gameObject.GetComponent<Rigidbody>())
			{
				GameObject[] _objChildren = _objID.objChildren;
				float _mass = _objID.getMassBasedOnObjectType();
				foreach(GameObject _obj in _objChildren)
				{
					if(!_obj.GetComponent<Rigidbody>())
					{
						_obj.AddComponent<Rigidbody>();
					}
					_obj.GetComponent<Rigidbody>().drag = 0.5f;
					setMassAndAddColliderForObject(_obj,_mass);
				}
			}

			if(_objID.mg_Particle)
			{
				_objID.mg_Particle.SetActive(true);
			}

			// Plants are only lifted straight up, with an impulse of 2.5 whatever the hit
			// direction.
			Vector3 direction = Vector3.up;
			_col.gameObject.GetComponent<Rigidbody>().AddForce(direction*2.5f,ForceMode.Impulse);
			if(!_objID.mb_ISCollided)
			{
				_objID.mb_ISCollided = true;
				GameplayManager.Instance.onObjectCollided(_objID.mObjectType,_col.gameObject.transform.position);
			}
		}
		else if(_col.gameObject.tag == "Grapes")
		{

			ObjectsHandler.Instance.OnDestroyObject(_col.transform.parent.gameObject);

			ObjectID _objID = _col.transform.parent.gameObject.GetComponent<ObjectID>();
			if(!_col.gameObject.GetComponent<Rigidbody>())
			{
				GameObject[] _objChildren = _objID.objChildren;
				float _mass = _objID.getMassBasedOnObjectType();
				foreach(GameObject _obj in _objChildren)
				{
					if(!_obj.GetComponent<Rigidbody>())
					{
						_obj.AddComponent<Rigidbody>();
					}
					_obj.GetComponent<Rigidbody>().drag = 0.5f;
					setMassAndAddColliderForObject(_obj,_mass);
				}
			}

			if(_objID.mg_Particle)
			{
				_objID.mg_Particle.SetActive(true);
			}

			// Grapes get a weaker upward impulse of 1.5.
			Vector3 direction = Vector3.up;
			_col.gameObject.GetComponent<Rigidbody>().AddForce(direction*1.5f,ForceMode.Impulse);
			if(!_objID.mb_ISCollided)
			{
				_objID.mb_ISCollided = true;
				GameplayManager.Instance.onObjectCollided(_objID.mObjectType,_col.gameObject.transform.position);
			}
		}
		else if(_col.gameObject.tag == "Sunflower")
		{

			ObjectsHandler.Instance.OnDestroyObject(_col.transform.parent.gameObject);

			ObjectID _objID = _col.transform.parent.gameObject.GetComponent<ObjectID>();
			if(!_col.gameObject.GetComponent<Rigidbody>())
			{
				GameObject[] _objChildren = _objID.objChildren;
				float _mass = _objID.getMassBasedOnObjectType();
				foreach(GameObject _obj in _objChildren)
				{
					if(!_obj.GetComponent<Rigidbody>())
					{
						_obj.AddComponent<Rigidbody>();
					}
					_obj.GetComponent<Rigidbody>().drag = 0.5f;
					setMassAndAddColliderForObject(_obj,_mass);
				}
			}

			if(_objID.mg_Particle)
			{
				_objID.mg_Particle.SetActive(true);
			}

			Vector3 direction = Vector3.up;
			_col.gameObject.GetComponent<Rigidbody>().AddForce(direction*2.5f,ForceMode.Impulse);
			if(!_objID.mb_ISCollided)
			{
				_objID.mb_ISCollided = true;
				GameplayManager.Instance.onObjectCollided(_objID.mObjectType,_col.gameObject.transform.position);
			}
		}
		else if(_col.gameObject.tag == "Wood")
		{

			ObjectsHandler.Instance.OnDestroyObject(_col.transform.parent.gameObject);

			ObjectID _objID = _col.transform.parent.gameObject.GetComponent<ObjectID>();
			if(!_col.gameObject.GetComponent<Rigidbody>())
			{
				GameObject[] _objChildren = _objID.objChildren;
				float _mass = _objID.getMassBasedOnObjectType();
				foreach(GameObject _obj in _objChildren)
				{
					if(!_obj.GetComponent<Rigidbody>())
					{
						_obj.AddComponent<Rigidbody>();
					}
					// The 0.1 drag holds only for the pieces that were not hit;
					// ApplyForceForColliderObj below resets the hit piece's drag to 0.2.
					_obj.GetComponent<Rigidbody>().drag = 0.1f;
					setMassAndAddColliderForObject(_obj,_mass);
				}
			}

			if(_objID.mg_Particle)
			{
				_objID.mg_Particle.SetActive(true);
			}
			ApplyForceForColliderObj(10f,_col.gameObject);
			if(!_objID.mb_ISCollided)
			{
				_objID.mb_ISCollided = true;
				GameplayManager.Instance.onObjectCollided(_objID.mObjectType,_col.gameObject.transform.position);
			}
		}
		else if(_col.gameObject.tag == "Barrel" || _col.gameObject.tag == "Pot")
		{
			ObjectsHandler.Instance.OnDestroyObject(_col.transform.parent.gameObject);

			ObjectID _objID = _col.transform.parent.gameObject.GetComponent<ObjectID>();
			if(!_col.gameObject.GetComponent<Rigidbody>())
			{
				GameObject[] _objChildren = _objID.objChildren;
				float _mass = _objID.getMassBasedOnObjectType();
				foreach(GameObject _obj in _objChildren)
				{
					if(!_obj.GetComponent<Rigidbody>())
					{
						_obj.AddComponent<Rigidbody>();
					}
					_obj.GetComponent<Rigidbody>().drag = 0.2f;
					setMassAndAddColliderForObject(_obj,_mass);
				}
			}
			if(_objID.mg_Particle)
			{
				_objID.mg_Particle.SetActive(true);
			}
			// Half a unit of lift plus this body's raw velocity, scaled by 2.5: a velocity of
			// (0,0,4) gives (0,0.5,4) and an impulse of (0,1.25,10).
			Vector3 direction = Vector3.up*0.5f + gameObject.GetComponent<Rigidbody>().velocity;
			_col.gameObject.GetComponent<Rigidbody>().AddForce(direction*2.5f,ForceMode.Impulse);
			if(!_objID.mb_ISCollided)
			{
				_objID.mb_ISCollided = true;
				GameplayManager.Instance.onObjectCollided(_objID.mObjectType,_col.gameObject.transform.position);
			}
		}
	}

	/// <summary>
	/// Expects the object to already have a Rigidbody and a Collider. It overwrites any mass set
	/// before it and re-enables the collider so the loose pieces collide.
	/// </summary>
	private void setMassAndAddColliderForObject(GameObject _obj, float mass)
	{
		Rigidbody rb = _obj.GetComponent<Rigidbody>();
		rb.mass = mass;
		_obj.GetComponent<Collider>().enabled=true;
	}

	/// <summary>
	/// Adds a Rigidbody if one is missing, sets drag to 0.2 and pushes the object opposite to this
	/// body's travel with an impulse of length forceSpeed. For example, a velocity of (3,0,4) with
	/// forceSpeed 5 gives (-3,0,-4). At zero velocity the normalized direction is zero, so no push
	/// is applied.
	/// </summary>
	private void ApplyForceForColliderObj(float forceSpeed,GameObject _colObj)
	{
		if(!_colObj.GetComponent<Rigidbody>())
		{
			_colObj.AddComponent<Rigidbody>();
		}
		_colObj.GetComponent<Rigidbody>().drag = 0.2f;
		Vector3 direction = -gameObject.GetComponent<Rigidbody>().velocity.normalized;
		_colObj.GetComponent<Rigidbody>().AddForce(direction*forceSpeed,ForceMode.Impulse);
	}

	/// <summary>
	/// Triggers act only under humanoid control; any trigger other than a red flower or a sunflower
	/// makes CharacterController1 run Attack1.
	/// </summary>
	void OnTriggerEnter(Collider _col)
	{
		if(GameplayManager.Instance.mGameContoller != eGAME_CONTROLLER.Humanoid)
		return ;
		if(_col.gameObject.tag != "RedFlower" && _col.gameObject.tag != "Sunflower")
		GetComponent<CharacterController1>().Attack1();
	}

	/// <summary>
	/// Theme-dependent collision handling that first ignores untagged, static and ground contacts.
	/// In the NONE theme only characters react: with an Animator they go to ragdoll as in
	/// OnCollisionEnter, otherwise the character object itself, not its parent, is removed and
	/// reported once through its own ObjectID. Themes other than NONE and CITY do nothing.
	/// </summary>
	void CityThemeCollisionHandler(Collision _col){
		if(_col.gameObject.tag == "Untagged" || _col.gameObject.tag == "Static" || _col.gameObject.tag == "ground" )
			return;
		if(GlobalVariables.mGameTheme == eGAME_THEME.NONE){
			if(_col.gameObject.tag == "Character"){
				if(_col.gameObject.GetComponent<Animator>()){
					_col.gameObject.GetComponent<Animator>().enabled = false;
					_col.gameObject.GetComponent<Collider>().enabled = false;
					_col.gameObject.GetComponent<HumoidCollision>().createBloodParticle();
				}
				else{
					ObjectsHandler.Instance.OnDestroyObject(_col.transform.gameObject);
					ObjectID _objID = _col.gameObject.GetComponent<ObjectID>();
					if(!_objID.mb_ISCollided)
					{
						_objID.mb_ISCollided = true;
						_col.gameObject.GetComponent<HumoidCollision>().createBloodParticle();
						GameplayManager.Instance.onObjectCollided(_objID.mObjectType,_col.gameObject.transform.position);
					}
				}
			}
		}
		else if(GlobalVariables.mGameTheme == eGAME_THEME.CITY){
			// In the CITY theme, animated characters are removed and scored once, and characters
			// without an Animator get no reaction.
			if(_col.gameObject.tag == "Character"){
				if(_col.gameObject.GetComponent<Animator>()){
					ObjectsHandler.Instance.OnDestroyObject(_col.transform.gameObject);

					ObjectID _objID = _col.gameObject.GetComponent<ObjectID>();
					if(!_objID.mb_ISCollided)
					{
						_objID.mb_ISCollided = true;
						_col.gameObject.GetComponent<HumoidCollision>().createBloodParticle();
						GameplayManager.Instance.onObjectCollided(_objID.mObjectType,_col.gameObject.transform.position);
					}
				}


			}
			else if(_col.gameObject.tag == "Car"){
				// Cars are only logged, with no physics or scoring.
				Debug.Log("Car Collided");
			}
			
			else{
				// Any other tag is treated as a breakable prop with a fixed piece mass of 1.
				// getMassBasedOnObjectType is not called here, so ObjectID's rest timer is not
				// reset.
				ObjectsHandler.Instance.OnDestroyObject(_col.transform.parent.gameObject);

				ObjectID _objID = _col.transform.parent.gameObject.GetComponent<ObjectID>();
				if(!_col.gameObject.GetComponent<Rigidbody>())
				{
					GameObject[] _objChildren = _objID.objChildren;
					float _mass = 1;
					foreach(GameObject _obj in _objChildren)
					{
						if(!_obj.GetComponent<Rigidbody>())
						{
							_obj.AddComponent<Rigidbody>();
						}
						_obj.GetComponent<Rigidbody>().drag = 0.1f;
						setMassAndAddColliderForObject(_obj,_mass);
					}
				}

				if(_objID.mg_Particle)
				{
					_objID.mg_Particle.SetActive(true);
				}

				Vector3 direction = Vector3.up;
				_col.gameObject.GetComponent<Rigidbody>().AddForce(direction*1.5f,ForceMode.Impulse);
				if(!_objID.mb_ISCollided)
				{
					_objID.mb_ISCollided = true;
					GameplayManager.Instance.onObjectCollided(_objID.mObjectType,_col.gameObject.transform.position);
				}
			}
		}
	}

}

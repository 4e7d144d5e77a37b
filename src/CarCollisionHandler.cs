/*
 * Reacts to this car's physics contacts by breaking, scattering or knocking over whatever it hits,
 * and reports the first hit on each scoreable object to the gameplay manager. When a collision
 * starts, the handler first checks the global theme: the city theme goes to its own handler, and
 * otherwise the hit object's tag selects a branch. Breakable objects are pieces parented under a
 * holder that carries an ObjectID. A hit tells the objects handler to destroy the holder, gives
 * each listed child piece a Rigidbody, a mass and an enabled collider, shows an optional particle
 * and pushes the struck piece with an impulse. The ObjectID's collided flag makes sure the
 * gameplay manager hears about each object once. While contact lasts, the holder's ObjectID is
 * ticked every physics step.
 */
using UnityEngine;

/// <summary>
/// Expects a Rigidbody on the same GameObject, because push directions are read from its velocity
/// without a null check.
/// </summary>
public class CarCollisionHandler : MonoBehaviour
{
    public ForceMode _forceMode;

    /// <summary>
    /// Impulse size for the FruitBox branch only; the other branches pass fixed sizes. Unity
    /// serializes this public field, so a value set in the Inspector replaces the default of 1000.
    /// </summary>
    public float mf_Force = 1000;

    /// <summary>
    /// Raises the collision enter event.
    /// </summary>
    /// <param name="_col">Col.</param>
    void OnCollisionEnter(Collision _col)
    {
        // The city theme has its own tag rules, so it returns here and none of the tag branches
        // below run for it.
        if (GlobalVariables.mGameTheme == eGAME_THEME.CITY)
        {
            CityThemeCollisionHandler(_col);
            return;
        }

        // A tag that matches none of the branches below gets no reaction in this theme.
        if (_col.gameObject.tag == "EnemyGoat")
        {
            // The goat's own flag gates the call, so a goat that has already reacted is not hit
            // again.
            if (!_col.gameObject.GetComponent<EnemyGoatCharacter>().mb_IsCollided)
            {
                // Points opposite to the car's current velocity: a car moving at (0,0,10) gives
                // (0,0,-1). A car at rest gives the zero vector, since Unity's normalized returns
                // zero for tiny vectors.
                Vector3 l_dir = -gameObject.GetComponent<Rigidbody>().velocity.normalized;

                _col.gameObject.GetComponent<EnemyGoatCharacter>().OnCollidedWithPlayer(l_dir);
            }
        }
        else if (_col.gameObject.tag == "Character")
        {
            // Only characters with an Animator are handled. With its Collider turned off, the same
            // character stops producing new contacts.
            if (_col.gameObject.GetComponent<Animator>())
            {
                _col.gameObject.GetComponent<Animator>().enabled = false;
                _col.gameObject.GetComponent<Collider>().enabled = false;
                // A tagged Character with an Animator must also have HumoidCollision, or
                // GetComponent returns null and this call throws.
                _col.gameObject.GetComponent<HumoidCollision>().createBloodParticle();
            }
        }
        else if (_col.gameObject.tag == "FruitBox")
        {
            // The struck collider belongs to a child piece. Its parent is the holder that is
            // registered with ObjectsHandler and carries the ObjectID, so both calls use the
            // parent. The destroy request is sent on every hit, before the collided flag is
            // checked.
            ObjectsHandler.Instance.OnDestroyObject(_col.transform.parent.gameObject);
            ObjectID l_objID = _col.transform.parent.gameObject.GetComponent<ObjectID>();
            // The struck piece lacks a Rigidbody only before the first break, so the child
            // conversion runs once and later hits on pieces already knocked loose skip it.
            if (!_col.gameObject.GetComponent<Rigidbody>())
            {
                GameObject[] l_childGameObject = l_objID.objChildren;
                // One mass, taken from the object type, is applied to every child alike.
                float l_mass = l_objID.getMassBasedOnObjectType();
                foreach (GameObject _gameObj in l_childGameObject)
                {
                    // The mass helper below reads the Rigidbody without checking, so each piece
                    // gets one here if it has none.
                    if (!_gameObj.GetComponent<Rigidbody>())
                    {
                        _gameObj.AddComponent<Rigidbody>();
                    }
                    // Sets the shared mass and turns the piece's collider on, so a loose piece can
                    // land on the ground and hit other bodies.
                    setMassAndAddColliderForObject(_gameObj, l_mass);
                }
            }
            // The particle is optional; Unity's object truth test skips it when it is unassigned
            // or destroyed.
            if (l_objID.mg_Particle)
            {
                l_objID.mg_Particle.SetActive(true);
            }
            // Uses mf_Force, so FruitBox pieces are thrown with the configurable impulse, 1000 by
            // default.
            ApplyForceForColliderObj(mf_Force, _col.gameObject);
            // Scoring guard: the first hit sets the flag and sends the type and the struck piece's
            // position. Later hits on any piece of the same object send nothing.
            if (!l_objID.mb_ISCollided)
            {
                l_objID.mb_ISCollided = true;
                GameplayManager.Instance.onObjectCollided(l_objID.mObjectType, _col.gameObject.transform.position);
            }
        }
        else if (_col.gameObject.tag == "WoodenBox")
        {
            // Same break steps as FruitBox, but no impulse is applied in this branch, so the
            // pieces move only from the contact itself and gravity.
            ObjectsHandler.Instance.OnDestroyObject(_col.transform.parent.gameObject);
            ObjectID l_objID = _col.transform.parent.gameObject.GetComponent<ObjectID>();
            if (!_col.gameObject.GetComponent<Rigidbody>())
            {
                GameObject[] l_childGameObject = l_objID.objChildren;
                float l_mass = l_objID.getMassBasedOnObjectType();
                foreach (GameObject _gameObj in l_childGameObject)
                {
                    if (!_gameObj.GetComponent<Rigidbody>())
                    {
                        _gameObj.AddComponent<Rigidbody>();
                    }
                    setMassAndAddColliderForObject(_gameObj, l_mass);
                }
            }
            if (l_objID.mg_Particle)
            {
                l_objID.mg_Particle.SetActive(true);
            }
            if (!l_objID.mb_ISCollided)
            {
                l_objID.mb_ISCollided = true;
                GameplayManager.Instance.onObjectCollided(l_objID.mObjectType, _col.gameObject.transform.position);
            }
        }
        else if (_col.gameObject.tag == "Cart" || _col.gameObject.tag == "Wheel" || _col.gameObject.tag == "FruitShop")
        {
            // Three tags share this branch, which differs from FruitBox only in the impulse size.
            ObjectsHandler.Instance.OnDestroyObject(_col.transform.parent.gameObject);
            ObjectID l_objID = _col.transform.parent.gameObject.GetComponent<ObjectID>();
            if (!_col.gameObject.GetComponent<Rigidbody>())
            {
                GameObject[] l_childGameObject = l_objID.objChildren;
                float l_mass = l_objID.getMassBasedOnObjectType();
                foreach (GameObject _gameObj in l_childGameObject)
                {
                    if (!_gameObj.GetComponent<Rigidbody>())
                    {
                        _gameObj.AddComponent<Rigidbody>();
                    }
                    setMassAndAddColliderForObject(_gameObj, l_mass);
                }
            }
            if (l_objID.mg_Particle)
            {
                l_objID.mg_Particle.SetActive(true);
            }
            // Impulse of 2 against the car's velocity: with direction (0,0,-1) the piece gets
            // (0,0,-2).
            ApplyForceForColliderObj(2, _col.gameObject);
            if (!l_objID.mb_ISCollided)
            {
                l_objID.mb_ISCollided = true;
                GameplayManager.Instance.onObjectCollided(l_objID.mObjectType, _col.gameObject.transform.position);
            }
        }
        else if (_col.gameObject.tag == "BananaTree")
        {
            // Same steps as the branches above, with a fixed impulse of 5.
            ObjectsHandler.Instance.OnDestroyObject(_col.transform.parent.gameObject);
            ObjectID l_objID = _col.transform.parent.gameObject.GetComponent<ObjectID>();
            if (!_col.gameObject.GetComponent<Rigidbody>())
            {
                GameObject[] l_childGameObject = l_objID.objChildren;
                float l_mass = l_objID.getMassBasedOnObjectType();
                foreach (GameObject _gameObj in l_childGameObject)
                {
                    if (!_gameObj.GetComponent<Rigidbody>())
                    {
                        _gameObj.AddComponent<Rigidbody>();
                    }
                    setMassAndAddColliderForObject(_gameObj, l_mass);
                }
            }
            if (l_objID.mg_Particle)
            {
                l_objID.mg_Particle.SetActive(true);
            }
            ApplyForceForColliderObj(5, _col.gameObject);
            if (!l_objID.mb_ISCollided)
            {
                l_objID.mb_ISCollided = true;
                GameplayManager.Instance.onObjectCollided(l_objID.mObjectType, _col.gameObject.transform.position);
            }
        }
        else if (_col.gameObject.tag == "Fence")
        {
            // Fence pieces are handled exactly like BananaTree, including the impulse of 5.
            ObjectsHandler.Instance.OnDestroyObject(_col.transform.parent.gameObject);
            ObjectID l_objID = _col.transform.parent.gameObject.GetComponent<ObjectID>();
            if (!_col.gameObject.GetComponent<Rigidbody>())
            {
                GameObject[] l_childGameObject = l_objID.objChildren;
                float l_mass = l_objID.getMassBasedOnObjectType();
                foreach (GameObject _gameObj in l_childGameObject)
                {
                    if (!_gameObj.GetComponent<Rigidbody>())
                    {
                        _gameObj.AddComponent<Rigidbody>();
                    }

                    setMassAndAddColliderForObject(_gameObj, l_mass);
                }
            }
            if (l_objID.mg_Particle)
            {
                l_objID.mg_Particle.SetActive(true);
            }
            ApplyForceForColliderObj(5, _col.gameObject);
            if (!l_objID.mb_ISCollided)
            {
                l_objID.mb_ISCollided = true;
                GameplayManager.Instance.onObjectCollided(l_objID.mObjectType, _col.gameObject.transform.position);
            }
        }
        else if (_col.gameObject.tag == "Pumpkin")
        {
            ObjectsHandler.Instance.OnDestroyObject(_col.transform.parent.gameObject);
            ObjectID l_objID = _col.transform.parent.gameObject.GetComponent<ObjectID>();
            if (!_col.gameObject.GetComponent<Rigidbody>())
            {
                GameObject[] l_childGameObject = l_objID.objChildren;
                float l_mass = l_objID.getMassBasedOnObjectType();
                foreach (GameObject _gameObj in l_childGameObject)
                {
                    if (!_gameObj.GetComponent<Rigidbody>())
                    {
                        _gameObj.AddComponent<Rigidbody>();
                    }
                    // Drag is set before the mass helper runs, and the helper does not change
                    // drag.
                    _gameObj.GetComponent<Rigidbody>().drag = 0.5f;
                    setMassAndAddColliderForObject(_gameObj, l_mass);
                    // Instance IDs pick out the struck piece in the list. Setting its mass after
                    // the helper overrides the shared value: with a type mass of 2, the struck
                    // piece gets 20 and the rest keep 2. The impulse of 5 then changes the struck
                    // piece's speed by 0.25 instead of 2.5, and ApplyForceForColliderObj resets
                    // its drag to 0.2.
                    if (_gameObj.GetInstanceID() == _col.gameObject.GetInstanceID())
                    {
                        _gameObj.GetComponent<Rigidbody>().mass = l_mass * 10;
                    }
                }
            }
            if (l_objID.mg_Particle)
            {
                l_objID.mg_Particle.SetActive(true);
            }
            ApplyForceForColliderObj(5, _col.gameObject);
            if (!l_objID.mb_ISCollided)
            {
                l_objID.mb_ISCollided = true;
                GameplayManager.Instance.onObjectCollided(l_objID.mObjectType, _col.gameObject.transform.position);
            }
        }
        else if (_col.gameObject.tag == "Cabbage" || _col.gameObject.tag == "RedFlower")
        {
            // This branch and the ones through Barrel push straight up in world space instead of
            // away from the car, and do not call ApplyForceForColliderObj.
            ObjectsHandler.Instance.OnDestroyObject(_col.transform.parent.gameObject);
            ObjectID l_objID = _col.transform.parent.gameObject.GetComponent<ObjectID>();
            if (!_col.gameObject.GetComponent<Rigidbody>())
            {
                GameObject[] l_childGameObject = l_objID.objChildren;
                float l_mass = l_objID.getMassBasedOnObjectType();
                foreach (GameObject _gameObj in l_childGameObject)
                {
                    if (!_gameObj.GetComponent<Rigidbody>())
                    {
                        _gameObj.AddComponent<Rigidbody>();
                    }
                    _gameObj.GetComponent<Rigidbody>().drag = 0.5f;
                    setMassAndAddColliderForObject(_gameObj, l_mass);
                }
            }
            if (l_objID.mg_Particle)
            {
                l_objID.mg_Particle.SetActive(true);
            }
            Vector3 force = Vector3.up;
            // GetComponent is used here without a check, so the struck piece must already own a
            // Rigidbody, which holds when objChildren lists it or it had one before. An impulse of
            // 2.5 changes its velocity by 2.5 divided by its mass.
            _col.gameObject.GetComponent<Rigidbody>().AddForce(force * 2.5f, ForceMode.Impulse);
            if (!l_objID.mb_ISCollided)
            {
                l_objID.mb_ISCollided = true;
                GameplayManager.Instance.onObjectCollided(l_objID.mObjectType, _col.gameObject.transform.position);
            }
        }
        else if (_col.gameObject.tag == "Grapes")
        {
            // Differs from the Cabbage branch only in the smaller upward impulse of 1.5.
            ObjectsHandler.Instance.OnDestroyObject(_col.transform.parent.gameObject);
            ObjectID l_objID = _col.transform.parent.gameObject.GetComponent<ObjectID>();
            if (!_col.gameObject.GetComponent<Rigidbody>())
            {
                GameObject[] l_childGameObject = l_objID.objChildren;
                float l_mass = l_objID.getMassBasedOnObjectType();
                foreach (GameObject _gameObj in l_childGameObject)
                {
                    if (!_gameObj.GetComponent<Rigidbody>())
                    {
                        _gameObj.AddComponent<Rigidbody>();
                    }
                    _gameObj.GetComponent<Rigidbody>().drag = 0.5f;
                    setMassAndAddColliderForObject(_gameObj, l_mass);
                }
            }
            if (l_objID.mg_Particle)
            {
                l_objID.mg_Particle.SetActive(true);
            }
            Vector3 force = Vector3.up;
            _col.gameObject.GetComponent<Rigidbody>().AddForce(force * 1.5f, ForceMode.Impulse);
            if (!l_objID.mb_ISCollided)
            {
                l_objID.mb_ISCollided = true;
                GameplayManager.Instance.onObjectCollided(l_objID.mObjectType, _col.gameObject.transform.position);
            }
        }
        else if (_col.gameObject.tag == "Sunflower")
        {
            // Handled the same way as Cabbage, with an upward impulse of 2.5.
            ObjectsHandler.Instance.OnDestroyObject(_col.transform.parent.gameObject);
            ObjectID l_objID = _col.transform.parent.gameObject.GetComponent<ObjectID>();
            if (!_col.gameObject.GetComponent<Rigidbody>())
            {
                GameObject[] l_childGameObject = l_objID.objChildren;
                float l_mass = l_objID.getMassBasedOnObjectType();
                foreach (GameObject _gameObj in l_childGameObject)
                {
                    if (!_gameObj.GetComponent<Rigidbody>())
                    {
                        _gameObj.AddComponent<Rigidbody>();
                    }
                    _gameObj.GetComponent<Rigidbody>().drag = 0.5f;
                    setMassAndAddColliderForObject(_gameObj, l_mass);
                }
            }
            if (l_objID.mg_Particle)
            {
                l_objID.mg_Particle.SetActive(true);
            }
            Vector3 force = Vector3.up;
            _col.gameObject.GetComponent<Rigidbody>().AddForce(force * 2.5f, ForceMode.Impulse);
            if (!l_objID.mb_ISCollided)
            {
                l_objID.mb_ISCollided = true;
                GameplayManager.Instance.onObjectCollided(l_objID.mObjectType, _col.gameObject.transform.position);
            }
        }
        else if (_col.gameObject.tag == "Wood")
        {
            // Uses a lower drag of 0.2 and a diagonal push.
            ObjectsHandler.Instance.OnDestroyObject(_col.transform.parent.gameObject);
            ObjectID l_objID = _col.transform.parent.gameObject.GetComponent<ObjectID>();
            if (!_col.gameObject.GetComponent<Rigidbody>())
            {
                GameObject[] l_childGameObject = l_objID.objChildren;
                float l_mass = l_objID.getMassBasedOnObjectType();
                foreach (GameObject _gameObj in l_childGameObject)
                {
                    if (!_gameObj.GetComponent<Rigidbody>())
                    {
                        _gameObj.AddComponent<Rigidbody>();
                    }
                    _gameObj.GetComponent<Rigidbody>().drag = 0.2f;
                    setMassAndAddColliderForObject(_gameObj, l_mass);
                }
            }
            if (l_objID.mg_Particle)
            {
                l_objID.mg_Particle.SetActive(true);
            }
            // Up plus forward is (0,1,1), so the impulse is (0,2.5,2.5) along world axes, whatever
            // the car's heading.
            Vector3 force = Vector3.up + Vector3.forward;
            _col.gameObject.GetComponent<Rigidbody>().AddForce(force * 2.5f, ForceMode.Impulse);
            if (!l_objID.mb_ISCollided)
            {
                l_objID.mb_ISCollided = true;
                GameplayManager.Instance.onObjectCollided(l_objID.mObjectType, _col.gameObject.transform.position);
            }
        }
        else if (_col.gameObject.tag == "Barrel" || _col.gameObject.tag == "Pot" || _col.gameObject.tag == "WoodenBucket")
        {
            // These three container tags use the Wood drag of 0.2 but get the straight upward
            // impulse of 1.5.
            ObjectsHandler.Instance.OnDestroyObject(_col.transform.parent.gameObject);
            ObjectID l_objID = _col.transform.parent.gameObject.GetComponent<ObjectID>();
            if (!_col.gameObject.GetComponent<Rigidbody>())
            {
                GameObject[] l_childGameObject = l_objID.objChildren;
                float l_mass = l_objID.getMassBasedOnObjectType();
                foreach (GameObject _gameObj in l_childGameObject)
                {
                    if (!_gameObj.GetComponent<Rigidbody>())
                    {
                        _gameObj.AddComponent<Rigidbody>();
                    }
                    _gameObj.GetComponent<Rigidbody>().drag = 0.2f;
                    setMassAndAddColliderForObject(_gameObj, l_mass);
                }
            }
            if (l_objID.mg_Particle)
            {
                l_objID.mg_Particle.SetActive(true);
            }
            Vector3 force = Vector3.up;
            _col.gameObject.GetComponent<Rigidbody>().AddForce(force * 1.5f, ForceMode.Impulse);
            if (!l_objID.mb_ISCollided)
            {
                l_objID.mb_ISCollided = true;
                GameplayManager.Instance.onObjectCollided(l_objID.mObjectType, _col.gameObject.transform.position);
            }
        }
    }

    /// <summary>
    /// The object must already have a Rigidbody and a Collider, because both lookups are used
    /// without checks.
    /// </summary>
    void setMassAndAddColliderForObject(GameObject _obj, float mass)
    {
        Rigidbody _rigidB = _obj.GetComponent<Rigidbody>();
        _rigidB.mass = mass;
        _obj.GetComponent<Collider>().enabled = true;
    }

    /// <summary>
    /// Applies the force for collider object.
    /// </summary>
    /// <param name="forceSpeed">Force speed.</param>
    /// <param name="_colObj">Col object.</param>
    void ApplyForceForColliderObj(float forceSpeed, GameObject _colObj)
    {
        // Adds a Rigidbody if the piece lacks one, so the push also works on a struck piece that
        // objChildren does not list.
        if (!_colObj.GetComponent<Rigidbody>())
            _colObj.AddComponent<Rigidbody>();
        
        // This drag of 0.2 replaces any drag the caller set on the struck piece.
        _colObj.GetComponent<Rigidbody>().drag = 0.2f;
        Vector3 l_dir = -gameObject.GetComponent<Rigidbody>().velocity.normalized;
        // Impulse mode changes velocity at once by direction times size divided by mass. A car
        // with zero velocity gives a zero direction, so the piece gets no push.
        _colObj.GetComponent<Rigidbody>().AddForce(l_dir * forceSpeed, ForceMode.Impulse);
    }


    /// <summary>
    /// Raises the trigger enter event.
    /// </summary>
    /// <param name="_col">Col.</param>
    void OnTriggerEnter(Collider _col)
    {
        
    }

    /// <summary>
    /// Raises the collision stay event.
    /// </summary>
    /// <param name="_col">Col.</param>
    void OnCollisionStay(Collision _col)
    {
        // && binds tighter than ||, so this passes for any tag other than Static and Untagged,
        // which already includes ground.
        if (_col.gameObject.tag != "Static" && _col.gameObject.tag != "Untagged" || _col.gameObject.tag == "ground")
        {
            // Only pieces parented under an ObjectID holder are ticked; the parent check skips
            // root objects, whose parent is null.
            if (_col.transform.parent && _col.transform.parent.gameObject.GetComponent<ObjectID>())
            {
                // Runs on every physics step while the contact lasts, so the same object may be
                // ticked many times.
                _col.transform.parent.gameObject.GetComponent<ObjectID>().CustomUpdateUpdate();
            }
           
        }
    }

    #region CitygameplayCollision
    /// <summary>
    /// Used only in the city theme. The early return lists tags that get no reaction: Untagged,
    /// Static, ground, Vehicles and Player.
    /// </summary>
    private void CityThemeCollisionHandler(Collision _col)
    {
        if (_col.gameObject.tag == "Untagged" || _col.gameObject.tag == "Static" || _col.gameObject.tag == "ground" || _col.gameObject.tag == "Vehicles" || _col.gameObject.tag =="Player")
            return;
        
        // Characters are handled the same way as in the other theme.
        if (_col.gameObject.tag == "Character")
        {
            if (_col.gameObject.GetComponent<Animator>())
            {
                _col.gameObject.GetComponent<Animator>().enabled = false;
                _col.gameObject.GetComponent<Collider>().enabled = false;
                _col.gameObject.GetComponent<HumoidCollision>().createBloodParticle();
            }
        }
        else if (_col.gameObject.tag == "Car")
        {
            // The AI car's own flag stops repeat handling, so OnCarhit runs and the Rigidbody is
            // added only on the first hit.
            if (!_col.gameObject.GetComponent<CarAIMovementController>()._isCollision)
            {
                _col.gameObject.GetComponent<CarAIMovementController>().OnCarhit();
                _col.gameObject.AddComponent<Rigidbody>();
            }
        }
        else
        {
            // Any other tag is treated as breakable, so every such tagged object in the city scene
            // needs a parent with an ObjectID, or the lines below throw.
            Debug.Log(_col.gameObject.tag);
            ObjectsHandler.Instance.OnDestroyObject(_col.transform.parent.gameObject);
            ObjectID l_objID = _col.transform.parent.gameObject.GetComponent<ObjectID>();
            if (!_col.gameObject.GetComponent<Rigidbody>())
            {
                GameObject[] l_childGameObject = l_objID.objChildren;
                // A fixed mass of 1 replaces the per-type mass used in the other theme.
                float l_mass = 1f;
                foreach (GameObject _gameObj in l_childGameObject)
                {
                    if (!_gameObj.GetComponent<Rigidbody>())
                    {
                        _gameObj.AddComponent<Rigidbody>();
                    }
                    _gameObj.GetComponent<Rigidbody>().drag = 0.1f;
                    setMassAndAddColliderForObject(_gameObj, l_mass);
                }
            }
            if (l_objID.mg_Particle)
            {
                l_objID.mg_Particle.SetActive(true);
            }
            // Impulse of 7 against the car's velocity: a piece of mass 1 gains a speed of 7 in
            // that direction.
            ApplyForceForColliderObj(7f, _col.gameObject);
            // The same once-only scoring guard as in the other theme.
            if (!l_objID.mb_ISCollided)
            {
                l_objID.mb_ISCollided = true;
                GameplayManager.Instance.onObjectCollided(l_objID.mObjectType, _col.gameObject.transform.position);
            }
        }
    }
    #endregion
}

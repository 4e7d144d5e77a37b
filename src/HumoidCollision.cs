using UnityEngine;

/// <summary>
/// Spawns the hit effect, ragdolls if possible, scores the hit and removes the character after two
/// seconds.
/// </summary>
public class HumoidCollision : MonoBehaviour {

	public GameObject BloodParticle;
	GameObject _bloodParticle;
	// Use this for initialization
	void Start () {
	
	}
	
	public void createBloodParticle()
	{
		// activate ragdoll if ragdollcontroller is available
		if(GetComponent<RagdollController>()){
			GetComponent<RagdollController>().EnableRagdoll();
		}
		_bloodParticle = Instantiate(BloodParticle)as GameObject; 
		// Height fixed at 1.6 whatever the character's own height.
		_bloodParticle.transform.position = new Vector3(transform.position.x,1.6f,transform.position.z);
		GameplayManager.Instance.ScoringForCarAndHumanHit (false);
		// Each call schedules its own destroy, so callers guard against repeat calls.
		Invoke("deleteHumoid",2f);
	}
	
	void deleteHumoid()
	{
		Destroy (this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

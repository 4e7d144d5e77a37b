using UnityEngine;

public class ObjectRotationScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void RotateCarForAnimation(){
		// Turns the object by -3 on Y over one second at constant speed; iTween treats amount as
		// whole turns.
		iTween.RotateBy(gameObject, iTween.Hash("amount", new Vector3(0,-3f,0),"time",1f,"easetype", iTween.EaseType.linear));
	}
}

/*
 * Spins this object about its local Y axis by speed degrees per second.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{

	public float speed;
	
	void
	Start ()
	{
	
	}
	
	void
	Update ()
	{
		transform.
		Rotate (new
			Vector3 (0, speed * Time.deltaTime, 0));
	}
}

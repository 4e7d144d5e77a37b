// Stand-in for the iMove walker: while enabled, walks its object through the waypoints at speed, looping.
using UnityEngine;

public class iMove : MonoBehaviour
{
	public Vector3[] waypoints;
	public float speed = 2f;

	int next;

	void Update ()
	{
		if (waypoints == null || waypoints.Length == 0)
			return;
		Vector3 target = waypoints [next];
		if (target != transform.position)
			transform.LookAt (target);
		transform.position = Vector3.MoveTowards (transform.position, target, speed * Time.deltaTime);
		if (transform.position == target)
			next = (next + 1) % waypoints.Length;
	}
}

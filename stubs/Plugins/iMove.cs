// Stand-in for the iMove walker: while enabled, walks its object through the waypoints at speed, looping.
using UnityEngine;

public class iMove : MonoBehaviour
{
	public Vector3[] waypoints;
	public float speed = 2f;

	int next;

	void Update ()
	{
		next = MoveAlong (transform, waypoints, next, speed);
	}

	// Moves t a frame's step toward waypoints[next], facing it; returns the waypoint to head for next.
	internal static int MoveAlong (Transform t, Vector3[] waypoints, int next, float speed)
	{
		if (waypoints == null || waypoints.Length == 0)
			return next;
		Vector3 target = waypoints [next];
		if (target != t.position)
			t.LookAt (target);
		t.position = Vector3.MoveTowards (t.position, target, speed * Time.deltaTime);
		return t.position == target ? (next + 1) % waypoints.Length : next;
	}
}

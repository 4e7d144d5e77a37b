// Stand-in for the hoMove path mover: from Start, moves its object through the waypoints at speed, looping; StartMove, Stop, Pause, Resume.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public Vector3[] waypoints;
	public float speed = 5f;

	int next;
	bool started, paused;

	void Start ()
	{
		StartMove ();
	}

	public void StartMove ()
	{
		next = 0;
		started = true;
		paused = false;
	}

	public void Stop ()
	{
		started = false;
	}

	public void Pause ()
	{
		paused = true;
	}

	public void Resume ()
	{
		paused = false;
	}

	void Update ()
	{
		if (started && !paused)
			next = iMove.MoveAlong (transform, waypoints, next, speed);
	}
}

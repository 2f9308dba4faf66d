// Stand-in for the hoMove waypoint mover asset: a small replacement with the calls the scripts
// make (Pause, Resume).
using UnityEngine;

/// <summary>
/// Walks its object along its waypoints at speed units a second, from the last back to the first.
/// </summary>
public class hoMove : MonoBehaviour
{
	public Transform[] waypoints;
	public float speed = 2f;
	int next;
	bool paused;

	public void Pause()
	{
		paused = true;
	}

	public void Resume()
	{
		paused = false;
	}

	void Update()
	{
		if (paused || waypoints.Length == 0)
			return;
		transform.position = Vector3.MoveTowards(transform.position, waypoints[next].position, speed * Time.deltaTime);
		if (Vector3.Distance(transform.position, waypoints[next].position) < 0.01f)
			next = (next + 1) % waypoints.Length;
	}
}

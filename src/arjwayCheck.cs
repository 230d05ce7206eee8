/*
 * Moves this object along the waypoints at speed units per second, advancing to the next waypoint
 * once within waypointRadius and, past the last, wrapping to the first or disabling itself when
 * loop is off. Each step it also faces targettolook if set.
 */
using UnityEngine;
using System.Collections;

public class arjwayCheck : MonoBehaviour
{
	public Transform[] waypoints;
	public float waypointRadius = 1.0f;
	public float speed = 2.0f;
	public bool loop;
	private Vector3 currentHeading;
	private Vector3 targetHeading;
	private int targetwaypoint;
	private Transform _transform;
	private bool isstart;
	public GameObject targettolook;
	private int count;
	private GameObject lookat;
	public int waittime;
	void Start()
	{
		_transform = transform;
		targetwaypoint = 0;
		isstart = true;
		count = 0;
	}

	void FixedUpdate () {
		if (isstart) {
			// Distance is checked before moving, so the index advances on the step after arrival.
			if (Vector3.Distance (_transform.position, waypoints [targetwaypoint].position) <= waypointRadius) {
				targetwaypoint++;
				if (targetwaypoint >= waypoints.Length) {
					targetwaypoint = 0;
					if (loop == false) {
						// Disabling stops FixedUpdate, which also ends the LookAt below.
						this.enabled = false;
						return;
					}
				}
			}
			// MoveTowards never overshoots: at speed 2 and a 0.02 s step it moves at most 0.04
			// units.
			_transform.position = Vector3.MoveTowards (_transform.position, waypoints [targetwaypoint].position, Time.deltaTime * speed);

		}
		if (targettolook) {
			transform.LookAt (targettolook.gameObject.transform);
		}
	}

	IEnumerator wait(){
		yield return new WaitForSeconds(waittime);
		isstart = true;
	}

	public void OnDrawGizmos()
	{
		if (waypoints == null)
		{
			return;
		}

		for (int i = 0; i < waypoints.Length; i++)
		{
			Gizmos.color = new Color(0.9f, 0.0f, 0.0f, 0.3f);
			Gizmos.DrawSphere(waypoints[i].position, waypointRadius);

			Gizmos.color = Color.red;
			Vector3 heading = waypoints[i].position;

			// Lines join consecutive waypoints only, with no segment from last back to first even
			// when looping.
			if (i > 0)
			{
				Vector3 prevheading = waypoints[i-1].position;
				Gizmos.DrawLine(prevheading, heading);
			}
		}

	}
}

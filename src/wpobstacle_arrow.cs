/*
 * Waypoint follower like wpobstacle, but it never rotates the object. FaceTarget only calls an
 * empty LookAtTarget, and a non-looping path just disables the component. Movement pauses while
 * camfollow.InHelp is set, and mee holds the latest started instance.
 */
using UnityEngine;
using System.Collections;

public class wpobstacle_arrow : MonoBehaviour
{
    public Transform[] waypoints;
    public float waypointRadius = 1f; 
    public float speed = 2; 
	
    public bool loop; 
	
	Vector3 currentHeading; 
    Vector3 targetHeading; 
	
	
	public int targetwaypoint; 
	
	Transform _transform;
	public bool isstart;
	public GameObject targettolook;
	public static wpobstacle_arrow mee;
	public int count;

	GameObject lookat;
	
	public int waittime;
	
    void Start()
    {
		mee=this;
        _transform = transform;
        targetwaypoint = 0;
		
		isstart=true;
		
		
		count=0;
			
		
    }

    void FollowWaypoints()
    {
		
		if(isstart)
		{
			
        // Arrival within waypointRadius moves the target to the next waypoint; waypoints must not
        // be empty.
        if (Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
        {
            targetwaypoint++;

            if (targetwaypoint >= waypoints.Length)
            {
					
                // Wraps to the first waypoint, so re-enabling restarts the path from the
                // beginning.
                targetwaypoint = 0;
                if (!loop)
                {
					
                    // Disabling stops later FixedUpdate calls until something enables the
                    // component again.
                    enabled = false;
					
                }
            }
        }
		
        _transform.position = Vector3.MoveTowards(_transform.position, waypoints[targetwaypoint].position, Time.deltaTime * speed);
    }
		
	}
	void FaceTaggedOrThief()
	{
		LookAtTagged();
	}
	
	void LookAtTagged()
	{
		
	}
	
	void TargetThief()
	{
		targettolook=AllPaths.mee.Thiefs_go[AllPaths.ThiefNumber];
	}
	void LookAtTarget() 
	{
		
	}
	
	void FaceTarget()
	{


		LookAtTarget();
	}
	
	
    /// <summary>
    /// Both movement and facing are skipped while camfollow.InHelp is true.
    /// </summary>
    void FixedUpdate()
    {
		
  		if(!camfollow.InHelp)
		{
			FollowWaypoints();
			FaceTarget();
		}
    }
	
	
 
    /// <summary>
    /// Editor gizmos: translucent spheres for each waypoint radius and lines linking consecutive
    /// waypoints.
    /// </summary>
    public void OnDrawGizmos()
    {
        if (waypoints == null)
            return;

        for (int i = 0; i < waypoints.Length; i++)
        {
            Gizmos.color = new Color(0.9f, 0, 0, 0.3f);
            Gizmos.DrawSphere(waypoints[i].position, waypointRadius);
 
            Gizmos.color = Color.red;
            Vector3 currentWaypoint = waypoints[i].position;
            if (i > 0)
            {
                Vector3 prevWaypoint = waypoints[i - 1].position;
                Gizmos.DrawLine(prevWaypoint, currentWaypoint);
            }
        }
    }
	
	
	
	/// <summary>
	/// Sets isstart after waittime seconds.
	/// </summary>
	IEnumerator wait()
	{
		yield return new WaitForSeconds(waittime);
		isstart=true;
	}
}

/*
 * Moves the object along waypoints in FixedUpdate at speed units per second and keeps it facing a
 * target, pausing both while camfollow.InHelp is set. The target is targettolook if assigned;
 * otherwise it is the first object tagged tagNamee, or failing that the current AllPaths thief,
 * which then becomes targettolook. At the end of the path it loops, or else disables itself, and
 * an object named HELICOPTER is also deactivated. mee holds the most recently started instance.
 */
using UnityEngine;
using System.Collections;

public class wpobstacle : MonoBehaviour
{
    public Transform[] waypoints;
    public float waypointRadius = 1f; 
    public float speed = 2; 
	
    public bool loop; 
	
	Vector3 currentHeading; 
    Vector3 targetHeading; 
	
	
	/// <summary>
	/// Index of the waypoint being approached; it must stay below waypoints.Length.
	/// </summary>
	public int targetwaypoint; 
	
	
    Transform _transform;
	/// <summary>
	/// Movement runs only while this is true; Start and wait set it.
	/// </summary>
	public bool isstart;
	public GameObject targettolook;
	public static wpobstacle mee;
	public int count;
	
	public string tagNamee=string.Empty;
	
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
		
		// Within waypointRadius the next waypoint becomes the target. MoveTowards never
		// overshoots: at speed 2 and a 0.02 s step it moves 0.04 units.
		if(isstart)
		{
			//check if we are close enough to the current waypoint to move on
        if (Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
        {
            //move on to the next waypoint
            targetwaypoint++;

            //if we have finished the path, loop back to the start, or stop
            if (targetwaypoint >= waypoints.Length)
            {
					
                // Reset before the loop check, so a non-looping mover that is re-enabled starts
                // again from the first waypoint.
                targetwaypoint = 0;
                if (!loop)
                {
					
                    enabled = false;
					if(this.name=="HELICOPTER")
					{
						this.gameObject.SetActive(false);	
					}
					// Skips the move for this step once the path is done.
					return;
                }
            }
        }
		
        //move towards the current waypoint
        _transform.position = Vector3.MoveTowards(_transform.position, waypoints[targetwaypoint].position, Time.deltaTime * speed);
    }
		
	}
	void FaceTarget()
	{

		if(targettolook==null)
		{
			FaceTaggedOrThief();
		}
		else
		{
			LookAtTarget();
		}
		
	}
	void FaceTaggedOrThief()
	{
		// An empty tagNamee skips the tag search. The search runs every physics step until
		// targettolook is set.
		if(tagNamee!=string.Empty && GameObject.FindGameObjectWithTag(tagNamee)!=null)
		  {
			LookAtTagged();
		  }
		  else
		  {
			 TargetThief();
		  }
	}
	void LookAtTarget() 
	{
		transform.LookAt(targettolook.gameObject.transform);
	}
	void LookAtTagged()
	{
		transform.LookAt(GameObject.FindGameObjectWithTag(tagNamee).transform);
	}
	
	/// <summary>
	/// The thief found here becomes targettolook, so from the next step LookAtTarget is used.
	/// </summary>
	void TargetThief()
	{
		targettolook=AllPaths.mee.Thiefs_go[AllPaths.ThiefNumber];
	}
	
	
    void FixedUpdate()
    {
		
  		if(!camfollow.InHelp)
		{
			FollowWaypoints();
			FaceTarget();
		}
    }
	
	
 
    /// <summary>
    /// Draws a translucent red sphere of waypointRadius at each waypoint and red lines between
    /// consecutive ones. The last waypoint is not joined back to the first.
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

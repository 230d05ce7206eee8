/*
 * Camera that looks at a static target. For the first 3.5 s it sits at offset's x and y as an
 * absolute position. After that, followcar switches to offset1 and lookAt1 and it tracks the
 * target's x and y. Its own z never changes, and rotation eases toward the target with damping 6.
 * TargetObject must be assigned because Start reads it.
 */
using UnityEngine;
using System.Collections;


public class racecamera : MonoBehaviour {

	public GUITexture camImage;
	int count;
	
	
	public Vector3 offset=new Vector3(0,3,0);
	public Vector3 lookAt=new Vector3(1,1,1);
	public GameObject TargetObject;
	public Vector3 offset2=new Vector3(0,3,0);
	public Vector3 lookAt2=new Vector3(0,0,0);
	
	
	public Vector3 offset1=new Vector3(0,3,0);
	public Vector3 lookAt1=new Vector3(0,0,0);
	
	public static Transform target;	
	string carToLoad;
	Vector3 position;
	Vector3 prevPos;
	Vector3 camoffset;
	Vector3 camlookAt;
	float carDistance;
	
	private float damping =6;
	private bool smooth=true;
	private float lastValue=100; 
	bool followcarr;
	
	Vector3 farOffset = new Vector3(0, 5, 180);
	
	void Start () {
		followcarr=false;
		
		target = TargetObject.transform;
		StartCoroutine("followcar");
		camoffset = offset;
		camlookAt=lookAt;
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(Input.GetMouseButtonDown(0))
		{
			MouseClicked (Input.mousePosition);
			print("clicked");
		}
		
		if(followcarr)
		{
				camoffset = offset1;
				camlookAt=lookAt1;
			
				// Follow position is the target's x and y with the camera's own z, plus the
				// offset. A target at (10,2,50) with offset1 (0,3,0) and camera z -20 gives
				// (10,5,-20).
				transform.position = (new Vector3(target.position.x,target.position.y,transform.position.z)) + camoffset;
			
				
				// Aims at a point shifted from the target by camlookAt rather than at its pivot.
				Quaternion rotation = Quaternion.LookRotation (target.position +camlookAt - transform.position);
				// The Slerp factor is deltaTime×6, so at 60 fps each frame covers about a tenth of
				// the remaining angle.
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
		}
		else
		{
				// Before following starts, camoffset's x and y are used as absolute coordinates,
				// not relative to the target.
				transform.position = (new Vector3(camoffset.x,camoffset.y,transform.position.z));
			
				
				Quaternion rotation = Quaternion.LookRotation (target.position +camlookAt - transform.position);
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
			
		}
	}
	
	IEnumerator followcar()
	{
		yield return new WaitForSeconds(3.5f);
		followcarr=true;
		camoffset = offset1;
		camlookAt=lookAt1;
	}
	
	void enableSelectedCam()
	{
		offset=new Vector3(0,1.83f,-10);
		lookAt =new Vector3(0,0,0);
		
	
	}
	
	
	/// <summary>
	/// Counts clicks that land inside camImage.
	/// </summary>
	void MouseClicked(Vector3 pos)
	{
		
		if (camImage.GetScreenRect().Contains(pos))
		{
			
			if(count==0)
			{
				
			}
			count++;
		}
		
	}
}

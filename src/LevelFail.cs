using UnityEngine;

/// <summary>
/// Fail screen script: a left click whose ray hits an object named "play" loads the NewMenu scene.
/// </summary>
public class LevelFail : MonoBehaviour {
	static public bool LevelFailed = false;	
	RaycastHit hit = new RaycastHit();
	Ray ray = new Ray();
	// Use this for initialization
	void Start () {
	// Set on every scene start and never cleared here.
	LevelFailed = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown (0))
	{
	ray = Camera.main.ScreenPointToRay (Input.mousePosition);
	if(Physics.Raycast(ray,out hit))
	{
	print (hit.transform.name);
	
			if(hit.transform.name=="play")
		{
		Application.LoadLevel("NewMenu");
		}
	
	
	}}	
	}
}

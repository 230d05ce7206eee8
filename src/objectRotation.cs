using UnityEngine;

public class objectRotation : MonoBehaviour {
	
	public  float X_axsis;
	public  float Y_axsis;
	public  float Z_axsis;
	
		public static objectRotation mee;
	// Use this for initialization
	void Start () {
	}	
	// Update is called once per frame
	void Update () {
		
		// When carPaint.rotValueX is nonzero it replaces the Z step, and Rotate then adds these
		// angles again every frame.
		if(HighwayMenu.runnRotation)
		{
			if(carPaint.rotValueX!=0)
			{
				Z_axsis= carPaint.rotValueX;
			}
			transform.Rotate(X_axsis,Y_axsis,Z_axsis);
			}
	}
}

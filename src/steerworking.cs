/*
 * On-screen steering wheel for touch. A touch that begins inside wheelPosition grabs the wheel,
 * and dragging around wheelCenter changes the static wheelAngle, clamped to ±60. After release the
 * angle winds back to 0 at 220° per second. OnGUI draws the rotated wheel only when controlNum is
 * 1 and writes the angle to AllPaths.mee.oboxx, so an AllPaths instance must have started.
 */
using UnityEngine;

public class steerworking : MonoBehaviour {

	public Texture2D wheelTexture;
	public float wheelSize = 128;
	public static float wheelAngle;
	float maximumAngle = 60;
	
	public Vector2 deltaPivot = Vector2.zero;
	float wheelFreeSpeed = 220;
	public bool wheelBeingHeld;
	
	int touchId = -1;
	Rect wheelPosition;
	
	Vector2 wheelCenter;
	float wheelTempAngle;	
	

	public static steerworking mee;
	
	public static int wheelSide=1;
	
	
	float wheelXDivisor;
	Vector2 touchPosition;
	void Start()
	{
		mee=this;
		wheelBeingHeld=false;
		
		// wheelSide is -1 when handNum is not 0, which moves the wheel rectangle's x to the negative
		// side. On a 1000 px screen with handNum 0, x is 1000 / 1.5, about 667.
		if(OptionGui_page.handNum==0)
		{
			wheelXDivisor=1.5f;
			
			wheelSide=1;
		}
		else
		{
			wheelXDivisor=5f;
			wheelSide=-1;
		}
		
		wheelPosition = new Rect(wheelSide*Screen.width / wheelXDivisor, Screen.height/1.5f,Screen.width / 2f, Screen.width / 2f);
        // wheelPosition is in GUI space with y down, and wheelCenter is in touch space with y up.
        // That is why the touch y is flipped before the Contains test below.
        wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width * 0.5f , Screen.height - wheelPosition.y - wheelPosition.height * 0.5f);
		
		
        wheelAngle = 0;
		
	}
	 
	public  float GetAngle()
	{
		return wheelAngle;
	}
	
	void Update ()
	{
		Input.multiTouchEnabled = true;
		
		if (!wheelBeingHeld)
		{
			foreach (Touch touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Began)
				{
					if (wheelPosition.Contains(new Vector2 (touch.position.x, Screen.height - touch.position.y)))
					{
						
						wheelBeingHeld = true;
						// Vector2.Angle is unsigned, from 0 to 180° off straight up, so which side
						// the finger is on is decided later by comparing x.
						wheelTempAngle = Vector2.Angle(Vector2.up, touch.position - wheelCenter);
						touchId = touch.fingerId;
						
					}
				}
			}
			
			if (!Mathf.Approximately(0, wheelAngle))
			{
				
				
				// At 60 fps the step is about 3.67°, so a wheel at 60° is back to 0 in about 17
				// frames. A step larger than the remaining angle snaps it to 0.
				float deltaAngle = wheelFreeSpeed * Time.deltaTime;
				if (Mathf.Abs(deltaAngle) > Mathf.Abs(wheelAngle))
				{
		
					wheelAngle = 0;
					return;
				}
				else
				{
					if (wheelAngle > 0)
						wheelAngle -= deltaAngle;
					else
						wheelAngle += deltaAngle;
				}
			}
		}
		else
		{
			foreach (Touch touch in Input.touches)
			{
				if (touch.fingerId == touchId)
				{
					touchPosition = touch.position;
				
					
					
					// Release only ends the hold; the last touch position is still applied this
					// frame.
					if(touch.phase==TouchPhase.Ended || touch.phase==TouchPhase.Canceled )
					{
						wheelBeingHeld=false;
					}
					
				}
			}
			
			
  			float angle=Vector2.Angle(Vector2.up, touchPosition - wheelCenter);
			
			// Touches within 20 px of the center change nothing, but wheelTempAngle is still
			// updated below.
			if( Vector2.Distance(touchPosition,wheelCenter)>20 )
			{
				// On the right half, moving further from straight up lowers wheelAngle. From 30°
				// to 40° it lowers it by 10, and the left half does the reverse.
				if (touchPosition.x > wheelCenter.x)
				{wheelAngle -= angle - wheelTempAngle;}
				else
				{wheelAngle += angle - wheelTempAngle;}
			}
			
				
			if (wheelAngle > maximumAngle)
				wheelAngle = maximumAngle;
			else if (wheelAngle < -maximumAngle)
				wheelAngle = -maximumAngle;
				
			// Keeps this frame's angle so the next frame applies only the change.
			wheelTempAngle = angle;
			
            
			
		
		}
		
	}
	
	 void OnGUI()
	{
		if(OptionGui_page.controlNum==1)
		{
			Matrix4x4 matrixBackup = GUI.matrix;
			// Rotates GUI drawing by -wheelAngle around the wheel center plus deltaPivot. The
			// saved matrix is put back so later GUI drawing is not rotated.
			GUIUtility.RotateAroundPivot(-wheelAngle, wheelPosition.center + deltaPivot);
			GUI.DrawTexture(wheelPosition, wheelTexture);
			GUI.matrix = matrixBackup;
			
			AllPaths.mee.oboxx.text="a : "+wheelAngle/10;
		}
	}
}

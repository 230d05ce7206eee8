/*
 * Turns touches, mouse and arrow keys into control flags polled elsewhere: static
 * TouchBoosterEnable, deAccelG and accelG, plus the instance's left_move and right_move. Start
 * lays out the boost, brake and arrow buttons on the side chosen by handNum, and shows the arrow
 * controls only when controlNum is 2. Every Update clears the flags first, so each one is true
 * only in frames where its button is held.
 */
using UnityEngine;
using System;

public class multitouch : MonoBehaviour
{	
	public bool TiltMode=true;
	public static  bool deAccelG;
	public static  bool accelG=true;
	public static  bool gearG;
	public static bool TouchBoosterEnable;
	
	public GUITexture Gbrake;//for break button working on touch
	public GUITexture GDrivee;//for boosterr 
	GUITexture GDrivee2;//for boosterr GUITexture object
	public GUITexture Left_arrow;
	public GUITexture Right_arrow;
	GameObject gearsetup;
	
	public  bool DriveBackwards;
	public  bool Drive;
	
	int BTouchCount;
	public static GameObject controls;
	bool Released;
	
	public static multitouch mee=null;
	float AccXpos;
	float DecXpos;
	float LXpos;
	float RXpos;

	public bool left_move;
	public bool right_move;
	
	/// <summary>
	/// Tests one screen point against each button rect. Several touches in one frame can set
	/// several flags, and the arrows count only while the arrow controls are active.
	/// </summary>
	void MovementControl(Vector2 position)
	{
		if (GDrivee.GetScreenRect().Contains(position))
		{
			
			TouchBoosterEnable=true;
		}
		if (Gbrake.GetScreenRect().Contains(position))
		{
			deAccelG=true;
		}
		if(controls.activeInHierarchy)
		{
			if (Left_arrow.GetScreenRect().Contains(position))
			{
				
				
				left_move=true;			
			}
			if (Right_arrow.GetScreenRect().Contains(position))
			{
				
				right_move=true;
			}
		}
	}
	
	
	
	void Start()
	{
		gearG=false;
		mee=this;

		// handNum 1 puts boost and brake on the right and the arrows on the left. On a 1200 px
		// wide screen AccXpos is about 1043, DecXpos about 857, LXpos 40 and RXpos 240. Any other
		// value mirrors this.
		if(OptionGui_page.handNum==1)
		{
			AccXpos=Screen.width/1.15f;
			DecXpos=Screen.width/1.4f;
			LXpos=Screen.width/30;
			RXpos=Screen.width/5;
		}
		else
		{
			AccXpos=Screen.width/30;
			DecXpos=Screen.width/5;
			LXpos=Screen.width/1.4f;
			RXpos=Screen.width/1.15f;
		}
		GDrivee2 = GUIUtils.FindAndFit("boosterrr");
		
		
		
		GDrivee.pixelInset =new Rect(AccXpos,Screen.height/40,Screen.width/6,Screen.height/3f);
		Gbrake.pixelInset =new Rect(DecXpos,-Screen.height/30,Screen.width/8,Screen.height/4);
		
		// GameObject.Find returns only active objects, so arrow_control must be active when the
		// scene starts, or controls stays null.
		controls= GameObject.Find("arrow_control");
		
		if(OptionGui_page.controlNum==2)
		{
			controls.SetActive(true);
			// Both arrow buttons are squares with a side of width/8.
			Left_arrow.pixelInset =new Rect(LXpos,Screen.height/40f,Screen.width/8,Screen.width/8);
			Right_arrow.pixelInset =new Rect(RXpos,Screen.height/30f,Screen.width/8,Screen.width/8);
		}
		else
		{
			controls.SetActive(false);
		}
	}
	
	void Update()
	{
		
		deAccelG=false;
		TouchBoosterEnable=false;
		left_move=false;
		right_move=false;
		
		Input.multiTouchEnabled = true;
		
		for ( int i=0;i<Input.touchCount;i++)
		{
			MovementControl(Input.touches[i].position);
		}
		
		if(Input.GetMouseButton(0))
		{
			MovementControl(Input.mousePosition);
		}
		
		
		// The up arrow key also counts as a boost press, the same as the on-screen booster.
		if (Input.GetKey(KeyCode.UpArrow))
		{
			
			accelG=true;
			TouchBoosterEnable=true;
		}
		if (Input.GetKey(KeyCode.DownArrow))
		{
			deAccelG=true;
		}
		// Braking holds off the accelerator; letting go drives on.
		accelG=!deAccelG;
		
		
		
	}
	void OnMouseDrag()
	{}
}

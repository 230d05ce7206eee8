/*
 * Drives the player's car each frame and keeps its run state. Update reads pause, keyboard input
 * or Android tilt, wheel and arrow input, plus the touch accelerate, brake and booster flags held
 * by multitouch. It then sets the rigidbody velocity and the static speed, and writes distance,
 * score and speed text. Trigger contacts add coins, close-overtake bonuses, a timed booster or
 * extra time. Collisions with traffic drain health stored in the bar's z scale and fail the run
 * once it is empty, while hits on the thief drain its bars until it is caught. Much of the state
 * is static and shared with camfollow, AllPaths and the enemy scripts, so Start resets several of
 * these values for each new run.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class carControlls : MonoBehaviour
{
	/// <summary>
	/// Floor that speed eases back to when neither accelerating nor braking; boosterdisable raises
	/// it to 35 after a booster.
	/// </summary>
	public float normalSpeed = 20;
	private float brakeSpeed;
	private float prevSpeed;
	private float currentSpeed;
		public GameObject wheelFLTrans;
		public GameObject wheelFRTrans;
		public GameObject wheelRLTrans;
		public GameObject WheelRRTrans;
		private float tiltAngleZ;
		private float tiltamount = 30;
		Quaternion rotationd;
		/// <summary>
		/// Holds "Null", "Right" or "Left"; it is set when an arrow key is released and cleared
		/// once the unwinding yaw at the end of Update passes 90.
		/// </summary>
		private string ReleasedButtonIs="Null";
		/// <summary>
		/// Start overwrites this with {12,30,15,30}. Index 0 caps EnemyCarSpeed while accelerating
		/// outside a booster, index 1 is its floor otherwise, and indices 2 and 3 are not read
		/// here.
		/// </summary>
		public int[] enemyCarSpeedArray;

		public static float EnemyCarSpeed;
		/// <summary>
		/// Cleared when the run fails; Update then stops counting distance, renames the car and
		/// holds speed at 0.
		/// </summary>
		public bool controls;

		private int NSpeed;
		/// <summary>
		/// Start stores this instance here so other scripts can reach it without a reference.
		/// </summary>
		public static carControlls mee;
		public static bool AccelwithUP;
		bool DccelWithDown;
		public static bool firstRun;
		Vector3 temp;
		Vector3  temForward;

		public GameObject Carbody;
		public GameObject CubeLeftt;
		public GameObject CubeRightt;
		public GameObject CubeNormall;

		public GameObject CarCam_obj;

		Rect temppos;

		public AudioClip crashsound;
		public AudioClip skidsound;
		public AudioClip coinsound;
		public AudioClip levelfailsound;
		GameObject coinsobj;
		GameObject skidobj;
		GameObject  crashsoundobj;

		public GameObject HealthBar_go;

		public GameObject EngineSmoke;
		public GameObject ScidMarks;
		public GameObject BikeChar;


		/// <summary>
		/// Start copies this into the static boostSpeed, and callcongrats restores both boostSpeed
		/// and acualBoostSpeed to it after a capture.
		/// </summary>
		public int  highwayspeed  = 0;
		/// <summary>
		/// Lets the 40-second speed step in Update fire only once; runOnceTime re-arms it 2 s
		/// later.
		/// </summary>
		bool runonce = true;
		public bool hittingBack = false;
		public static bool TheifDied = false;
		public static int totalOverTakes;
		public int CloseOverTakes;
		int BonusScore = 0;
		/// <summary>
		/// Coins add 10 and close overtakes add 100 or 250; Update shows it with a leading "$".
		/// </summary>
		public float levelScore;
		public float LevelDistance ;
		public static bool BoosterIs ;
		bool slowdownSpeedAfterBooster ;

		GUIText BounsScore_text;
		GameObject bonusPopup;
		GUITexture a250;
		GUITexture a500;
		GUITexture a1000;
		public float HeroSpeed ;
		public GameObject boostereffect;
		public static bool blinking;
		public GameObject thiefCamera;
		public static bool justhitted=false;	
		float distanceTravelled=0;
		/// <summary>
		/// Top speed outside boosters, kept so boosterdisable can put boostSpeed back after a
		/// booster set it to 80.
		/// </summary>
		float acualBoostSpeed;
		public static bool Ispause;
		/// <summary>
		/// Current top speed: acceleration clamps speed to it, and AddForce only pushes while
		/// forward velocity is below it.
		/// </summary>
		public static float boostSpeed= 50;
		/// <summary>
		/// Forward (x) velocity the input branches of Update write into the rigidbody each frame.
		/// </summary>
		public static float speed= 20;
		void Start()
		{
		justhitted = false;
		speed= 20;
		boostSpeed= highwayspeed;
		camfollow.gameInintro = true;
		audio.Play();
			blinking= false;

			coinsobj = GameObject.Find ("Coinssound");
			skidobj =  GameObject.Find ("Skidobj");
		crashsoundobj= GameObject.Find ("crashpbj");

			CarCam_obj.SetActive (false);

		boostereffect.SetActive(false);
			BoosterIs = false;
		AccelwithUP = false;
			firstRun = false;
			mee = this;
			controls = true;
			tiltamount = 40;
				acualBoostSpeed = boostSpeed;
			enemyCarSpeedArray = new int[]{ 12,30,15,30};
		EngineSmoke.SetActive(false);
				
		}

		/// <summary>
		/// iTween callback from BonusCoins. It moves the popup at once (time 0) to a y of three
		/// times its pixel inset y; on a 1080-pixel-high screen, Screen.height/200 gives 5 by
		/// integer division, so the target y is 15.
		/// </summary>
		void ShakeComplete(){
			iTween.MoveTo(bonusPopup.gameObject,iTween.Hash("y",bonusPopup.gameObject.guiTexture.pixelInset.y * 3f,"time",0,"delay",0));
		}

	public void caranims()
	{
		}

		/// <summary>
		/// Each tag is tested by its own if, so one contact can only match one of them because the
		/// tags differ.
		/// </summary>
		void OnTriggerEnter(Collider obj)
		{

		// Passing traffic does not score here; BonusCoins waits 0.3 s and then measures the
		// distance for a close-overtake bonus.
		if (obj.gameObject.tag == "enemycars") {		
			StartCoroutine (BonusCoins (obj));
		}
		if(obj.gameObject.tag=="Coinss")
		{
			levelScore += 10;
			coinsobj.GetComponent<AudioSource>().clip = coinsound;
			coinsobj.GetComponent<AudioSource>().PlayOneShot (coinsound);
			// BonusCoins skips the bonus for coins and reactivates the object 2 s later, so the
			// coin hidden on the next line comes back; the coroutine runs on this car, so hiding
			// the coin does not stop it.
			StartCoroutine (BonusCoins (obj));
			obj.gameObject.SetActive(false);
		}
		if(obj.gameObject.tag=="Boosterr")
		{
			// A booster pickup also refills health to the full 0.5.
			HealthBar_go.transform.localScale  = new Vector3 (HealthBar_go.transform.localScale.x, HealthBar_go.transform.localScale.y, 0.5f);
			// Every booster in the scene drops 30 units so none can be hit again mid-boost;
			// boosterdisable raises them all by 30 afterwards.
			foreach(GameObject booster in GameObject.FindGameObjectsWithTag("Boosterr")) 
			{
				booster.gameObject.transform.position = new Vector3(booster.gameObject.transform.position.x,booster.gameObject.transform.position.y - 30,booster.gameObject.transform.position.z);
			}
			// The booster that boosterdisable ends: faster, through traffic (layers 8/9), its GUI shown.
			BoosterIs = true;
			boostSpeed = 80;
			Physics.IgnoreLayerCollision (8, 9, true);
			boostereffect.SetActive (true);
			camfollow.mee.aireffect.SetActive (true);
			camfollow.BoosterGui.enabled = true;
			StartCoroutine("boosterdisable");
		}
		if(obj.gameObject.tag=="Timerr")
		{
				print ("hited timerr "+camfollow.displaySeconds2);
				// Adds 20 s to the countdown. If the displayed seconds are above 40, for example
				// 45, the minutes go up by one and the seconds show 59.
				camfollow.countDownSeconds = camfollow.countDownSeconds + 20;
				if(camfollow.displaySeconds2 > 40)
				{
						camfollow.displayMinutes2++;
						camfollow.displaySeconds2 = 59;
				}
				print ("hited timerr "+camfollow.displaySeconds2);
		}
	}

	/// <summary>
	/// Runs 0.2 s after a traffic hit. It lets the hit car pass through as a trigger and hands it
	/// back from Boosterpart to enemycarMovement, then flashes it: hidden, shown 0.1 s later, and
	/// hidden again 0.1 s after that, so it ends inactive.
	/// </summary>
	IEnumerator hittedstop(Collision collided){
		yield return new WaitForSeconds (0.2f);
		justhitted = false;
		collided.collider.isTrigger = true;
		collided.gameObject.SetActive (false);
		collided.gameObject.GetComponent<Boosterpart> ().enabled = false;
		collided.gameObject.GetComponent<enemycarMovement> ().enabled = true;
		yield return new WaitForSeconds (0.1f);
		collided.gameObject.SetActive (true);
		yield return new WaitForSeconds (0.1f);
		collided.gameObject.SetActive (false);
	}

		void OnCollisionEnter(Collision collided)
		{
        if (collided.gameObject.tag == "enemycars")
        {
                        // The smoke test uses health before this hit's subtraction, so the smoke
                        // appears when a car is hit at 0.1 left.
                        if (HealthBar_go.transform.localScale.z < 0.15f)
                        {
                                EngineSmoke.SetActive(true);
                        }
                        else
                        {
                                EngineSmoke.SetActive(false);
                        }
                        // Health is the z scale of the bar, starting at 0.5 and losing 0.1 per
                        // hit: 0.5, 0.4, 0.3, 0.2, 0.1, then about 0. Because floats do not
                        // subtract exactly, the value may land just above or below zero, so less
                        // than half a hit counts as empty and the next hit fails the run.
                        if (HealthBar_go.transform.localScale.z > 0.05f)
                        {
								AllPaths.mee.soundHolder1.GetComponent<AudioSource>().clip=AllPaths.mee.smallhitting;
								AllPaths.mee.soundHolder1.GetComponent<AudioSource>().PlayOneShot(AllPaths.mee.smallhitting);
							AllPaths.mee.soundHolder1.GetComponent<AudioSource>().volume = 0.5f; 
                                HealthBar_go.transform.localScale  = new Vector3 (HealthBar_go.transform.localScale.x, HealthBar_go.transform.localScale.y, HealthBar_go.transform.localScale.z - 0.1f);
								justhitted = true;
								StartCoroutine(hittedstop(collided));
								// Stops the hit car's own movement, turns it one Slerp step toward
								// (45,45,0) and flings it along +x at 120.
								collided.gameObject.GetComponent<enemycarMovement> ().enabled = false;
								collided.gameObject.transform.rotation = Quaternion.Slerp (collided.gameObject.transform.rotation, Quaternion.Euler(45, 45, 0), Time.deltaTime * 1);
								collided.gameObject.rigidbody.velocity = new Vector3(120, 0, 0);
                        }
                        else if (HealthBar_go.transform.localScale.z <= 0.05f)
                        {
								AllPaths.mee.soundHolder1.GetComponent<AudioSource>().clip=AllPaths.mee.bighitting;
								AllPaths.mee.soundHolder1.GetComponent<AudioSource>().PlayOneShot(AllPaths.mee.bighitting);
							AllPaths.mee.soundHolder1.GetComponent<AudioSource>().volume = 0.5f; 
                                // Hiding the bar and clearing controls end driving at once;
                                // ShowLevelFail then disables this script 0.5 s later.
                                HealthBar_go.gameObject.SetActive(false);
                                stopAllControls();
                                StartCoroutine("ShowLevelFail");
                        }
                        
        }
 
        if (collided.gameObject.tag == "Theif")
        {
				// The thief's name must be five characters followed by an integer, so "Theif3"
				// gives 3; Int32.Parse throws on anything else.
				string tempLast = collided.gameObject.name.Substring(5, collided.gameObject.name.Length - 5);
				int id = Int32.Parse( tempLast);
			
				hittingBack = true;
				// Two seconds later resetTheif clears hittingBack, refills the player's health to
				// 0.5 and hides the thief booster.
				StartCoroutine ("resetTheif");
				// Each bar tagged Health1 loses 0.004 per hit, so a bar at 0.5 needs about 125
				// hits. Reaching zero stops the thief's EnemyAi, sets TheifDied and starts
				// callcongrats.
				foreach(GameObject healthBar in GameObject.FindGameObjectsWithTag("Health1")) 
				{
						healthBar.transform.localScale =  new Vector3 (healthBar.transform.localScale.x, healthBar.transform.localScale.y, healthBar.transform.localScale.z - 0.004f);
						if (healthBar.transform.localScale.z <= 0) {
								collided.gameObject.GetComponent<EnemyAi>().enabled = false;
								TheifDied = true;
								AllPaths.mee.soundHolder1.GetComponent<AudioSource>().clip=AllPaths.mee.bighitting;
								AllPaths.mee.soundHolder1.GetComponent<AudioSource>().PlayOneShot (AllPaths.mee.bighitting);
								AllPaths.mee.soundHolder1.GetComponent<AudioSource>().volume = 0.5f; 
								StartCoroutine (callcongrats (collided.gameObject));
						} else {
								AllPaths.mee.soundHolder1.GetComponent<AudioSource>().clip=AllPaths.mee.smallhitting;
								AllPaths.mee.soundHolder1.GetComponent<AudioSource>().PlayOneShot (AllPaths.mee.smallhitting);
								AllPaths.mee.soundHolder1.GetComponent<AudioSource>().volume = 0.5f; 
						}
				}
        }
	}


/// <summary>
/// Plays the capture: it enables KillingThief, shows the capture object and mutes the camera and
/// engine audio under the level-up and crash sounds. After 4 s it clears showCompletonce, resets
/// the thief state and returns the top speed to highwayspeed. With TheifDied set, the last branch
/// of Update acts once showCompletonce is false, zeroing velocity and disabling this script.
/// </summary>
IEnumerator callcongrats(GameObject collided)
{
		yield return new WaitForSeconds (0.05f);
		collided.gameObject.GetComponent<KillingThief>().enabled = true;
		// AllPaths.ThiefNumber chooses which capture object to show; the same index is used to hide the
		// thief booster in resetTheif.
		AllPaths.mee.policentheif_go[AllPaths.ThiefNumber].SetActive (true);
		camfollow.mee.GetComponent<AudioSource> ().volume = 0;
		AllPaths.mee.soundHolder1.audio.clip = AllPaths.mee.levelup;
		AllPaths.mee.soundHolder1.audio.Play ();
		AllPaths.mee.soundHolder1.GetComponent<AudioSource>().volume = 0.8f; 
		audio.volume = 0;
		AllPaths.mee.soundHolder2.audio.clip = AllPaths.mee.bighitting;
		AllPaths.mee.soundHolder2.GetComponent<AudioSource>().PlayOneShot (AllPaths.mee.bighitting);
		AllPaths.mee.soundHolder2.GetComponent<AudioSource>().volume = 0.8f; 
		yield return new WaitForSeconds (4);
		Invoke ("calladdd", 1f);
		camfollow.showCompletonce = false;
		StartCoroutine ("resetTheif");
		boostSpeed = highwayspeed;
		acualBoostSpeed = highwayspeed;
}
	void calladdd(){
	}

	IEnumerator resetTheif(){
		yield return new WaitForSeconds (2);
		hittingBack = false;
		HealthBar_go.transform.localScale= new Vector3 (HealthBar_go.transform.localScale.x, HealthBar_go.transform.localScale.y, 0.5f);
		AllPaths.mee.theifbooster_go[AllPaths.ThiefNumber].SetActive (false);
	}

/// <summary>
/// Public entry for failing the run, ignored while a booster is active.
/// </summary>
public void crashpageshow()
{
	if(!BoosterIs)
	{
		stopAllControls();
		StartCoroutine("ShowLevelFail");
	}
}


/// <summary>
/// Together with completefadin, this fades the booster GUI out and in over 0.5 s each, with each
/// fade's onComplete starting the other.
/// </summary>
public void completefadout(){
	iTween.FadeTo (camfollow.BoosterGui.gameObject, iTween.Hash("alpha", 0, "time", 0.5f,"onComplete","completefadin"));
}

public void completefadin(){
	iTween.FadeTo (camfollow.BoosterGui.gameObject, iTween.Hash("alpha", 1, "time", 0.5f,"onComplete","completefadout"));
}

	/// <summary>
	/// Every 0.1 s it toggles the booster GUI while blinking is true, then turns it off once
	/// blinking is false. boosterdisable keeps blinking on for 2.5 s, which gives about 25 toggles.
	/// </summary>
	IEnumerator blinkOut(){
		yield return new WaitForSeconds (0.1f);
		if(blinking){
			camfollow.BoosterGui.enabled = !camfollow.BoosterGui.enabled;
			StartCoroutine("blinkOut");
		}else{
			camfollow.BoosterGui.enabled = false;
		}
	}
	/// <summary>
	/// Booster timeline: for 2 s the engine is louder and higher pitched; then the boosters return,
	/// the effects stop and the GUI fades and blinks. At 4.5 s collisions with layers 8 and 9 come
	/// back, BoosterIs clears and the top speed drops back.
	/// </summary>
	IEnumerator boosterdisable()
	{
				audio.volume = 0.8f;
				audio.pitch = 1.8f;
				yield return new WaitForSeconds (2);
				audio.volume = 0.1f;
				audio.pitch = 1;
		iTween.FadeUpdate (camfollow.BoosterGui.gameObject, iTween.Hash ("alpha", 0, "time", 5f));
		foreach( GameObject booster in GameObject.FindGameObjectsWithTag("Boosterr")) 
		{
			booster.gameObject.transform.position = new Vector3(booster.gameObject.transform.position.x,booster.gameObject.transform.position.y + 30,booster.gameObject.transform.position.z);

		}
		boostereffect.SetActive (false);
		camfollow.mee.aireffect.SetActive(false);
		// The blink coroutine first checks the flag after 0.1 s, so setting blinking just after
		// starting it is still in time.
		StartCoroutine("blinkOut");
		blinking = true;
		yield return new WaitForSeconds (2.5f);
		blinking = false;
		Physics.IgnoreLayerCollision (8, 9, false);
				BoosterIs = false; 
		enemycarMovement.InboostHited = false;
				// Update then lowers speed by 0.8 per frame until it is below boostSpeed; from 80
				// to 30 that takes 63 frames.
				slowdownSpeedAfterBooster = true;
				boostSpeed = acualBoostSpeed;
		normalSpeed = 35;
	}

	/// <summary>
	/// The 0.3 s wait lets the car move past before measuring. Within 14 units the bonus is 100 and
	/// within 9.5 it is 250, so a distance of 12 gives 100 and 9 gives 250. Nothing is scored
	/// during a booster or after the run fails.
	/// </summary>
	IEnumerator BonusCoins(Collider other){
		yield return new WaitForSeconds (0.3f);
				float DistanceIs = Vector3.Distance (transform.position, other.gameObject.transform.position);
				if (!BoosterIs && controls && DistanceIs <= 14 && other.gameObject.tag != "Coinss") {
						BonusScore = 100;

						if (DistanceIs <= 10)
					{
							BonusScore = 100;
					}
						if (DistanceIs <= 9.5)
					{
							BonusScore = 250;
					}
						CloseOverTakes ++;
						totalOverTakes++;
						levelScore += BonusScore;
						// The name of the popup object is built from the score, giving "a100" or
						// "a250". A matching object has to exist in the scene, or bonusPopup is null
						// and the next line throws.
						bonusPopup = GameObject.Find ("a"+BonusScore);
						print ("coming pointss"+BonusScore);
						// The popup is placed at mid-screen width, sized a tenth of the width by a
						// twentieth of the height; a 1920x1080 screen gives (960, 5, 192, 54).
						bonusPopup.gameObject.guiTexture.pixelInset = new Rect(Screen.width/ 2 ,Screen.height / 200 ,Screen.width /10,Screen.height/20);
						temppos = bonusPopup.gameObject.guiTexture.pixelInset;
						iTween.MoveTo (bonusPopup.gameObject,iTween.Hash("y",0.5,"time",0.5,"delay",0,"onComplete","ShakeComplete","onCompleteTarget",gameObject));
				}

		yield return new WaitForSeconds(2);
						// Reactivates the contacted object 2 s later, whether or not a bonus was
						// given.
						other.gameObject.SetActive (true);
	}


	/// <summary>
	/// Only clears controls; the crash handling itself happens in the last branch of the
	/// acceleration logic in Update.
	/// </summary>
	void stopAllControls(){
		controls = false;
	
	}
	IEnumerator ShowLevelFail()
	{
		yield return new WaitForSeconds(0.5f);
		this.gameObject.GetComponent<carControlls> ().enabled = false;
		
	}	

	/// <summary>
	/// Runs 0.5 s after an up-arrow press. It clears AccelwithUP and takes a single Slerp step of
	/// deltaTime*2 toward zero pitch, about 3% of the way at 60 fps, not a full return.
	/// </summary>
	IEnumerator ShowAccel()
	{
		yield return new WaitForSeconds(0.5f);
		AccelwithUP = false;
		temForward = gameObject.transform.rotation.eulerAngles;
		temForward.x = 0;
		gameObject.transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler(temForward), Time.deltaTime * 2);

	}
/// <summary>
/// Same as ShowAccel, for the braking nose-down pitch, 0.8 s after the down arrow.
/// </summary>
IEnumerator StopBrakeEffect()
{
yield return new WaitForSeconds(0.8f);
DccelWithDown = false;
temForward = gameObject.transform.rotation.eulerAngles;
temForward.x = 0;
gameObject.transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler(temForward), Time.deltaTime * 2);
}

		/// <summary>
		/// Each call eases yaw part of the way (deltaTime*5) toward 80; yaw 90 faces +x, the
		/// driving direction, so 80 and 100 lean left and right.
		/// </summary>
		void rotateVehicleLeft()
		{
				transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.Euler(transform.rotation.eulerAngles.x,80,transform.rotation.eulerAngles.z), Time.deltaTime * 5);
		}
		void rotateVehicleRight()
		{
				transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.Euler(transform.rotation.eulerAngles.x,100,transform.rotation.eulerAngles.z), Time.deltaTime * 5);
		}
		void rotateVehicleStraight()
		{
				transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.Euler(transform.rotation.eulerAngles.x,90,transform.rotation.eulerAngles.z), Time.deltaTime * 5);
		}
		/// <summary>
		/// Android steering. Tilt comes from the accelerometer, or from the wheel or arrows when
		/// controlNum is 1 or 2. Lateral velocity is -tilt*tiltamount, and tiltamount is 40 after
		/// Start, so a tilt of 0.2 gives -8, the same as the keyboard right arrow.
		/// </summary>
		void AccelorometerControls(){
			tiltAngleZ = Input.acceleration.x;
				// The steering wheel and the arrow buttons steer through the same tilt: a full wheel
				// turn or an arrow is a tilt of 0.2.
				if (OptionGui_page.controlNum == 1)
						tiltAngleZ = -steerworking.mee.GetAngle() / 300;
				else if (OptionGui_page.controlNum == 2)
						tiltAngleZ = multitouch.mee.right_move ? 0.2f : (multitouch.mee.left_move ? -0.2f : 0);
				// Tilt beyond 5.4 or -5.2 levels the camera roll; within ±0.4 the camera rolls by
				// tilt*100 degrees, so 0.2 gives 20. Values in between leave the camera as it is.
				if (tiltAngleZ > 5.4 || tiltAngleZ < -5.2)
				{
						camfollow.mee.CamRef.gameObject.transform.rotation = Quaternion.Slerp(camfollow.mee.CamRef.gameObject.transform.rotation, Quaternion.Euler(1.5f,89,0), Time.deltaTime *1);
				}
				else if (tiltAngleZ > -0.4 &&  tiltAngleZ < 0.4)
				{
						camfollow.mee.CamRef.gameObject.transform.rotation = Quaternion.Slerp(camfollow.mee.CamRef.gameObject.transform.rotation, Quaternion.Euler(1.5f,89,tiltAngleZ *(2.5f * tiltamount)), Time.deltaTime *1);
				}

				if(multitouch.TouchBoosterEnable)
				{
						boostereffect.SetActive(true);
						camfollow.mee.aireffect.SetActive(true);
						// The touch booster drives forward at 80 and shrinks the bar by 0.6 per
						// frame; Update refills it and forces the booster off at height 5.
						rigidbody.velocity = new Vector3(80, -2, -tiltAngleZ * tiltamount);
						camfollow.mee.Booster_Bar.pixelInset = new Rect(camfollow.mee.Booster_Bar.pixelInset.x,camfollow.mee.Booster_Bar.pixelInset.y,camfollow.mee.Booster_Bar.pixelInset.width,camfollow.mee.Booster_Bar.pixelInset.height - 0.6f);

				}
				else
				{
						boostereffect.SetActive(false);
						camfollow.mee.aireffect.SetActive(false);
						rigidbody.velocity = new Vector3(speed, -2, -tiltAngleZ *  tiltamount);

				}
		// Tilting right of 0.05 yaws toward 100 and left of -0.05 toward 80, but past z 4.8 or
		// -4.5 the car straightens to 90. Skid marks show beyond 0.1 to the right or -0.3 to the
		// left.
		if (tiltAngleZ >= 0.05) {
						if (tiltAngleZ > 0.1) {
								ScidMarks.SetActive (true);
						} else {
								ScidMarks.SetActive (false);
						}
						if (gameObject.transform.position.z > 4.8f || gameObject.transform.position.z < -4.5f) {
								transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (transform.rotation.x, 90, transform.rotation.z), Time.deltaTime * 5);
						} else {
								transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (transform.rotation.x, 100, transform.rotation.z), Time.deltaTime * 5);
						}
				} else if (tiltAngleZ <= -0.05) {
						if (tiltAngleZ < -0.3) {
								ScidMarks.SetActive (true);
						} else {
								ScidMarks.SetActive (false);
						}
						if (gameObject.transform.position.z > 4.8f || gameObject.transform.position.z < -4.5f) {
								transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (transform.rotation.x, 90, transform.rotation.z), Time.deltaTime * 5);
						} else {
								transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (transform.rotation.x, 80, transform.rotation.z), Time.deltaTime * 5);
						}
				} else {
						transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (transform.rotation.x, 90, transform.rotation.z), Time.deltaTime * 5);
				}
		}

	IEnumerator runOnceTime()
	{
			yield return new WaitForSeconds(2);
			runonce = true;
	}

	void Update()
	{
		// All driving runs only while not paused, not in help or task assignment, not in the intro
		// and before the thief is caught.
		if (!Ispause && !camfollow.InHelp && !camfollow.AssigingTask && !TheifDied &&  !camfollow.gameInintro)
		{
				// Falling below y -1.2 fails the run.
				if (transform.position.y <= -1.2f)
				{
						stopAllControls();
						StartCoroutine("ShowLevelFail");
				}
				
				if(!multitouch.TouchBoosterEnable)
				{
						// The bar refills 0.08 per frame while it is no higher than BoosterWidth;
						// from 5 to 50 takes about 563 frames.
						if (camfollow.mee.BoosterWidth >= camfollow.mee.Booster_Bar.pixelInset.height)
						{
						camfollow.mee.Booster_Bar.pixelInset = new Rect(camfollow.mee.Booster_Bar.pixelInset.x,camfollow.mee.Booster_Bar.pixelInset.y,camfollow.mee.Booster_Bar.pixelInset.width,camfollow.mee.Booster_Bar.pixelInset.height + 0.08f);

						}
				}
				if (camfollow.mee.Booster_Bar.pixelInset.height <= 5)
				{
						multitouch.TouchBoosterEnable = false;
				}
				
				/******************************Puase button ********************************/
			if (Input.GetMouseButtonDown(0)) 
			{  
				// Pausing sets timeScale to 0, and Ispause keeps this whole branch from running
				// until something clears it.
				if (camfollow.mee.PauseGui.GetScreenRect().Contains(Input.mousePosition) && !camfollow.InHelp)
				{
					print ("PauseGui");
					camfollow.mee.PlayAreaButtons.SetActive(false);
					Ispause = true;
							audio.volume = 0;
						camfollow.mee.PauseHolderr.SetActive(true);
					Time.timeScale = 0;
				}  
			}
				
				// All four wheels spin speed degrees per frame, around z when the front-left
				// object is named "tyre" and around x otherwise.
				if (wheelFLTrans.gameObject.name == "tyre")
				{
						wheelFLTrans.gameObject.transform.Rotate(0, 0, speed);
						wheelFRTrans.gameObject.transform.Rotate(0, 0, speed);
						wheelRLTrans.gameObject.transform.Rotate(0, 0, speed);
						WheelRRTrans.gameObject.transform.Rotate(0, 0, speed);
				}
				else
				{
						wheelFLTrans.gameObject.transform.Rotate(speed, 0, 0);
						wheelFRTrans.gameObject.transform.Rotate(speed, 0, 0);
						wheelRLTrans.gameObject.transform.Rotate(speed, 0, 0);
						WheelRRTrans.gameObject.transform.Rotate(speed, 0, 0);
				}
				gameObject.transform.rotation.Set(0,0,0,0);
			// When the clock shows 40 outside a booster, the top speed rises by 10 while
			// acualBoostSpeed is below 85, so 50 climbs to 90 at most. timeIntrevalOnAccArj drops
			// by 0.1 while it is above 0.3, and runonce stops a second step during the same
			// displayed second.
			if (camfollow.displaySeconds == 40 && runonce && !BoosterIs)
			{
					runonce = false;
					if(acualBoostSpeed < 85)
					{boostSpeed += 10;
					acualBoostSpeed += 10;}
				StartCoroutine (runOnceTime ());
				if(enemycars.mee.timeIntrevalOnAccArj > 0.3f)
				{
					enemycars.mee.timeIntrevalOnAccArj -= 0.1f;
				}
			}
				
			if(controls)
			{
				// Distance grows by velocity/10000 each frame, so 30 units/s at 60 fps adds 0.18
				// per second; it is shown rounded to one decimal.
				distanceTravelled += 	rigidbody.velocity.x /10000;
			}
			LevelDistance = (float)Math.Round(distanceTravelled,1);
			HeroSpeed =(float) Math.Round(rigidbody.velocity.x,0);
			AllPaths.mee.sppedtext.text = "Cyviza "+HeroSpeed;
			AllPaths.mee.oboxx2.fontSize=Screen.width/45;
			AllPaths.mee.oboxx2.text = "$" + levelScore;
			AllPaths.mee.oboxx.fontSize=Screen.width/45;
			AllPaths.mee.oboxx.text =LevelDistance+"kms";
				// On Android only tilt steering runs, so the keyboard branch, including the up and
				// down arrow flags, is skipped.
				if (Application.platform == RuntimePlatform.Android)
				{
						if (!camfollow.gameInintro)
						{
								AccelorometerControls();
						}
						
				}
				else
				{
						
				// Releasing an arrow records the side so the end of Update unwinds yaw and roll
				// step by step.
				if (Input.GetKeyUp(KeyCode.RightArrow))
				{
						ReleasedButtonIs ="Right";
						rotateVehicleStraight();
						ScidMarks.SetActive(false);
				}
				if (Input.GetKeyUp(KeyCode.LeftArrow))
				{
						ReleasedButtonIs ="Left";
						rotateVehicleStraight();
					ScidMarks.SetActive(false);
				}
				if(Input.GetKey(KeyCode.RightArrow))
				{
						// Right arrow moves sideways at -8 while z is at least -5.1; past that
						// edge the sideways motion stops. The left arrow mirrors this at +8 up to
						// z 5.
						if(gameObject.transform.position.z >= -5.1f)
						{
								
								rigidbody.velocity = new Vector3(speed, -2, -8);
								rotateVehicleRight();
								camfollow.mee.CamRef.gameObject.transform.rotation = Quaternion.Slerp(camfollow.mee.CamRef.gameObject.transform.rotation, Quaternion.Euler(1.5f,89,7), Time.deltaTime *1);
								ScidMarks.SetActive(true);
						}
						else
						{
							print (" car moveee");
								rigidbody.velocity = new Vector3(speed, -2, 0);
								ScidMarks.SetActive(false);
						}
				}
				else if(Input.GetKey(KeyCode.LeftArrow))
				{
						if(gameObject.transform.position.z <= 5)
						{
								rigidbody.velocity = new Vector3(speed, -2, 8);
								rotateVehicleLeft();
								camfollow.mee.CamRef.gameObject.transform.rotation = Quaternion.Slerp(camfollow.mee.CamRef.gameObject.transform.rotation, Quaternion.Euler(1.5f,89,350), Time.deltaTime *1);
								ScidMarks.SetActive(true);
						}
						else
						{
								
								rigidbody.velocity = new Vector3(speed, -2, 0);
								ScidMarks.SetActive(false);

						}
				}
				else if(multitouch.TouchBoosterEnable)
						{
								boostereffect.SetActive(true);
								audio.volume = 0.6f;
								audio.pitch = 2.5f;
								// The keyboard booster drives at 80 and drains the bar by 1.8 per
								// frame, three times the tilt path's 0.6.
								rigidbody.velocity = new Vector3(80, -2, 0);
								camfollow.mee.Booster_Bar.pixelInset = new Rect(camfollow.mee.Booster_Bar.pixelInset.x,camfollow.mee.Booster_Bar.pixelInset.y,camfollow.mee.Booster_Bar.pixelInset.width,camfollow.mee.Booster_Bar.pixelInset.height - 1.8f);
						}	
				else 
				{

						if(Ispause){
								audio.volume = 0;
						} else {
								audio.volume = 0.4f;
						}
						audio.pitch = 1;
						boostereffect.SetActive(false);
						rigidbody.velocity = new Vector3(speed, -2, 0);
						
				}
						if (Input.GetKeyDown (KeyCode.UpArrow)) {
								AccelwithUP = true;
						}else if (Input.GetKeyDown (KeyCode.DownArrow)) {
								DccelWithDown = true;
						}
				}
				// speed changes here, but the input branches above already set velocity this
				// frame, so the change takes effect next frame. After a booster, speed falls 0.8
				// per frame. Otherwise it rises by 1 during a booster or 0.09 outside, clamped to
				// boostSpeed; 20 to 50 takes about 334 frames, about 5.6 s at 60 fps.
				if(multitouch.accelG && controls && !AllPaths.CamTargettoTheif)
					{
							firstRun=false;
					if(slowdownSpeedAfterBooster)
					{

							speed-= 0.8f;
							if(speed < boostSpeed)
							{
									slowdownSpeedAfterBooster = false;
							}
					}
						else {
						if (BoosterIs) {
								speed++;
						} else {
								speed += 0.09f;
						}
						if (boostSpeed < speed) {

								speed = boostSpeed;
						}
					}
						EnemyCarSpeed  += 0.1f;

			// With index 0 at 12 and the floor below at 30, EnemyCarSpeed is at most 12 while
			// accelerating outside a booster and at least 30 otherwise.
			if (enemyCarSpeedArray [0] < EnemyCarSpeed && !BoosterIs) {
				EnemyCarSpeed = enemyCarSpeedArray [0];
			}
						if(multitouch.TouchBoosterEnable)
							{

							}
						else	if(rigidbody.velocity.x <= boostSpeed)
							{

								rigidbody.AddForce(boostSpeed,2,0);

							}
							if(AccelwithUP)
							{
								StartCoroutine("ShowAccel");
								temForward = gameObject.transform.rotation.eulerAngles;
								temForward.x = -3;
								transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler(temForward), Time.deltaTime * 2);
							}
					}
					else if(controls)
					{
							// Braking lowers speed by 0.5 per frame down to 5. If the car has
							// slowed to 5 it is nudged forward with normalSpeed force.
							if(multitouch.deAccelG)
							{
								
								speed -= 0.5f;
								if(5 > speed)
								{
									speed = 5;
								}
								if(rigidbody.velocity.x <= 5)
								{
																speed = 5;

									EnemyCarSpeed = enemyCarSpeedArray[1];
									rigidbody.AddForce(normalSpeed,2,0);
								}
								if(DccelWithDown)
								{
								StartCoroutine("StopBrakeEffect");
								temForward = gameObject.transform.rotation.eulerAngles;
								temForward.x = 3;
								transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler(temForward), Time.deltaTime * 2);
								}
							}else
							{
							
								// With no input, speed decays by 0.1 per frame but never below
								// normalSpeed, which is 20 at first and 35 after a booster.
								speed -= 0.1f;
								if(normalSpeed > speed)
								{
										speed = normalSpeed;
								}
								if(rigidbody.velocity.x <= normalSpeed)
								{
										speed = normalSpeed;

									EnemyCarSpeed = enemyCarSpeedArray[1];
									rigidbody.AddForce(normalSpeed,2,0);
								}
							}
							EnemyCarSpeed-- ;
							if(enemyCarSpeedArray[1] > EnemyCarSpeed)
							{
								EnemyCarSpeed = enemyCarSpeedArray[1];
							}
					}
				else {
				// Once controls are cleared, the car is renamed and speed is held at 0.
				gameObject.transform.name = "playerCrashed";
				speed = 0;
			}

			if(ReleasedButtonIs != "Null")
				{
					if(ReleasedButtonIs == "Right")
					{
						temp = gameObject.transform.rotation.eulerAngles;
						// eulerAngles keeps yaw in 0-360. From 100 after a right turn, yaw drops
						// by 0.8 per frame and goes below 90 after 13 frames, which ends the
						// unwind.
						if(temp.y >= 90)
						{
							temp.y -= 0.8f;
							temp.z -= 0.4f;
							gameObject.transform.rotation = 	Quaternion.Euler (temp);
						}else{

							ReleasedButtonIs = "Null";
						}
					}

					if(ReleasedButtonIs == "Left")
					{
						temp = gameObject.transform.rotation.eulerAngles;
						if(temp.y <= 90)
						{
							temp.y += 0.8f;
							temp.z += 0.4f;
						gameObject.transform.rotation = 	Quaternion.Euler (temp);
						}else{
								
							ReleasedButtonIs = "Null";
						}
					}
				}
		}else if (camfollow.AssigingTask)
		{
				rigidbody.velocity = Vector3.zero;
				GetComponent<carControlls>().enabled = false;
		} else if(TheifDied && !camfollow.showCompletonce)
		{
				thiefCamera.SetActive(false);
				rigidbody.velocity = Vector3.zero;
				GetComponent<carControlls>().enabled = false;
		}

	}
		/// <summary>
		/// Starts the skid clip only when it is not already playing, so calling it every frame does
		/// not restart it.
		/// </summary>
		void Soundskid()
		{
				if (!skidobj.GetComponent<AudioSource>().isPlaying)
				{
						skidobj.audio.clip = skidsound;
						skidobj.GetComponent<AudioSource>().PlayOneShot (skidsound);
				}
		}
}

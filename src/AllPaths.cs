/*
 * Runs the thief-chase cycle. A mission start places a randomly picked thief ahead of the hero
 * car. A short thief-camera sequence then plays before control goes back to the player. State
 * passes to other scripts through the static flags ShowTheif, CamTargettoTheif and ThiefNumber,
 * the camfollow and carControlls statics, and mee, which Start must set before other scripts read
 * it. Enabletheif picks ThiefNumber before runtheif and callbacknewtheif index the thief arrays.
 * CallTheNewTheif retires the current thief and spawns another about 5.5 s later, after 1.5 s plus
 * 4 s.
 */
using UnityEngine;
using System.Collections;

public class AllPaths : MonoBehaviour {
	public GameObject StartPathh;
	
	public GameObject[] AllPaths_go;//contains all the paths generated
	public GameObject[] PathTriggers_go;//contains all the path finding devices
	public GameObject[] P_go;
	/// <summary>
	/// Thief objects indexed by ThiefNumber. runtheif and wpobstacle take the current thief from
	/// here.
	/// </summary>
	public GameObject[] Thiefs_go;
	public GameObject[] policentheif_go;
	public GameObject[] theifbooster_go;
	
	public GUIText oboxx;
	public GUIText oboxx2;
	
	public GUIText sppedtext;
		
	public static bool ShowTheif;
	public static bool CamTargettoTheif;
	
	GUITexture calling_gui;
	
	public AudioClip tringSound;
	public AudioClip helicoptersound;
	public AudioClip taskSound;
 
	public AudioClip carenginestart;
	public AudioClip sierene;
	public AudioClip levelup;
	
	public AudioClip bighitting;
	public AudioClip smallhitting;
	public AudioClip dashhsound;
	public AudioClip scidsound;
	
	
	
	public GameObject soundHolder1;
	public GameObject soundHolder2;
	
	public GUITexture skip_gui;
	
	/// <summary>
	/// ThiefNumber indexes Thiefs_go, policentheif_go, theifbooster_go and HighwayMenu.RewardsToEarn, and
	/// Random.Range(0,5) keeps it between 0 and 4. Every one of these arrays needs at least 5
	/// entries.
	/// </summary>
	public static int ThiefNumber;
	
	/// <summary>
	/// Set in Start. Other scripts such as wpobstacle and steerworking read it, so it is null until
	/// this Start has run.
	/// </summary>
	public static AllPaths mee=null;
	
	void Start () {
		soundHolder2.GetComponent<AudioSource>().clip=helicoptersound;
		soundHolder2.GetComponent<AudioSource>().Play();
		soundHolder2.GetComponent<AudioSource>().volume=0.8f;
		
		calling_gui =GUIUtils.FindAndFit("calling_gui");
		skip_gui =GUIUtils.FindAndFit("skip_gui");
		
		ShowTheif=false;
		CamTargettoTheif=false;
		
		mee = this;
		
		
		// GUITexture positions are in viewport units, so y 5 with time 0 puts the calling panel
		// off screen at once.
		iTween.MoveTo(calling_gui.gameObject,iTween.Hash("y",5,"time",0));
		
	}
	
	public void CallfirstAgent()
	{
		missionTask();
	}
	
	/// <summary>
	/// Plays the ring and mutes the camera and car audio. It slides the calling panel in to y 0.59
	/// and sets AssigingTask and ShowTheif, so a tap on the panel in Update is accepted.
	/// </summary>
	IEnumerator callingAgent(float delay)
	{
		yield return new WaitForSeconds(delay);
	 	
		soundHolder1.GetComponent<AudioSource>().clip=tringSound;
		soundHolder1.GetComponent<AudioSource>().Play();
		soundHolder1.GetComponent<AudioSource>().volume=0.8f;
		
		
		camfollow.mee.GetComponent<AudioSource>().volume=0.3f;
		carControlls.mee.GetComponent<AudioSource>().volume=0f;
		mee.soundHolder2.GetComponent<AudioSource>().volume=0;
		
		// soundHolder2 was zeroed just above, so it ends at 0.5 only while the helicopter clip is
		// loaded.
		if(soundHolder2.GetComponent<AudioSource>().clip==helicoptersound)
		{
			soundHolder2.GetComponent<AudioSource>().volume=0.5f;
		}
		else
		{soundHolder2.GetComponent<AudioSource>().volume=0;}
		iTween.MoveTo(calling_gui.gameObject,iTween.Hash("y",0.59,"time",0.5));
		camfollow.AssigingTask=true;
		ShowTheif=true;
		camfollow.mee.stopthiscamera=true;
	}

	/// <summary>
	/// Starts the respawn coroutine, clears both thief flags and sets every object tagged Health1
	/// back to one fixed z scale.
	/// </summary>
	public void CallTheNewTheif()
	{
		
		StartCoroutine("callbacknewtheif");
		ShowTheif=false;
		CamTargettoTheif=false;
		
	
		
		foreach(GameObject healthBar in GameObject.FindGameObjectsWithTag("Health1"))
		{
			
			healthBar.transform.localScale=new Vector3(healthBar.transform.localScale.x,healthBar.transform.localScale.y,0.01977046f);
			
		}
	}
	
	void Update()
	{
		// ShowTheif is cleared as runtheif starts, so it starts once for each showing.
		if(ShowTheif && !camfollow.AssigingTask && !carControlls.TheifDied)
		{
			ShowTheif=false;
			StartCoroutine("runtheif");
		}
		
		
		if(Input.GetMouseButtonDown(0))
		{
			// The panel answers only while ShowTheif is true, and then runs the same steps as
			// missionTask.
			if(calling_gui.GetScreenRect().Contains(Input.mousePosition) && ShowTheif)
			{
				print("hello ");
				
				
				soundHolder2.GetComponent<AudioSource>().volume=0.5f;
				
				soundHolder1.GetComponent<AudioSource>().clip=taskSound;
				soundHolder1.GetComponent<AudioSource>().Play();
				soundHolder1.GetComponent<AudioSource>().volume=0.8f;
				
				
				
				camfollow.mee.GetComponent<AudioSource>().volume=0;
				
				
				StartCoroutine(Enabletheif(0));
				
				
				camfollow.gameInintro=false;
				GetComponent<camfollow>().enabled=true;
				GetComponent<wpobstacle>().enabled=false;
			}
			
			// skip_gui is disabled before missionTask runs, so the enabled check stops a second
			// click from starting the mission again.
			if(skip_gui.GetScreenRect().Contains(Input.mousePosition) && skip_gui.enabled)
			{
				print("skip");
				
				skip_gui.enabled=false;
				missionTask();
			}
		}
	}
	
	/// <summary>
	/// Starts a mission: task sound, camera audio muted, thief spawned with no delay, then the
	/// intro ends by enabling camfollow and disabling wpobstacle on this object.
	/// </summary>
	void missionTask()
	{
		
		soundHolder2.GetComponent<AudioSource>().volume=0.5f;
				
				soundHolder1.GetComponent<AudioSource>().clip=taskSound;
				soundHolder1.GetComponent<AudioSource>().Play();
				soundHolder1.GetComponent<AudioSource>().volume=0.8f;
				
				
				
				camfollow.mee.GetComponent<AudioSource>().volume=0;
				
				
				StartCoroutine(Enabletheif(0)	);
				
				
				camfollow.gameInintro=false;
				GetComponent<camfollow>().enabled=true;
				GetComponent<wpobstacle>().enabled=false;
	}
	 
	/// <summary>
	/// After 1.5 s it clears TheifDied, which lets Update start runtheif again later. It resets the
	/// old thief's rotation, deactivates it, makes its collider a trigger and stops it, then spawns
	/// the next thief after 4 s more.
	/// </summary>
	IEnumerator callbacknewtheif()
	{
		yield return new WaitForSeconds(1.5f);
		carControlls.TheifDied=false;
		
		
			mee.Thiefs_go[ThiefNumber].gameObject.transform.rotation=Quaternion.Euler(Vector3.zero);
		mee.Thiefs_go[ThiefNumber].SetActive(false);
		
		mee.Thiefs_go[ThiefNumber].GetComponent<BoxCollider>().isTrigger = true;
		mee.Thiefs_go[ThiefNumber].rigidbody.velocity=Vector3.zero;
		
		
		Debug.Log("callbacknewtheif");
		StartCoroutine(Enabletheif(4));
	}
	
	
	
	
	/// <summary>
	/// ThiefNumber is chosen before any array is indexed, and the reward is copied for that pick.
	/// AssigingTask is set and ShowTheif cleared, so Update won't start runtheif until those flags
	/// change.
	/// </summary>
	IEnumerator Enabletheif(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		iTween.MoveTo(calling_gui.gameObject,iTween.Hash("y",5,"time",0));
		camfollow.AssigingTask=true;
		camfollow.missionCompleteShowed=false;
		GameObject thiefpos=GameObject.Find("ThiefPosition0");
		
			ThiefNumber=Random.Range(0,5);
		
		HighwayMenu.RewardAmount=HighwayMenu.RewardsToEarn[ThiefNumber];
		
		ShowTheif=false;
		mee.Thiefs_go[ThiefNumber].SetActive(true);
		
		
		mee.policentheif_go[ThiefNumber].SetActive(false);
		
		// The thief is placed 110 units ahead of the hero car on x, at the y and z of
		// ThiefPosition0. A car at x 40 puts the thief at x 150.
		mee.Thiefs_go[ThiefNumber].gameObject.transform.position=new Vector3(camfollow.mee.HeroCar.transform.position.x+110,thiefpos.gameObject.transform.position.y,thiefpos.gameObject.transform.position.z);
		
		 
		 // The collider is made solid again after the trigger state set in callbacknewtheif.
		 // KillingThief stays off here.
		 mee.Thiefs_go[ThiefNumber].GetComponent<BoxCollider>().isTrigger = false;
		 mee.Thiefs_go[ThiefNumber].rigidbody.velocity=Vector3.zero;
		 
		 mee.Thiefs_go[ThiefNumber].GetComponent<KillingThief>().enabled=false;
			mee.theifbooster_go[ThiefNumber].SetActive(false);
		
	}
	
	
	/// <summary>
	/// Timed reveal of about 4 s. After 0.5 s the thief camera locks onto the current thief. After
	/// 1 s more EnemyAi is paused. After 2.5 s more the player gets control back, traffic
	/// generation starts and EnemyAi resumes.
	/// </summary>
	IEnumerator runtheif()
	{	
			yield return new WaitForSeconds(0.5f);
		
			CamTargettoTheif=true;
			carControlls.mee.thiefCamera.SetActive(true);
			carControlls.mee.thiefCamera.GetComponent<wpobstacle>().enabled=true;
			// Setting targettolook makes wpobstacle look straight at this thief instead of
			// searching by tag.
			carControlls.mee.thiefCamera.GetComponent<wpobstacle>().targettolook=mee.Thiefs_go[ThiefNumber];
			camfollow.mee.stopthiscamera=true;
			
			yield return new WaitForSeconds(1);
			
			mee.Thiefs_go[ThiefNumber].GetComponent<EnemyAi>().enabled=false;
			
			ShowTheif=false;
	 	
			yield return new WaitForSeconds(2.5f);
		
		 	carControlls.boostSpeed=50;
			
			// Play buttons are shown only if they are hidden and the game is not paused.
			if(!camfollow.mee.PlayAreaButtons.activeInHierarchy  && !carControlls.Ispause)
			{
				camfollow.mee.PlayAreaButtons.SetActive(true);
			}
	 	 
		 	 camfollow.mee.HeroCar.GetComponent<carControlls>().enabled=true;
	 	
		 	camfollow.mee.stopthiscamera=false;
		
		enemycars.makeCarsGenerate=true;	
		 
		 CamTargettoTheif=false;
		 
		 mee.Thiefs_go[ThiefNumber].GetComponent<EnemyAi>().enabled=true;
		 
		 mee.Thiefs_go[ThiefNumber].GetComponent<KillingThief>().enabled=false;

	}


	
}

/*
 * Runs the main menu: each frame the camera eases toward whichever transform CamRef currently
 * holds, and taps swap that target and turn GUI panel holders on and off. Start reloads the coin
 * total and purchase flags from PlayerPrefs into the carPaint arrays. It then picks an entry path
 * from static flags left by other scenes (TryagainGui_page.fromfail and showupgradefromtry,
 * Store.fromStore, camfollow.fromIngame). Each panel is revealed by a coroutine after a delay, so
 * it appears once the camera has moved. Continue on the upgrade panel leads to the loading scene.
 */
using UnityEngine;
using System.Collections;


public class MenuPage : MonoBehaviour {
	/// <summary>
	/// Current camera target that Update eases toward; it is reassigned to CamRef2 (options view)
	/// or CamRef3 (upgrade view) as screens change, and CamRef1 keeps the target it started with.
	/// </summary>
	public Transform CamRef;
	private Transform CamRef1;
	public Transform CamRef2;
	public Transform CamRef3;
	public Transform CamRef4;
	public Transform CamRef5;
	/// <summary>
	/// Both are scaled by Time.deltaTime in Update, e.g. 0.6 at 60 fps gives 0.6/60 = 0.01, so each
	/// frame covers 1% of the remaining distance.
	/// </summary>
	public float SpeedPos = 0.6f;
	public float SpeedRot = 0.45f;
	GameObject Hording_go;
	RaycastHit hit = new RaycastHit();
	Ray ray = new Ray();
	public GameObject ParticleEffectt;
	/// <summary>
	/// Becomes true only when ShowTitle finishes, and gates the tap-to-continue screen-rect check
	/// in Update.
	/// </summary>
	private bool ShowTitle_mc;
	public GUITexture OptionsTitle;
	public GUITexture OptionsFooter;
	public GUITexture OptionsBoxx;
	public GameObject GamemodeHolder;
	public GameObject OptionsHolder;
	public GameObject UpgradeHolder;
	public GameObject StoreHolder;	
	public GUITexture TapToCont;
	/// <summary>
	/// Loaded from an integer PlayerPrefs key but held as a float.
	/// </summary>
	static public float TotalCoins;
	
	/// <summary>
	/// Both counters are static, so they keep counting across scene reloads; each Start adds one.
	/// </summary>
	static public int showedmenu;
	static public int showedtimes = 0;
	
	/// <summary>
	/// Points to the most recently started instance.
	/// </summary>
	static public MenuPage mee;
	
	void Start () {
		// Cleared so a popup flag left over from an earlier visit cannot block the upgrade buttons
		// in Update.
		UpgradeGui_page.popupshowing = false;
		TotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);
		showedtimes++;
		print("restored 4 car test..............");
		mee = this;
		CamRef1 = CamRef;
		ShowTitle_mc = false;
		ParticleEffectt.SetActive(false);
		// Sizes are fractions of the screen, e.g. at 1920x1080 the title sits at y = 1080/1.165 ≈
		// 927, is 2304 wide and 1080/7 = 154 high (integer division).
		OptionsTitle.pixelInset = new Rect(0f,Screen.height/(1.165f),Screen.width*1.2f,Screen.height/7);
		OptionsFooter.pixelInset = new Rect(0f,0f,Screen.width*1.2f,Screen.height/7);
		OptionsBoxx.pixelInset = new Rect(0f,Screen.height/200,Screen.width/2.3f,Screen.height/1.4f);
		TapToCont.pixelInset = new Rect(0,0,Screen.width/3,Screen.height/8);
		TapToCont.enabled = false;
		print(-Screen.height/1000);
		// Every panel starts hidden with its GUI script disabled; only the coroutines started
		// below turn them back on.
		GamemodeHolder.SetActive(false);
		OptionsHolder.SetActive(false);
		GetComponent<OptionGui_page>().enabled = false;
		UpgradeHolder.SetActive(false);
		GetComponent<UpgradeGui_page>().enabled = false;
		
		// Returning from a failed run without the upgrade request: head to the options view and
		// clear fromfail here. In the next branch fromfail stays set, which makes Back on the
		// upgrade panel reload NewMenu.
		if(TryagainGui_page.fromfail && !TryagainGui_page.showupgradefromtry )
		{
			Hording_go = GameObject.Find("hording");
			Material newMat = Resources.Load("Materials/bo_TITLE", typeof(Material)) as Material;
			Hording_go.renderer.materials[0].CopyPropertiesFromMaterial(newMat);
			CamRef = CamRef2;
			print("cc arj");
			StartCoroutine("ShowOptions");
			TryagainGui_page.fromfail = false;
		}
		else if(TryagainGui_page.fromfail && TryagainGui_page.showupgradefromtry )
		{
			// Higher speeds bring the camera to the upgrade view quickly.
			SpeedPos = 4f;
			SpeedRot = 0.8f;
			Hording_go = GameObject.Find("hording");
			Material newMat = Resources.Load("Materials/bo_TITLE", typeof(Material)) as Material;
			Hording_go.renderer.materials[0].CopyPropertiesFromMaterial(newMat);
			CamRef = CamRef3;
			
			OptionsHolder.SetActive(false);
			GetComponent<OptionGui_page>().enabled = false;
			StartCoroutine("ShowUpgrade");
		}
		else
		{
		StartCoroutine("ShowTitle");}
		// Checked after the if/else, so with fromStore set it overrides CamRef and starts
		// ShowUpgrade even when ShowTitle was also started; ShowTitle then skips its prompt
		// because fromStore is still true.
		if(Store.fromStore)
		{
			print("from store");
			SpeedPos = 4f;
			SpeedRot = 0.8f;
			CamRef = CamRef3;
			
			OptionsHolder.SetActive(false);
			GetComponent<OptionGui_page>().enabled = false;
			StartCoroutine("ShowUpgrade");
			TryagainGui_page.showupgradefromtry = false;
		}	
		// Each flag is stored as the string "true"; entries are only ever set to 1 here, never
		// back to 0.
		if(PlayerPrefs.GetString(gameEnum.car0)=="true")
		carPaint.IsVehiclesBuyed[0] = 1;
		if(PlayerPrefs.GetString(gameEnum.car1)=="true")
		carPaint.IsVehiclesBuyed[1] = 1;
		if(PlayerPrefs.GetString(gameEnum.car2)=="true")
		carPaint.IsVehiclesBuyed[2] = 1;
		if(PlayerPrefs.GetString(gameEnum.car3)=="true")
		carPaint.IsVehiclesBuyed[3] = 1;
		if(PlayerPrefs.GetString(gameEnum.car4)=="true")
		carPaint.IsVehiclesBuyed[4] = 1;
		if(PlayerPrefs.GetString(gameEnum.car5)=="true")
		carPaint.IsVehiclesBuyed[5] = 1;
		if(PlayerPrefs.GetString(gameEnum.car6)=="true")
		carPaint.IsVehiclesBuyed[6] = 1;
		if(PlayerPrefs.GetString(gameEnum.car7)=="true")
		carPaint.IsVehiclesBuyed[7] = 1;
		if(PlayerPrefs.GetString(gameEnum.car8)=="true")
		carPaint.IsVehiclesBuyed[8] = 1;
		if(PlayerPrefs.GetString(gameEnum.car9)=="true")
		carPaint.IsVehiclesBuyed[9] = 1;
		if(PlayerPrefs.GetString(gameEnum.car10)=="true")
		carPaint.IsVehiclesBuyed[10] = 1;
		if(PlayerPrefs.GetString(gameEnum.car11)=="true")
		carPaint.IsVehiclesBuyed[11] = 1;
		if(PlayerPrefs.GetString(gameEnum.car12)=="true")
		carPaint.IsVehiclesBuyed[12] = 1;
		if(PlayerPrefs.GetString(gameEnum.car13)=="true")
		carPaint.IsVehiclesBuyed[13] = 1;
		if(PlayerPrefs.GetString(gameEnum.car14)=="true")
		carPaint.IsVehiclesBuyed[14] = 1;
		
		
		
		
		// Paint purchases, indices 0 to 8.
		if(PlayerPrefs.GetString(gameEnum.Paint0)=="true")
		carPaint.IsColorBuyed[0] = 1;
		if(PlayerPrefs.GetString(gameEnum.Paint1)=="true")
		carPaint.IsColorBuyed[1] = 1;
		if(PlayerPrefs.GetString(gameEnum.Paint2)=="true")
		carPaint.IsColorBuyed[2] = 1;
		if(PlayerPrefs.GetString(gameEnum.Paint3)=="true")
		carPaint.IsColorBuyed[3] = 1;
		if(PlayerPrefs.GetString(gameEnum.Paint4)=="true")
		carPaint.IsColorBuyed[4] = 1;
		if(PlayerPrefs.GetString(gameEnum.Paint5)=="true")
		carPaint.IsColorBuyed[5] = 1;
		if(PlayerPrefs.GetString(gameEnum.Paint6)=="true")
		carPaint.IsColorBuyed[6] = 1;
		if(PlayerPrefs.GetString(gameEnum.Paint7)=="true")
		carPaint.IsColorBuyed[7] = 1;
		if(PlayerPrefs.GetString(gameEnum.Paint8)=="true")
		carPaint.IsColorBuyed[8] = 1;
		
		
		
		// Rim purchases, indices 0 to 8.
		if(PlayerPrefs.GetString(gameEnum.Rim0)=="true")
		carPaint.IsRimsBuyed[0] = 1;
		if(PlayerPrefs.GetString(gameEnum.Rim1)=="true")
		carPaint.IsRimsBuyed[1] = 1;
		if(PlayerPrefs.GetString(gameEnum.Rim2)=="true")
		carPaint.IsRimsBuyed[2] = 1;
		if(PlayerPrefs.GetString(gameEnum.Rim3)=="true")
		carPaint.IsRimsBuyed[3] = 1;
		if(PlayerPrefs.GetString(gameEnum.Rim4)=="true")
		carPaint.IsRimsBuyed[4] = 1;
		if(PlayerPrefs.GetString(gameEnum.Rim5)=="true")
		carPaint.IsRimsBuyed[5] = 1;
		if(PlayerPrefs.GetString(gameEnum.Rim6)=="true")
		carPaint.IsRimsBuyed[6] = 1;
		if(PlayerPrefs.GetString(gameEnum.Rim7)=="true")
		carPaint.IsRimsBuyed[7] = 1;
		if(PlayerPrefs.GetString(gameEnum.Rim8)=="true")
		carPaint.IsRimsBuyed[8] = 1;
		
		
		
		
		
		// Purchases stored under the Tatoo keys go into the vinyl array, indices 0 to 8.
		if(PlayerPrefs.GetString(gameEnum.Tatoo0)=="true")
		carPaint.IsVinylsBuyed[0] = 1;
		if(PlayerPrefs.GetString(gameEnum.Tatoo1)=="true")
		carPaint.IsVinylsBuyed[1] = 1;
		if(PlayerPrefs.GetString(gameEnum.Tatoo2)=="true")
		carPaint.IsVinylsBuyed[2] = 1;
		if(PlayerPrefs.GetString(gameEnum.Tatoo3)=="true")
		carPaint.IsVinylsBuyed[3] = 1;
		if(PlayerPrefs.GetString(gameEnum.Tatoo4)=="true")
		carPaint.IsVinylsBuyed[4] = 1;
		if(PlayerPrefs.GetString(gameEnum.Tatoo5)=="true")
		carPaint.IsVinylsBuyed[5] = 1;
		if(PlayerPrefs.GetString(gameEnum.Tatoo6)=="true")
		carPaint.IsVinylsBuyed[6] = 1;
		if(PlayerPrefs.GetString(gameEnum.Tatoo7)=="true")
		carPaint.IsVinylsBuyed[7] = 1;
		if(PlayerPrefs.GetString(gameEnum.Tatoo8)=="true")
		carPaint.IsVinylsBuyed[8] = 1;
		
		
		print(PlayerPrefs.GetString(gameEnum.car0)+" : enums bb  5 : "+PlayerPrefs.GetString(gameEnum.car1));
		print("menu page");
		showedmenu++;
	}
	
	IEnumerator ShowTitle()
	{
		// After seven seconds the particle effect and tap prompt appear on a plain entry, or
		// whenever fromIngame is set even if other flags are also set; fromIngame is then cleared
		// and the hoarding material is swapped in all cases.
		yield return new WaitForSeconds (7f);
		
		if(!Store.fromStore && !TryagainGui_page.fromfail && !camfollow.fromIngame)
		{
		ParticleEffectt.SetActive(true);
		TapToCont.enabled = true;
		}
		if(camfollow.fromIngame)
		{
			ParticleEffectt.SetActive(true);
			TapToCont.enabled = true;
		}
		camfollow.fromIngame = false;
		
		
		ShowTitle_mc = true;
		Hording_go = GameObject.Find("hording");
		Material newMat = Resources.Load("Materials/bo_TITLE", typeof(Material)) as Material;
		Hording_go.renderer.materials[0].CopyPropertiesFromMaterial(newMat);
	}
	IEnumerator ShowOptions()
	{
		// One-second delay lets the camera travel toward the options view first.
		yield return new WaitForSeconds (1);
		print("show optionnssss ");
		OptionsHolder.SetActive(true);
		GetComponent<OptionGui_page>().enabled = true;
	}
	IEnumerator ShowUpgrade()
	{
		// On entry the upgrade panel opens on the paint board, but only if an UpgradeGui_page
		// instance has registered itself.
		yield return new WaitForSeconds (1.5f);
		UpgradeHolder.SetActive(true);
		print("upgrade now" + UpgradeHolder);
		GetComponent<UpgradeGui_page>().enabled = true;
		if(UpgradeGui_page.mee)
		{
		UpgradeGui_page.mee.UpgradePaintBoard.enabled = true;
		UpgradeGui_page.mee.UpgradeRimBoard.enabled = false;
		UpgradeGui_page.mee.UpgradeVinylBoard.enabled = false;
		}
	}
	/// <summary>
	/// The gamemode panel is driven by the OptionGui_page script, so that component is re-enabled
	/// here.
	/// </summary>
	IEnumerator ShowGamemode()
	{
		yield return new WaitForSeconds (1);
		print("show gamemode ");
		GamemodeHolder.SetActive(true);
		print("show gamemode ");
		GetComponent<OptionGui_page>().enabled = true;
	}
	void Update () {
		// Lerping by a deltaTime-scaled factor gives an exponential approach that never lands
		// exactly; if the factor exceeds 1 (SpeedPos 4 at 4 fps is 1.0) Lerp clamps it and the
		// camera snaps to the target.
		transform.position = Vector3.Lerp(transform.position,CamRef.position,Time.deltaTime*SpeedPos);
		transform.rotation = Quaternion.Slerp(transform.rotation,CamRef.rotation,Time.deltaTime*SpeedRot);
		
		
		// Tapping the 3D object named "TaptoContinue" has the same effect as tapping the GUI
		// prompt rect handled below.
		if(Input.GetMouseButtonDown (0))
		{
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if(Physics.Raycast(ray,out hit))
		{
					if(hit.transform.name=="TaptoContinue")
				{
				SpeedPos = 1f;
				SpeedRot = 2f;
				TapToCont.enabled = false;
				CamRef = CamRef2;
					print("dd");
				StartCoroutine("ShowOptions");
				}
		}
		}
		if(Input.GetMouseButtonDown (0))
		{
			// Checked only while the title is up and no panel is open, so the prompt rect cannot
			// fire again once options are showing.
			if(ShowTitle_mc && !GamemodeHolder.activeInHierarchy &&!OptionsHolder.activeInHierarchy && !UpgradeHolder.activeInHierarchy)
			{
				if(TapToCont.GetScreenRect().Contains(Input.mousePosition))
				{
				SpeedPos = 1f;
				SpeedRot = 2f;
				TapToCont.enabled = false;
				CamRef = CamRef2;
					print("aa");
				StartCoroutine("ShowOptions");
				}
			}
			// Continue on the gamemode panel hides both option holders and moves to the upgrade
			// view.
			if(GamemodeHolder.activeInHierarchy)
			{
				if(OptionGui_page.mee.ContinueGui.GetScreenRect().Contains(Input.mousePosition))
				{
				print("continue.. " + OptionGui_page.mee.ContinueGui.enabled);
				
				SpeedPos = 2f;
				SpeedRot = 0.8f;
				CamRef = CamRef3;
				
				OptionsHolder.SetActive(false);
				GamemodeHolder.SetActive(false);
				GetComponent<OptionGui_page>().enabled = false;
				
				StartCoroutine("ShowUpgrade");
				
				}
				
			}
			// Back returns to the options view, calls OptionGui_page's Start again, and
			// ShowOptions re-enables the options holder a second later.
			if(GamemodeHolder.activeInHierarchy)
			{
				if(OptionGui_page.mee.BackGui.GetScreenRect().Contains(Input.mousePosition))
				{
				SpeedPos = 2f;
				SpeedRot = 0.8f;
				CamRef = CamRef2;
				
				UpgradeHolder.SetActive(false);
				GetComponent<UpgradeGui_page>().enabled = false;
				OptionsHolder.SetActive(true);
				GamemodeHolder.SetActive(false);
				GetComponent<OptionGui_page>().enabled = true;
				
				print("bbddd");
				StartCoroutine("ShowOptions");
				OptionGui_page.mee.Start();
				
				}
				
			}
			
			
			
			//UpgradePopup
			if(!UpgradeGui_page.popupshowing)
			{
			// Continue is accepted only when no upgrade popup is showing and the button texture is
			// enabled; MainGame is loaded indirectly through the "loading" scene via
			// Loading.levelName.
			if(UpgradeHolder.activeInHierarchy &&!UpgradeGui_page.popupshowing)
			{
				if(UpgradeGui_page.mee.ContinueGui.GetScreenRect().Contains(Input.mousePosition) && UpgradeGui_page.mee.ContinueGui.enabled)
				{
					Loading.loadNow = false;
					Loading.levelName = "MainGame";
					Application.LoadLevel("loading");
		
						
					UpgradeHolder.SetActive(false);
					GetComponent<UpgradeGui_page>().enabled = false;
					
					print("car to drive "+carPaint.carNumm + " color : "+ carPaint.CarColor[carPaint.carNumm] + " rims :" +carPaint.VehicleRims[carPaint.carNumm] + " ::aa");
				}
			}}
			if(!UpgradeGui_page.popupshowing && UpgradeHolder.activeInHierarchy)
			{
			if(UpgradeGui_page.mee.BackGui.GetScreenRect().Contains(Input.mousePosition))
			{
				// Reached from the store or a failed run: all entry flags are cleared and NewMenu
				// reloads, so the next Start takes the title path. Otherwise the camera returns to
				// CamRef2 and the gamemode panel reappears.
				if(Store.fromStore || TryagainGui_page.fromfail)
				{
					Store.fromStore = false;
					Application.LoadLevel("NewMenu");
					TryagainGui_page.fromfail = false;
					TryagainGui_page.showupgradefromtry = false;
				}
				else
				{
				SpeedPos = 2f;
				SpeedRot = 0.8f;
				CamRef = CamRef2;
				
				UpgradeHolder.SetActive(false);
				GetComponent<UpgradeGui_page>().enabled = false;
				
				print("bb");
				StartCoroutine("ShowGamemode");
				}
				
			}
			}
			
		}
		
	}
	
}

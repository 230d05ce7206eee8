/*
 * Runs the garage menu: the object it sits on eases toward a camera anchor, and clicks on
 * GUITextures start the game, buy the shown police car or swap to the next or previous one, with
 * coins and ownership kept in PlayerPrefs. Start loads saved state, fits and hides the store
 * widgets, and opens the store directly when callstore is set. The string pageIs acts as a small
 * state machine: arrows work only in UpgradePage, a swap sets ClickedNext or ClickedPrev while
 * cars slide, and removeclick restores UpgradePage 2.5 s later.
 */
using UnityEngine;
using System.Collections;
using Globals.Interface;

public class HighwayMenu : MonoBehaviour
{
    /// <summary>
    /// Index of the shown police car into PoliceCars, CarPrices and CarsBuyed; arrow clicks keep it
    /// within 0–6, and EnemyAi picks its thief speed range from it.
    /// </summary>
    public static int PoliceCarNumber = 0, KilledTheifs = 0;
    public static bool runnRotation = false;
    /// <summary>
    /// Price per car index; the seven entries cover the 0–6 range the arrows allow, and car 0 costs
    /// nothing.
    /// </summary>
    public static int[] CarPrices = { 0, 50000, 100000, 150000, 205000, 250000, 350000 };
    /// <summary>
    /// Ownership flags, 1 meaning owned; car 0 starts owned, Start only ever sets entries to 1 from
    /// PlayerPrefs, and being static the array keeps its values across scene loads.
    /// </summary>
    public static int[] CarsBuyed = { 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 };
    public static int[] RewardsToEarn = { 5000, 10000, 5000, 15000, 5000 };

    public static float TotalCoins = 0f;
    public bool IsResetDataBase;

    /// <summary>
    /// Coin balance as a float; each change made in this class is also written to the int pref
    /// gameEnum.TotalCoins.
    /// </summary>
    public static float HighWayTotalCoins = 0f;
    private bool Showtitlee;


    /// <summary>
    /// When true at Start, the menu skips the main page and opens the store with the siren sound.
    /// </summary>
    public static bool callstore = false;
    private bool removetitle;

    /// <summary>
    /// Transform that Update eases this object toward; pointing it at another anchor such as cam4a
    /// moves the view.
    /// </summary>
    public Transform CamRef;
    public GUIText AvailableMoney_txt, carCost_txt;
    public Transform cam1a, cam2a, cam3a, cam4a, cam5a, cam6a;
    public GameObject MenuPage;
    public AudioClip CarSwap, sirenSingle, carbuyorplay;
    GUITexture upgrade_btn, BTN_PLAY, BTN_MoreGame, TEX_Title,
               TEX_BG, availablemoney_gui, costbox_gui, prevarrow, nextarrow,
               buyCar_gui, play_gui;

    private static bool addedDownloadMoney = false, addedShareMoney = false, addedLikeMoney = false;
    GameObject leavingCar, comingCar;
    /// <summary>
    /// dummypos3 is where the shown car stands; on a swap the leaving car slides to dummypos1 for
    /// Next or to dummypos2 for Prev.
    /// </summary>
    public Transform dummypos1, dummypos2, dummypos3;
    public GameObject[] PoliceCars;
    public GameObject singleShotSound;
    /// <summary>
    /// ShowSettingsPage sets it to SettingsPage, a state in which Update takes no arrow clicks.
    /// </summary>
    public string pageIs = "UpgradePage";
    /// <summary>
    /// Ease factors: each frame the view covers deltaTime times this share of the remaining gap,
    /// about 1.7% at 60 fps.
    /// </summary>
    private float SpeedPos = 1, SpeedRot = 1;
    /// <summary>
    /// Cleared when Start opens the store and set again by enablebuttons 0.8 s later.
    /// </summary>
    private bool clickNow = true;

    public static int RewardAmount;
    public static HighwayMenu mee;
    private bool onTimeclick;
    private bool Inbuycoinss;
    private bool Infreecoinss;
    /// <summary>
    /// While true, store play, buy and previous-arrow clicks are ignored; sendtominscreen sets it
    /// after 0.5 s.
    /// </summary>
    private bool Inminiscreen;

    public static int showads = 0;

    /// <summary>
    /// Asks the ads manager, when an instance exists, for the menu popup before Start runs.
    /// </summary>
    void Awake()
    {
        if (OBMENOAdsManager.Instance)
        {
            OBMENOAdsManager.Instance.ShowPopupAd(GameState.MENU);
        }
    }

    void Start()
    {
        if (OBMENOAdsManager.Instance)
        {
            OBMENOAdsManager.Instance.ShowAd(GameState.MENU);
        }

        // -1 is Unity's never-sleep value, so the screen stays on.
        Screen.sleepTimeout = -1;
        // Clears the flag KillingThief checks, so the thief is free to move in the next round.
        carControlls.TheifDied = false;
        mee = this;
        runnRotation = false;

        // Wipes every saved pref, but only in the editor and only when IsResetDataBase is ticked.
        if (Application.isEditor)
        {
            if (IsResetDataBase)
            {
                PlayerPrefs.DeleteAll();
            }
        }

        // A missing key reads as 0, so this runs on first launch: it grants 1000 coins and writes
        // -1 so later launches skip it.
        if (PlayerPrefs.GetInt("SetPlayerPrefs") == 0)
        {
            PlayerPrefs.SetInt(gameEnum.TotalCoins, 1000);
            PlayerPrefs.SetInt("SetPlayerPrefs", -1);
        }

        HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);

        AvailableMoney_txt.text = "$ " + HighWayTotalCoins;
        // Integer division by screen width: on a 1280-wide screen the money text is 28 and the
        // cost text 36.
        AvailableMoney_txt.fontSize = Screen.width / 45;
        carCost_txt.fontSize = Screen.width / 35;

        // Each saved "true" marks that car owned; per-car keys exist for indices 0–8.
        if (PlayerPrefs.GetString(gameEnum.car0) == "true")
            CarsBuyed[0] = 1;
        if (PlayerPrefs.GetString(gameEnum.car1) == "true")
            CarsBuyed[1] = 1;
        if (PlayerPrefs.GetString(gameEnum.car2) == "true")
            CarsBuyed[2] = 1;
        if (PlayerPrefs.GetString(gameEnum.car3) == "true")
            CarsBuyed[3] = 1;
        if (PlayerPrefs.GetString(gameEnum.car4) == "true")
            CarsBuyed[4] = 1;
        if (PlayerPrefs.GetString(gameEnum.car5) == "true")
            CarsBuyed[5] = 1;
        if (PlayerPrefs.GetString(gameEnum.car6) == "true")
            CarsBuyed[6] = 1;
        if (PlayerPrefs.GetString(gameEnum.car7) == "true")
            CarsBuyed[7] = 1;

        if (PlayerPrefs.GetString(gameEnum.car8) == "true")
            CarsBuyed[8] = 1;

		// Only the selected car stays active, placed at the display spot.
		foreach (GameObject each in PoliceCars) {
			each.SetActive(false);
		}
        PoliceCars[PoliceCarNumber].SetActive(true);
        PoliceCars[PoliceCarNumber].transform.position = dummypos3.transform.position;
        removetitle = false;
        CamRef = cam3a;
        // Each lookup throws if no object has that name, because GameObject.Find then returns
        // null.
        upgrade_btn = GUIUtils.FindAndFit("UpgradeTitle");
        BTN_PLAY = GUIUtils.FindAndFit("BTN_Play");
        BTN_MoreGame = GUIUtils.FindAndFit("BTN_MoreGame");
        TEX_Title = GUIUtils.FindAndFit("TEX_Title");
        TEX_BG = GameObject.Find("TEX_MenuBG").guiTexture;
        TEX_BG.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
        availablemoney_gui = GUIUtils.FindAndFit("availablemoney_gui");
        costbox_gui = GUIUtils.FindAndFit("costbox_gui");
        // The field nextarrow holds the texture named prevarrow, and prevarrow the one named
        // nextarrow.
        nextarrow = GUIUtils.FindAndFit("prevarrow");
        prevarrow = GUIUtils.FindAndFit("nextarrow");
        buyCar_gui = GUIUtils.FindAndFit("buyCar_gui");
        play_gui = GUIUtils.FindAndFit("play_gui");

		
        // Zero-time fades hide the title and money widgets at once, so the delayed fades later can
        // bring them in.
        iTween.FadeTo(upgrade_btn.gameObject, iTween.Hash("alpha", 0, "time", 0));
        iTween.FadeTo(availablemoney_gui.gameObject, iTween.Hash("alpha", 0, "time", 0));
        iTween.FadeTo(AvailableMoney_txt.gameObject, iTween.Hash("alpha", 0, "time", 0));

        // Parks the store widgets off screen in viewport units: y -1 is below the view, x -2 and 2
        // are past the left and right edges.
        upgardePageButtonsReset();
        settingPageButtonsReset();
        // Opening the store straight away also plays the siren and holds clickNow false for 0.8 s
        // through enablebuttons.
        if (callstore)
        {
            CamRef = cam4a;
            AtfirstShowupgardePageButtons();
            iTween.FadeTo(upgrade_btn.gameObject, iTween.Hash("alpha", 1, "time", 1f, "delay", 0.8f));
            iTween.FadeTo(availablemoney_gui.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 2f));
            iTween.FadeTo(AvailableMoney_txt.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 2.5f));

            singleShotSound.GetComponent<AudioSource>().clip = sirenSingle;
            singleShotSound.GetComponent<AudioSource>().PlayOneShot(sirenSingle);
            singleShotSound.GetComponent<AudioSource>().volume = 0.4f;
            clickNow = false;
            StartCoroutine("enablebuttons");
            settingPageButtonsReset();
            ShowupgardePageButtons();
        }

        onTimeclick = false;
    }

    private void upgardePageButtonsReset()
    {
        iTween.FadeTo(carCost_txt.gameObject, iTween.Hash("alpha", 0, "time", 0));
        iTween.MoveTo(costbox_gui.gameObject, iTween.Hash("y", -1, "time", 0));
        iTween.MoveTo(nextarrow.gameObject, iTween.Hash("x", -2, "time", 0));
        iTween.MoveTo(prevarrow.gameObject, iTween.Hash("x", 2, "time", 0));
        iTween.MoveTo(buyCar_gui.gameObject, iTween.Hash("y", -1, "time", 0));
        iTween.MoveTo(play_gui.gameObject, iTween.Hash("y", -1, "time", 0));
    }
    private void settingPageButtonsReset()
    {
    }

    void Update()
    {
        // Frame-scaled easing: the view never lands exactly on CamRef but gets closer every frame.
        transform.position = Vector3.Lerp(transform.position, CamRef.position, Time.deltaTime * SpeedPos);
        transform.rotation = Quaternion.Slerp(transform.rotation, CamRef.rotation, Time.deltaTime * SpeedRot);

        // Every check below runs on the same click, each against a widget's screen rectangle in
        // pixels, so overlapping widgets can all respond.
        if (Input.GetMouseButtonDown(0))
        {
            // Main-page buttons count only while MenuPage is active; this Play opens the store,
            // not the game.
            if (MenuPage.activeInHierarchy)
            {
                if (BTN_PLAY.GetScreenRect().Contains(Input.mousePosition))
                {
                    if (OBMENOAdsManager.Instance)
                    {
                        OBMENOAdsManager.Instance.HidePopupAd();
                    }

                    CamRef = cam4a;
                    removetitle = false;
                    AtfirstShowupgardePageButtons();
                }
            }
            if (MenuPage.activeInHierarchy)
            {
                if (BTN_MoreGame.GetScreenRect().Contains(Input.mousePosition))
                {
                    if (OBMENOAdsManager.Instance)
                    {
                        OBMENOAdsManager.Instance.ShowMoreGames();
                    }
                }
            }
            // The store's play button starts the game through startgame after its sound.
            if (play_gui.GetScreenRect().Contains(Input.mousePosition) && play_gui.enabled && !Inminiscreen)
            {
                if (OBMENOAdsManager.Instance)
                {
                    OBMENOAdsManager.Instance.HidePopupAd();
                }

                singleShotSound.GetComponent<AudioSource>().clip = carbuyorplay;
                singleShotSound.GetComponent<AudioSource>().PlayOneShot(carbuyorplay);
                singleShotSound.GetComponent<AudioSource>().volume = 1;

                StartCoroutine(startgame());
            }


            if (buyCar_gui.GetScreenRect().Contains(Input.mousePosition) && buyCar_gui.enabled && !Inminiscreen)
            {
                //Coins
                if (CarPrices[PoliceCarNumber] <= HighWayTotalCoins)
                {
                    // Buying needs the price to be at most the balance: with 60000 coins, car 1 at
                    // 50000 leaves 10000, saved at once, and the buy widgets give way to play.
                    // With too few coins the click does nothing.
                    HighWayTotalCoins -= CarPrices[PoliceCarNumber];
                    AvailableMoney_txt.text = "$ " + HighWayTotalCoins;
                    PlayerPrefs.SetInt(gameEnum.TotalCoins, int.Parse(HighWayTotalCoins.ToString()));
                    CarsBuyed[PoliceCarNumber] = 1;
                    costbox_gui.enabled = false;
                    carCost_txt.enabled = false;
                    buyCar_gui.enabled = false;
                    play_gui.enabled = true;

                    // Persists ownership under the per-car key; only indices 0–8 have one.
                    if (PoliceCarNumber == 0)
                        PlayerPrefs.SetString(gameEnum.car0, "true");
                    if (PoliceCarNumber == 1)
                        PlayerPrefs.SetString(gameEnum.car1, "true");
                    if (PoliceCarNumber == 2)
                        PlayerPrefs.SetString(gameEnum.car2, "true");
                    if (PoliceCarNumber == 3)
                        PlayerPrefs.SetString(gameEnum.car3, "true");
                    if (PoliceCarNumber == 4)
                        PlayerPrefs.SetString(gameEnum.car4, "true");
                    if (PoliceCarNumber == 5)
                        PlayerPrefs.SetString(gameEnum.car5, "true");
                    if (PoliceCarNumber == 6)
                        PlayerPrefs.SetString(gameEnum.car6, "true");
                    if (PoliceCarNumber == 7)
                        PlayerPrefs.SetString(gameEnum.car7, "true");
                    if (PoliceCarNumber == 8)
                        PlayerPrefs.SetString(gameEnum.car8, "true");
                    PlayerPrefs.Save();
                }
            }

            if (pageIs == "UpgradePage")
            {
                // Next stops at index 6; the swap activates the incoming car, records both cars
                // for the slide and moves the index before removeclick reopens arrow input.
                if (nextarrow.GetScreenRect().Contains(Input.mousePosition) && PoliceCarNumber < 6)
                {
                    pageIs = "ClickedNext";

                    runnRotation = true;
                    leavingCar = PoliceCars[PoliceCarNumber];
                    PoliceCars[PoliceCarNumber + 1].SetActive(true);
                    comingCar = PoliceCars[PoliceCarNumber + 1];
                    PoliceCarNumber = PoliceCarNumber + 1;
                    StartCoroutine("removeclick");
                    singleShotSound.GetComponent<AudioSource>().clip = CarSwap;
                    singleShotSound.GetComponent<AudioSource>().PlayOneShot(CarSwap);
                    singleShotSound.GetComponent<AudioSource>().volume = 1;


                    // An unowned car shows its price and the buy button in place of play; an owned
                    // car the reverse.
                    if (CarsBuyed[PoliceCarNumber] == 0)
                    {
                        costbox_gui.enabled = true;
                        carCost_txt.enabled = true;
                        buyCar_gui.enabled = true;
                        play_gui.enabled = false;
                        carCost_txt.text = "$ " + CarPrices[PoliceCarNumber];
                    }

                    else
                    {
                        costbox_gui.enabled = false;
                        carCost_txt.enabled = false;
                        buyCar_gui.enabled = false;
                        play_gui.enabled = true;
                    }


                }
                // Prev has no index check; it relies on prevarrow.enabled, which is cleared once
                // car 0 is reached or the store opens on it.
                if (prevarrow.GetScreenRect().Contains(Input.mousePosition) && prevarrow.enabled && !Inminiscreen)
                {
                    pageIs = "ClickedPrev";


                    runnRotation = true;
                    leavingCar = PoliceCars[PoliceCarNumber];
                    PoliceCars[PoliceCarNumber - 1].SetActive(true);
                    comingCar = PoliceCars[PoliceCarNumber - 1];
                    PoliceCarNumber = PoliceCarNumber - 1;
                    StartCoroutine("removeclick");
                    singleShotSound.GetComponent<AudioSource>().clip = CarSwap;
                    singleShotSound.GetComponent<AudioSource>().PlayOneShot(CarSwap);
                    singleShotSound.GetComponent<AudioSource>().volume = 0.7f;

                    if (CarsBuyed[PoliceCarNumber] == 0)
                    {
                        costbox_gui.enabled = true;
                        carCost_txt.enabled = true;
                        buyCar_gui.enabled = true;
                        play_gui.enabled = false;
                        carCost_txt.text = "$ " + CarPrices[PoliceCarNumber];
                    }

                    else
                    {
                        costbox_gui.enabled = false;
                        carCost_txt.enabled = false;
                        buyCar_gui.enabled = false;
                        play_gui.enabled = true;
                    }

                }

            }
        }



        // Runs every frame of the prev slide: both cars ease at factor deltaTime*2, and the arrows
        // are set for the new index.
        if (pageIs == "ClickedPrev")
        {

            leavingCar.transform.position = Vector3.Lerp(leavingCar.transform.position, dummypos2.transform.position, Time.deltaTime * 2);
            comingCar.transform.position = Vector3.Lerp(comingCar.transform.position, dummypos3.transform.position, Time.deltaTime * 2);


            if (PoliceCarNumber == 0)
            {
                prevarrow.enabled = false;

            }

            if (PoliceCarNumber <= 6)
            {
                nextarrow.enabled = true;
            }

        }

        // Mirror of the prev slide, with the leaving car heading to dummypos1 and next disabled at
        // index 6.
        if (pageIs == "ClickedNext")
        {
            leavingCar.transform.position = Vector3.Lerp(leavingCar.transform.position, dummypos1.transform.position, Time.deltaTime * 2);
            comingCar.transform.position = Vector3.Lerp(comingCar.transform.position, dummypos3.transform.position, Time.deltaTime * 2);

            if (PoliceCarNumber > 0)
            {
                prevarrow.enabled = true;
            }

            if (PoliceCarNumber == 6)
            {
                nextarrow.enabled = false;

            }

        }




    }


    private void givemoneyLike()
    {
        // Adds 1000, marks the like reward taken, saves, then reloads the balance from prefs so
        // the float matches the stored int.
        HighWayTotalCoins = HighWayTotalCoins + 1000;
        PlayerPrefs.SetString(gameEnum.likedFree, "true");
        PlayerPrefs.SetInt(gameEnum.TotalCoins, int.Parse(HighWayTotalCoins.ToString()));
        PlayerPrefs.Save();
        HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);
        AvailableMoney_txt.text = "$ " + HighWayTotalCoins;
    }

    private void givemoneyShare()
    {
        // Same steps as givemoneyLike, under the share flag.
        HighWayTotalCoins = HighWayTotalCoins + 1000;
        PlayerPrefs.SetString(gameEnum.SharedFree, "true");
        PlayerPrefs.SetInt(gameEnum.TotalCoins, int.Parse(HighWayTotalCoins.ToString()));
        PlayerPrefs.Save();
        HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);
        AvailableMoney_txt.text = "$ " + HighWayTotalCoins;
    }

    private void givemoneyDownload()
    {
        // Same steps with 2500 coins and the download flag.
        HighWayTotalCoins = HighWayTotalCoins + 2500;
        PlayerPrefs.SetString(gameEnum.DownloadedFree, "true");
        PlayerPrefs.SetInt(gameEnum.TotalCoins, int.Parse(HighWayTotalCoins.ToString()));
        PlayerPrefs.Save();
        HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);
        AvailableMoney_txt.text = "$ " + HighWayTotalCoins;
    }

    /// <summary>
    /// After 2 s grants 1000 coins under the same share flag as givemoneyShare.
    /// </summary>
    private IEnumerator givefreecoins()
    {
        yield return new WaitForSeconds(2.0F);
        HighWayTotalCoins = HighWayTotalCoins + 1000;
        PlayerPrefs.SetString(gameEnum.SharedFree, "true");
        PlayerPrefs.SetInt(gameEnum.TotalCoins, int.Parse(HighWayTotalCoins.ToString()));
        PlayerPrefs.Save();
        HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);
        AvailableMoney_txt.text = "$ " + HighWayTotalCoins;
    }

    private IEnumerator enablebuttons()
    {
        yield return new WaitForSeconds(0.8F);

        clickNow = true;
    }

    private IEnumerator sendtominscreen()
    {
        yield return new WaitForSeconds(0.5F);
        Inminiscreen = true;

    }



    /// <summary>
    /// Keeps runnRotation set for the first 1.5 s of a slide, then after one more second reopens
    /// arrow input.
    /// </summary>
    private IEnumerator removeclick()
    {
        yield return new WaitForSeconds(1.5f);
        runnRotation = false;
        yield return new WaitForSeconds(1f);
        pageIs = "UpgradePage";
    }


    /// <summary>
    /// First entry to the store: hides the main page and staggers fades and slides over about 3.5
    /// s; cost box, cost text and buy button start disabled, so only play shows until an arrow
    /// click picks an unowned car.
    /// </summary>
    private void AtfirstShowupgardePageButtons()
    {
        MenuPage.SetActive(false);
        pageIs = "UpgradePage";
        ShowupgardePageButtons();
        iTween.FadeTo(upgrade_btn.gameObject, iTween.Hash("alpha", 1, "time", 1f, "delay", 0.8f));
        iTween.FadeTo(availablemoney_gui.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 1.5f));
        iTween.FadeTo(AvailableMoney_txt.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 2f));
        iTween.MoveTo(costbox_gui.gameObject, iTween.Hash("y", 0.06, "time", 2, "delay", 2.5f));
        iTween.FadeTo(carCost_txt.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", 3.5f));
        iTween.MoveTo(nextarrow.gameObject, iTween.Hash("x", 0.07, "time", 2, "delay", 1.8f));
        iTween.MoveTo(prevarrow.gameObject, iTween.Hash("x", 0.88, "time", 2, "delay", 1.9f));
        iTween.MoveTo(buyCar_gui.gameObject, iTween.Hash("y", 0.04, "time", 0, "delay", 2.6f));
        iTween.MoveTo(play_gui.gameObject, iTween.Hash("y", 0.04, "time", 1, "delay", 2.8f));
        costbox_gui.enabled = false;
        carCost_txt.enabled = false;
        buyCar_gui.enabled = false;

        if (PoliceCarNumber == 0)
        {
            prevarrow.enabled = false;

        }
    }

    /// <summary>
    /// The 0.5 s wait lets the click sound begin; the target scene name is then handed to Loading
    /// through its static fields and the scene named loading is opened.
    /// </summary>
    private IEnumerator startgame()
    {
        yield return new WaitForSeconds(0.5F);
        Loading.loadNow = false;
        Loading.levelName = "MainGame";
        Application.LoadLevel("loading");

    }
    /// <summary>
    /// Same slide-in targets as the first entry, with delays of at most 0.6 s; of the enabled flags
    /// it changes only the prev arrow on car 0.
    /// </summary>
    private void ShowupgardePageButtons()
    {
        pageIs = "UpgradePage";
        iTween.MoveTo(costbox_gui.gameObject, iTween.Hash("y", 0.06, "time", 2, "delay", 0.2f));
        iTween.FadeTo(carCost_txt.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", 0.4f));
        iTween.MoveTo(nextarrow.gameObject, iTween.Hash("x", 0.07, "time", 2, "delay", 0.4f));
        iTween.MoveTo(prevarrow.gameObject, iTween.Hash("x", 0.88, "time", 2, "delay", 0.6f));
        iTween.MoveTo(buyCar_gui.gameObject, iTween.Hash("y", 0.04, "time", 0, "delay", 0.6f));
        iTween.MoveTo(play_gui.gameObject, iTween.Hash("y", 0.04, "time", 1, "delay", 0.5f));



        if (PoliceCarNumber == 0)
        {
            prevarrow.enabled = false;

        }
    }
    private void ShowSettingsPage()
    {
        pageIs = "SettingsPage";
    }


}

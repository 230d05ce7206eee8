/*
 * Runs the main gameplay scene. Start sets up the HUD, pause and mission panels, spawns the chosen
 * hero car at a spawn point, and then either plays a timed help slideshow on the first play or
 * goes straight to the chase. Each frame, Update keeps the camera beside the player and handles
 * taps on the pause menu and the mission panels. It also reacts to static flags shared with other
 * scripts (AssigingTask, carControlls.TheifDied, carControlls.Ispause) to open the briefing or the
 * mission-complete screen. OnGUI turns the time since ResetTimer into an mm:ss clock. Panels are
 * shown by tweening their position and alpha on screen, and resetMission and resettasker move them
 * off screen again.
 */
using UnityEngine;
using System.Collections;
using System.Xml.Serialization;
using System;
using Globals.Interface;

public class camfollow : MonoBehaviour
{
    /// <summary>
    /// Only in the editor, and only when this is ticked, Start wipes every PlayerPrefs key, so the
    /// play counter restarts and the first-play help runs again.
    /// </summary>
    public bool IsResetDataBase;
    /// <summary>
    /// Stays true while the first-play help slides are running; completetween clears it.
    /// </summary>
    public static bool InHelp = true;
    public static bool gameInintro=true;
    public static bool ShowHelp = true;
    /// <summary>
    /// Found by the "Player" tag once the hero car has spawned. When its name becomes
    /// "playerCrashed", Update treats that as a crash.
    /// </summary>
    public Transform target;
    public float distance = 10.0f;
    public float height = 5.0f;
    /// <summary>
    /// Update reuses this as the slerp rate for the camera's rotation toward CamRef.
    /// </summary>
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;
    public Vector3 camlookAt;
    public Vector3 camoffSet;
    public bool stopthiscamera;
    public GameObject HeroCar;
    public Transform PlayerPosition;
    /// <summary>
    /// Set in Start to the live instance, so static code and coroutines can reach this component's
    /// AudioSource.
    /// </summary>
    public static camfollow mee;
    /// <summary>
    /// Written by ResetTimer; OnGUI measures the clock from this Time.time value.
    /// </summary>
    public static float startTime = 0f;
    public static float restSeconds;
    public static int roundedRestSeconds;
    public static int displaySeconds;
    public static int displayMinutes;
    /// <summary>
    /// With the default of 0, restSeconds is always negative, so after Math.Abs the clock shows
    /// elapsed time instead of counting down.
    /// </summary>
    public static int countDownSeconds = 0;
    public string texta;
    string Text2;
    public static int displayMinutes2;
    public static int displaySeconds2;
    public GUIText Timer_text;
    public GUITexture MissionTaskBG;
    public GameObject TryagainHolder;
    GUITexture ScoreGui;
    GUITexture TimerGui;
    GUITexture DistanceGui;
    GUITexture SpeedGui;
    public GUITexture PauseGui;
    GUITexture Pauseboardd;
    GUITexture Closebtn;
    GUITexture PauseBgg;
    GUITexture PauseMoregames;
    GUITexture PauseTryagain;
    GUITexture PauseHome;
    GUITexture pause_Sound;

    public GameObject PauseHolderr;
    public GameObject HelpHolderr;
    public GameObject TaskHolder;
    public static bool fromIngame;
    public static GUITexture BoosterGui;
    public AudioClip trafficSound;
    GUITexture HelpGui;
    GUITexture HelpGui2;
    GUITexture HelpGui3;
    GUITexture HelpGui4;
    /// <summary>
    /// While this is true, Update shows the briefing panel and OnGUI freezes the clock; a tap on
    /// chase_gui clears it.
    /// </summary>
    public static bool AssigingTask;
    public GUITexture Booster_Bar;
    /// <summary>
    /// Holds the bar's full height as authored in the scene, read before Start shrinks the bar to
    /// zero height.
    /// </summary>
    public float BoosterWidth;
    GUITexture wanted_gui;
    GUITexture chase_gui;
    public GameObject PlayAreaButtons;
    public GUITexture transparentbg;
    GUITexture arrested_gui;
    GUITexture Win_Share_gui;
    GUITexture Win_moreGames_gui;
    GUITexture Scorebox_gui;
    GUITexture medal_gui;
    public GUIText AgentText;
    public GUIText RewardText;
    public GUIText TimeBonusText;
    public GUIText CoinCollectionText;
    public GUIText TotalCoinsText;
    public GUIText RewardTextBox;
    GUITexture cash_gui;
    GUITexture cash_gui2;
    GUITexture cash_gui3;
    GUITexture cash_gui4;

    GUITexture BlackBG;
    /// <summary>
    /// Once this is true, showMissionCompleted does nothing, so the reward is added to the saved
    /// total a single time.
    /// </summary>
    public static bool missionCompleteShowed;
    public GameObject aireffect;
    public GUIStyle myStyle;
    public GameObject CamRef;
    bool GameStartNow;
    /// <summary>
    /// Set after the delayed completion runs, and Update stops starting missioncomplteddd after
    /// that.
    /// </summary>
    public static bool showCompletonce;

    /// <summary>
    /// iTween calls this by name when the black fade-in ends; it switches the overlay off once it
    /// is transparent.
    /// </summary>
    void RequestToDisable()
    {
        BlackBG.gameObject.SetActive(false);
    }
    void Start()
    {
        if (Application.isEditor && IsResetDataBase)
            PlayerPrefs.DeleteAll();
        if (OBMENOAdsManager.Instance)
            OBMENOAdsManager.Instance.ShowAd(GameState.GAME_PLAY);
        HighwayMenu.callstore = false;
        BlackBG = GUIUtils.FindAndFit("BlackBG");
        // Fades the full-screen black cover to alpha 0 over 0.5 s after a 0.5 s delay. The
        // callback is found by its name through onCompleteTarget, so renaming RequestToDisable
        // would break it without any error.
        iTween.FadeTo(BlackBG.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0.5f, "onComplete", "RequestToDisable", "onCompleteTarget", gameObject));

        HighwayMenu.runnRotation = true;
        Booster_Bar = GUIUtils.FindAndFit("booster_bar");
        // Saves the authored height first, then sets the height to 0 so the booster bar starts
        // empty.
        BoosterWidth = Booster_Bar.pixelInset.height;
        Booster_Bar.pixelInset = new Rect(Booster_Bar.pixelInset.x, Booster_Bar.pixelInset.y, Booster_Bar.pixelInset.width, 0);
        GetComponent<AudioSource>().Play();
        HelpGui = GUIUtils.FindAndFit("help");
        HelpGui2 = GUIUtils.FindAndFit("help2");
        HelpGui3 = GUIUtils.FindAndFit("help3");
        HelpGui4 = GUIUtils.FindAndFit("help4");

        BoosterGui = GUIUtils.FindAndFit("booster");
        BoosterGui.enabled = false;
        // Kept silent while the scene is set up, then raised to 0.4 once the pause panels are in
        // place.
        GetComponent<AudioSource>().volume = 0;

        // The counter goes up before it is checked, so the very first launch reads 1 and gets the
        // help slideshow.
        PlayerPrefs.SetInt(gameEnum.Noofplays, PlayerPrefs.GetInt(gameEnum.Noofplays) + 1);
        if (PlayerPrefs.GetInt(gameEnum.Noofplays) == 1)
        {
            ShowHelp = false;
            InHelp = true;
            AllPaths.mee.skip_gui.enabled=false;
            HelpHolderr.SetActive(true);
            // Each slide tweens to x 0.2 and then off to x -1.2, handing over to the next: slide
            // one enters at 0.5 s and leaves at 3.5 s as slide two enters, slide two hands over at
            // 7 s, slide three at 10.8 s, and slide four leaves at 13 s.
            iTween.MoveTo(HelpGui.gameObject, iTween.Hash("x", .2f,"time",1,"delay",0.5f));
            iTween.MoveTo(HelpGui.gameObject, iTween.Hash("x",-1.2f,"time",2,"delay",3.5f));

            iTween.MoveTo(HelpGui2.gameObject, iTween.Hash("x",0.2f,"time",1,"delay",3.5f));
            iTween.MoveTo(HelpGui2.gameObject,iTween.Hash("x", -1.2f,"time",2,"delay",7.0f));

            iTween.MoveTo(HelpGui3.gameObject,iTween.Hash("x", 0.2f,"time",1,"delay",7.0f));
            iTween.MoveTo(HelpGui3.gameObject,iTween.Hash("x", -1.2f,"time",2,"delay",10.8f));

            iTween.MoveTo(HelpGui4.gameObject,iTween.Hash("x", 0.2f,"time",1,"delay",10.8f));
            iTween.MoveTo(HelpGui4.gameObject, iTween.Hash("x",-1.2f,"time",2,"delay",13.0f));

            // Only this tween carries the completion callback. It fires after its 11.5 s delay
            // plus its 2 s move, about 13.5 s after Start.
            iTween.MoveTo(HelpGui.gameObject, iTween.Hash("x", -1.2f, "time", 2, "delay", 11.5f, "onComplete", "completetween", "onCompleteTarget", gameObject));
        }
        else
        {
            InHelp = false;
            HelpHolderr.SetActive(false);
            // On later plays the help is skipped and the chase starts at once.
            completetween();
        }
        enemycarMovement.InboostHited = false;

        displayMinutes2 = 0;
        CamRef = GameObject.Find("camreff");
        PathChanger.TracksCalledtimes = 0;
        // The task background is sized in pixels to cover the whole screen at the current
        // resolution.
        MissionTaskBG.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        TryagainHolder.SetActive(false);
        mee = this;
        ResetTimer();
        stopthiscamera = false;
        // The prefab name is built from the selected car, so PoliceCarNumber 2 loads "HeroCar2"
        // from Resources.
        HeroCar = Instantiate(Resources.Load("HeroCar" + HighwayMenu.PoliceCarNumber)) as GameObject;
        HeroCar.transform.position = PlayerPosition.position;

        // The car was just spawned, so this tag lookup expects the spawned prefab to carry the
        // "Player" tag.
        target = GameObject.FindGameObjectWithTag("Player").transform;
        aireffect.SetActive(false);
        ScoreGui = GUIUtils.FindAndFit("SCORE_gui");
        TimerGui = GUIUtils.FindAndFit("TimerGui");
        DistanceGui = GUIUtils.FindAndFit("DistanceGui");

        PauseGui = GUIUtils.FindAndFit("pausegui");
        Pauseboardd = GUIUtils.FindAndFit("PAUSE_board");
        Closebtn = GUIUtils.FindAndFit("closebtn");


        // The pause backdrop is looked up directly instead of through FindAndFit, then stretched
        // over the full screen in pixels.
        PauseBgg = GameObject.Find("pausebg").guiTexture;
        PauseBgg.pixelInset = new Rect(0, 0, Screen.width, Screen.height);

        pause_Sound = GUIUtils.FindAndFit("options_Sound");

        PauseMoregames = GUIUtils.FindAndFit("pause moregames");
        PauseHome = GUIUtils.FindAndFit("pausehome");
        PauseTryagain = GUIUtils.FindAndFit("pausetryagain");
        PauseHolderr.SetActive(false);
        GetComponent<AudioSource>().volume = 0.4f;
		
		
		
		
		
		 wanted_gui = GUIUtils.FindAndFit("wanted_gui");
        chase_gui = GUIUtils.FindAndFit("chase_gui");
        arrested_gui = GUIUtils.FindAndFit("arrested_gui");
        Win_Share_gui = GUIUtils.FindAndFit("Win_Share_gui");
        Win_moreGames_gui = GUIUtils.FindAndFit("Win_moreGames_gui");
        Scorebox_gui = GUIUtils.FindAndFit("Scorebox_gui");
        medal_gui = GUIUtils.FindAndFit("medal_gui");
        cash_gui = GUIUtils.FindAndFit("cash_gui");
        cash_gui2 = GUIUtils.FindAndFit("cash_gui2");
        cash_gui3 = GUIUtils.FindAndFit("cash_gui3");
        cash_gui4 = GUIUtils.FindAndFit("cash_gui4");
        // Font sizes follow the screen width; on a 1280-pixel screen they come to 40, 32 and 28.
        RewardTextBox.fontSize = Screen.width / 32;
        TimeBonusText.fontSize = CoinCollectionText.fontSize = RewardText.fontSize = TotalCoinsText.fontSize = Screen.width / 40;
        AgentText.fontSize = Screen.width / 45;
        // Both resets run with time 0, so every briefing and completion panel starts off screen
        // and invisible.
        resettasker();
        resetMission();
		
        PlayAreaButtons.SetActive(false);
    }

    /// <summary>
    /// Ends the help phase. It restores normal time, hides the help slides, disables this camfollow
    /// component (its Update and OnGUI stop) and turns on wpobstacle. The callingAgent coroutine
    /// still runs, because disabling a behaviour does not stop the coroutines it has started.
    /// </summary>
    void completetween()
    {
        enemycars.mee.runOnce = true;
        InHelp = false;
        Time.timeScale = 1;
        HelpHolderr.SetActive(false);
        GetComponent<camfollow>().enabled = false;
        GetComponent<wpobstacle>().enabled = true;
        AllPaths.mee.skip_gui.enabled = true;
        StartCoroutine(callingAgent(10.5f));
    }

    IEnumerator callingAgent(float delay)
    {
        yield return new WaitForSeconds(delay);
        // If skip_gui was disabled during the wait, nothing is called here, so the first agent is
        // not called a second time.
        if (AllPaths.mee.skip_gui.enabled)
        {
            AllPaths.mee.CallfirstAgent();
            AllPaths.mee.skip_gui.enabled = false;
        }
    }

    /// <summary>
    /// Shows the popup ad first, then the level-complete banner 0.35 s later. Each call checks that
    /// the ads singleton exists.
    /// </summary>
    IEnumerator RequestToLoadAdsWin()
    {
        if (OBMENOAdsManager.Instance)
            OBMENOAdsManager.Instance.ShowPopupAd(GameState.LEVEL_COMPLETE);
        yield return new WaitForSeconds(0.35f);
        if (OBMENOAdsManager.Instance)
            OBMENOAdsManager.Instance.ShowAd(GameState.LEVEL_COMPLETE);
    }
    /// <summary>
    /// Builds the win screen once and adds up the payout: reward, time bonus and coins collected in
    /// the level. It saves the new total to PlayerPrefs, then tweens the panels onto the screen.
    /// </summary>
    void showMissionCompleted()
    {
        if (!missionCompleteShowed)
        {
            StartCoroutine(RequestToLoadAdsWin());
            missionCompleteShowed = true;
            HighwayMenu.KilledTheifs++;
            PlayAreaButtons.SetActive(false);
            iTween.FadeTo(AgentText.gameObject, iTween.Hash("alpha", 1, "time", 0.6));
            AgentText.fontSize = Screen.width / 50;
            AgentText.text = "Well done! You did a great job. \n Wait for my next call";

            RewardText.text = "Reward           $ " + HighwayMenu.RewardAmount;
            // The bonus is 5 per second on the clock; a clock of 2:30 gives 150 s × 5 = 750.
            TimeBonusText.text = "Time Bonus       $ " + (5 * (displayMinutes * 60 + displaySeconds));
            CoinCollectionText.text = "Coins Earned     $ " + carControlls.mee.levelScore;

            HighwayMenu.HighWayTotalCoins = HighwayMenu.HighWayTotalCoins + HighwayMenu.RewardAmount + (5 * (displayMinutes * 60 + displaySeconds)) + carControlls.mee.levelScore;
            // The running total is saved by turning it into a string and parsing that string back
            // to an int.
            PlayerPrefs.SetInt(gameEnum.TotalCoins, int.Parse(HighwayMenu.HighWayTotalCoins.ToString()));
            PlayerPrefs.Save();
            // Counts from 0 up to the saved total over 3 s with ease-out, passing each int value
            // to tweenOnUpdateCallBack to update the total label.
            iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", PlayerPrefs.GetInt(gameEnum.TotalCoins), "time", 3f, "onupdatetarget", gameObject, "onupdate", "tweenOnUpdateCallBack", "easetype", iTween.EaseType.easeOutQuad));
            // Update ignores the continue tap on chase_gui until clicknowaa sets clicknow 0.5 s
            // later.
            StartCoroutine("clicknowaa");
            iTween.FadeTo(transparentbg.gameObject, iTween.Hash("alpha", 0.5, "time", 0.2));
            // The x/y targets are viewport fractions (0 to 1 across the screen); resetMission
            // sends the same objects back off screen.
            iTween.MoveTo(wanted_gui.gameObject, iTween.Hash("x", 0.025, "y", 0.225, "time", 0.5));
            iTween.MoveTo(chase_gui.gameObject, iTween.Hash("y", 0.05406952, "time", 2));
            RewardTextBox.text = "$" + HighwayMenu.RewardAmount;
            iTween.MoveTo(RewardTextBox.gameObject, iTween.Hash("x", 0.33, "y", 0.335, "time", 0.8));
            iTween.FadeTo(RewardTextBox.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0.2));

            iTween.FadeTo(arrested_gui.gameObject, iTween.Hash("alpha", 1, "time", 1));


            iTween.MoveTo(Win_Share_gui.gameObject, iTween.Hash("x", 0.29, "y", 0.05, "time", 1.5));
            iTween.MoveTo(Win_moreGames_gui.gameObject, iTween.Hash("x", 0.615, "y", 0.07, "time", 1.5));
            iTween.MoveTo(Scorebox_gui.gameObject, iTween.Hash("x", 0.46, "time", 1));
            iTween.FadeTo(medal_gui.gameObject, iTween.Hash("alpha", 1, "time", 1));
            iTween.MoveTo(cash_gui.gameObject, iTween.Hash("x", 0.8771362, "time", 1));
            iTween.MoveTo(cash_gui2.gameObject, iTween.Hash("x", 0.8771362, "time", 1));
            iTween.MoveTo(cash_gui3.gameObject, iTween.Hash("x", 0.8771362, "time", 1));
            iTween.MoveTo(cash_gui4.gameObject, iTween.Hash("x", 0.8771362, "time", 1));
            iTween.MoveTo(CoinCollectionText.gameObject, iTween.Hash("x", 0.6071167, "time", 1));
            iTween.MoveTo(TotalCoinsText.gameObject, iTween.Hash("x", 0.6071167, "time", 1));
            iTween.MoveTo(RewardText.gameObject, iTween.Hash("x", 0.6071167, "time", 0.1));
            iTween.MoveTo(TimeBonusText.gameObject, iTween.Hash("x", 0.6071167, "time", 1));

            PlayerPrefs.SetInt(gameEnum.lvlCompletecount, PlayerPrefs.GetInt(gameEnum.lvlCompletecount) + 1);
        }

    }
    /// <summary>
    /// Instantly (time 0) fades out the completion panel and moves it off screen. It mostly shifts
    /// x past 1 or y below 0; the cash icons, for example, go from 0.877 to 1.877. The placeholder
    /// texts are overwritten the next time showMissionCompleted runs.
    /// </summary>
    void resetMission()
    {
        iTween.FadeTo(AgentText.gameObject, iTween.Hash("alpha", 0, "time", 0));
        AgentText.text = "Well Done !! Mission Completed.";

        RewardText.text = "Reward             $5000 ";
        TimeBonusText.text = "Time Bonus         $1000 ";
        CoinCollectionText.text = "Coins Earned       $1000 ";
        TotalCoinsText.text = "Total              $1000 ";

        iTween.FadeTo(transparentbg.gameObject, iTween.Hash("alpha", 0, "time", 0));
        iTween.MoveTo(wanted_gui.gameObject, iTween.Hash("x", 1.17, "time", 0));
        iTween.MoveTo(chase_gui.gameObject, iTween.Hash("y", -0.5, "time", 0));
        iTween.FadeTo(arrested_gui.gameObject, iTween.Hash("alpha", 0, "time", 0));

        iTween.MoveTo(Win_Share_gui.gameObject, iTween.Hash("y", -0.25, "time", 0));
        iTween.MoveTo(Win_moreGames_gui.gameObject, iTween.Hash("y", -0.25, "time", 0));
        iTween.MoveTo(Scorebox_gui.gameObject, iTween.Hash("x", 2, "time", 0));
        iTween.FadeTo(medal_gui.gameObject, iTween.Hash("alpha", 0, "time", 0));
        iTween.MoveTo(cash_gui.gameObject, iTween.Hash("x", 1.8771362, "time", 0));
        iTween.MoveTo(cash_gui2.gameObject, iTween.Hash("x", 1.8771362, "time", 0));
        iTween.MoveTo(cash_gui3.gameObject, iTween.Hash("x", 1.8771362, "time", 0));
        iTween.MoveTo(cash_gui4.gameObject, iTween.Hash("x", 1.8771362, "time", 0));
        iTween.MoveTo(CoinCollectionText.gameObject, iTween.Hash("x", 1.6071167, "time", 0));
        iTween.MoveTo(TotalCoinsText.gameObject, iTween.Hash("x", 1.6071167, "time", 0));
        iTween.MoveTo(RewardText.gameObject, iTween.Hash("x", 1.8771362, "time", 0));
        iTween.MoveTo(TimeBonusText.gameObject, iTween.Hash("x", 1.6071167, "time", 0));
        // This move takes 1.5 s instead of being instant, but the next line makes the box
        // invisible straight away.
        iTween.MoveTo(RewardTextBox.gameObject, iTween.Hash("x", 0.8, "y", 0.335, "time", 1.5));
        iTween.FadeTo(RewardTextBox.gameObject, iTween.Hash("alpha", 0, "time", 0));
    }

    /// <summary>
    /// Opens the briefing panel. Update calls this every frame while AssigingTask is true and
    /// ShowTheif is false, so setting ShowTheif first stops it running again on the next frame.
    /// </summary>
    void showtaskcontainers()
    {
        print("CommingAgain");
        AllPaths.ShowTheif = true;
        PlayAreaButtons.SetActive(false);
        iTween.FadeTo(AgentText.gameObject, iTween.Hash("alpha", 1, "time", 0.6));
        AgentText.fontSize = Screen.width / 65;

  
        // KilledTheifs goes up in showMissionCompleted, so every briefing after the first win
        // shows the shorter message.
        if (HighwayMenu.KilledTheifs != 0)
        {
            AgentText.fontSize = Screen.width / 50;
            AgentText.text = "Target Found! \n Trace the Terrorists and chase them to death !";
        }
        else
        {
            AgentText.text = "The FBI most wanted terrorists are suspected \nto be in town.Chase them down - Dead or Alive. \nThey are threat to the nation.\n Best of Luck!";
        }
        iTween.FadeTo(transparentbg.gameObject, iTween.Hash("alpha", 0.5, "time", 0.2));
        iTween.MoveTo(wanted_gui.gameObject, iTween.Hash("x", 0.2971191, "time", 1.5));
        iTween.MoveTo(chase_gui.gameObject, iTween.Hash("y", 0.13, "time", 2));
        RewardTextBox.text = "$" + HighwayMenu.RewardAmount;
        iTween.MoveTo(RewardTextBox.gameObject, iTween.Hash("x", 0.595, "y", 0.31, "time", 0.5));
        iTween.FadeTo(RewardTextBox.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0.1f));
    }

    /// <summary>
    /// Takes an int because the ValueTo tween that calls it goes between int values.
    /// </summary>
    void tweenOnUpdateCallBack(int coins)
    {
        TotalCoinsText.text = "Total            $" + coins;
    }
    /// <summary>
    /// Clears the briefing texts and moves the briefing pieces off screen. wanted_gui goes to x 2
    /// here and to 1.17 in resetMission.
    /// </summary>
    void resettasker()
    {
        AgentText.text = RewardText.text = TimeBonusText.text = CoinCollectionText.text = string.Empty;

        iTween.FadeTo(transparentbg.gameObject, iTween.Hash("alpha", 0, "time", 0));
        iTween.MoveTo(wanted_gui.gameObject, iTween.Hash("x", 2, "time", 0));
        iTween.MoveTo(chase_gui.gameObject, iTween.Hash("y", -0.5, "time", 0));
        iTween.FadeTo(AgentText.gameObject, iTween.Hash("alpha", 0, "time", 0));
        iTween.MoveTo(RewardTextBox.gameObject, iTween.Hash("x", 0.8, "y", 0.31, "time", 1.5));
        iTween.FadeTo(RewardTextBox.gameObject, iTween.Hash("alpha", 0, "time", 0));
    }

    /// <summary>
    /// Static, so any script can restart the on-screen clock from the current Time.time.
    /// </summary>
    public static void ResetTimer()
    {
        startTime = Time.time;
    }
    void OnGUI()
    {
        myStyle.fontSize = Screen.width / 45;
        float guiTime = Time.time - startTime;
        restSeconds = countDownSeconds - guiTime;
        // Example: with countDownSeconds 0 and 75.3 s elapsed, restSeconds is -75.3 and rounds up
        // to -75. Then -75 % 60 = -15, so seconds = 15, and -75 / 60 = -1, so minutes = 1, giving
        // "01:15".
        roundedRestSeconds = Mathf.CeilToInt(restSeconds);

        
        // During a briefing or after the target dies, texta is not updated, so the label keeps its
        // last value.
        if (!AssigingTask && !carControlls.TheifDied)
        {
            displaySeconds = Math.Abs(roundedRestSeconds % 60);
            displayMinutes = Math.Abs(roundedRestSeconds / 60);
            texta = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
        }
   
        Timer_text.fontSize = Screen.width / 35;
        Timer_text.text = texta;
    }
    /// <summary>
    /// Gates the continue tap on the win screen; clicknowaa sets it and the continue branch clears
    /// it.
    /// </summary>
    bool clicknow;
    void Update()
    {
        // Pause-menu taps count only while paused. Screen rects and mouse position are both in
        // pixels from the bottom-left, and each button is tested on its own.
        if (Input.GetMouseButtonDown(0)&&carControlls.Ispause)
        {
            if (Closebtn.GetScreenRect().Contains(Input.mousePosition))
            {
                carControlls.Ispause = false;
                HeroCar.GetComponent<AudioSource>().volume = 0.3f;
                PauseHolderr.SetActive(false);
                PlayAreaButtons.SetActive(true);
                Time.timeScale = 1;
            }

            // Time.timeScale is global and carries into the next scene, so it is set back to 1
            // before going through the loading scene, which reads Loading.levelName.
            if (PauseHome.GetScreenRect().Contains(Input.mousePosition))
            {
                Time.timeScale = 1;
                camfollow.fromIngame = true;
                carControlls.Ispause = false;
                Loading.loadNow = false;
                HeroCar.GetComponent<AudioSource>().volume = 0f;
                HighwayMenu.runnRotation = false;
                Loading.levelName ="Menu";
                Application.LoadLevel("loading");
            }
            if (PauseTryagain.GetScreenRect().Contains(Input.mousePosition))
            {
                Time.timeScale = 1;
                carControlls.Ispause = false;
                Loading.loadNow = false;
                Loading.levelName = "MainGame";
                Application.LoadLevel("loading");
            }
            if (PauseMoregames.GetScreenRect().Contains(Input.mousePosition))
            {
                if(OBMENOAdsManager.Instance)
                OBMENOAdsManager.Instance.ShowMoreGames();
            }
        }
        if (target && target.name != "playerCrashed")
        {
            // The camera keeps a fixed 12 units behind the player on x and copies y and z from
            // CamRef.
            transform.position = new Vector3(target.position.x - 12f, CamRef.transform.position.y, CamRef.transform.position.z);
            // At 60 fps with heightDamping 2, each frame turns about 0.033 of the remaining angle
            // toward CamRef's rotation.
            transform.rotation = Quaternion.Slerp(transform.rotation, CamRef.transform.rotation, Time.deltaTime * heightDamping);
        }
        else if (target.name == "playerCrashed" && !stopthiscamera)
        {
            // stopthiscamera makes this crash branch run once. The first constraint assignment
            // replaces any existing constraints, and the OR then adds the rotation freeze on top.
            StartCoroutine(tryagainshow());
            stopthiscamera = true;
            HeroCar.gameObject.rigidbody.constraints = RigidbodyConstraints.FreezePosition;
            HeroCar.gameObject.rigidbody.constraints |= RigidbodyConstraints.FreezeRotation;
            carControlls.mee.CarCam_obj.SetActive(true);
           
        }

        if (target.name != "playerCrashed" && AssigingTask && !AllPaths.ShowTheif)
        {
            showtaskcontainers();
            // While the briefing is open, the obstacle waypoint progress is reset to the start.
            wpobstacle.mee.targetwaypoint = 0;
            wpobstacle.mee.isstart = true;
            wpobstacle.mee.count = 0;
        }


        if (target.name != "playerCrashed" && carControlls.TheifDied&& !showCompletonce)
        {
            StartCoroutine("missioncomplteddd");
        }
        
        //Mission Start
        if (Input.GetMouseButtonDown(0) && AssigingTask)
        {
            // A tap on chase_gui during the briefing starts the chase. It plays the engine-start
            // one-shot, lowers the music, queues the siren through playCarSound, hides the
            // briefing and clears AssigingTask so the briefing does not reopen.
            if (chase_gui.GetScreenRect().Contains(Input.mousePosition))
            {
                Debug.Log("OnRaceStart");
                AllPaths.mee.soundHolder2.GetComponent<AudioSource>().volume = 0.2f;
                AllPaths.mee.soundHolder1.GetComponent<AudioSource>().clip = AllPaths.mee.carenginestart;
                AllPaths.mee.soundHolder1.GetComponent<AudioSource>().PlayOneShot(AllPaths.mee.carenginestart);
                AllPaths.mee.soundHolder1.GetComponent<AudioSource>().volume = 0.8f;

                GetComponent<AudioSource>().volume = 0.2f;
                StartCoroutine("playCarSound");
                resettasker();
                AssigingTask = false;
            }
        }

        // The same chase_gui button works as "continue" on the win screen. This branch checks
        // TheifDied instead of AssigingTask.
        if (Input.GetMouseButtonDown(0) && carControlls.TheifDied)
        {
            if (chase_gui.GetScreenRect().Contains(Input.mousePosition) && clicknow)
            {
                RequestToHide();
                mee.GetComponent<AudioSource>().volume = 0.6f;
                AllPaths.mee.soundHolder1.GetComponent<AudioSource>().clip = AllPaths.mee.sierene;
                AllPaths.mee.soundHolder1.GetComponent<AudioSource>().Play();
                AllPaths.mee.soundHolder1.GetComponent<AudioSource>().volume = 0.8f;

                carControlls.mee.GetComponent<AudioSource>().volume = 0.2f;
     
                AllPaths.mee.soundHolder2.GetComponent<AudioSource>().volume = 0f;
                // The defeated thief object is chosen by the shared ThiefNumber index.
                AllPaths.mee.Thiefs_go[AllPaths.ThiefNumber].SetActive(false);
                carControlls.TheifDied = false;
                clicknow = false;
                resetMission();
                AssigingTask = false;
                PlayAreaButtons.SetActive(true);
                HeroCar.GetComponent<carControlls>().enabled = true;
                carControlls.mee.thiefCamera.SetActive(false);
                // The next target is called 5 s after the player continues.
                StartCoroutine("callingNewTheiff");
                
               
            }
        }
         

        // The more-games and share buttons respond only while the win screen flag TheifDied is
        // set.
        if (Input.GetMouseButtonDown(0) && carControlls.TheifDied)
        {
            if (Win_moreGames_gui.GetScreenRect().Contains(Input.mousePosition))
            {
                if(OBMENOAdsManager.Instance)
                    OBMENOAdsManager.Instance.ShowMoreGames();
                Debug.Log("OnWin Win_moreGames_gui");
            }
        }
        if (Input.GetMouseButtonDown(0) && carControlls.TheifDied)
        {
            if (Win_Share_gui.GetScreenRect().Contains(Input.mousePosition))
            {
                if(OBMENOAdsManager.Instance)
                    OBMENOAdsManager.Instance.Share();
                Debug.Log("OnWin Win_Share_gui");
            }
        }

    }
    /// <summary>
    /// Hides the win popup ad and brings back the gameplay ad, if the ads singleton exists.
    /// </summary>
    void RequestToHide()
    {
        if (OBMENOAdsManager.Instance)
        {
            OBMENOAdsManager.Instance.HidePopupAd();
            OBMENOAdsManager.Instance.ShowAd(GameState.GAME_PLAY);
        }
    }
    /// <summary>
    /// Waits 2 s, hides the police-and-thief object at the current ThiefNumber, then shows the win
    /// screen.
    /// </summary>
    IEnumerator missioncomplteddd()
    {
        yield return new WaitForSeconds(2f);
        AllPaths.mee.policentheif_go[AllPaths.ThiefNumber].SetActive(false);
        showCompletonce=true;
        showMissionCompleted();
    }
    /// <summary>
    /// Stages the audio: music comes back up after 3.5 s, and 2 s later the hero car is lowered
    /// while the siren starts on the second sound holder.
    /// </summary>
    IEnumerator playCarSound()
    {
        yield return new WaitForSeconds(3.5f);
        GetComponent<AudioSource>().volume = 0.6f;
        yield return new WaitForSeconds(2f);
        HeroCar.GetComponent<AudioSource>().volume = 0.2f;
        AllPaths.mee.soundHolder2.GetComponent<AudioSource>().clip = AllPaths.mee.sierene;
        AllPaths.mee.soundHolder2.GetComponent<AudioSource>().Play();
        AllPaths.mee.soundHolder2.GetComponent<AudioSource>().volume = 0.3f;
    }

    IEnumerator callingNewTheiff()
    {
        // Delay before AllPaths chooses and calls the next thief.
        yield return new WaitForSeconds(5f);
        AllPaths.mee.CallTheNewTheif();
    }

    IEnumerator clicknowaa()
    {
        yield return new WaitForSeconds(0.5f);
        clicknow = true;
    }

    /// <summary>
    /// Two seconds after a crash, shows the retry panel, switches off this object, silences the
    /// camera, the car and the second sound holder, and plays the levelup clip on the first.
    /// </summary>
    IEnumerator tryagainshow()
    {
        yield return new WaitForSeconds(2f);
        TryagainHolder.SetActive(true);
        gameObject.SetActive(false);
        mee.GetComponent<AudioSource>().volume = 0f;
        AllPaths.mee.soundHolder1.GetComponent<AudioSource>().clip = AllPaths.mee.levelup;
        AllPaths.mee.soundHolder1.GetComponent<AudioSource>().Play();
        AllPaths.mee.soundHolder1.GetComponent<AudioSource>().volume = 0.8f;

        carControlls.mee.GetComponent<AudioSource>().volume = 0f;
        AllPaths.mee.soundHolder2.GetComponent<AudioSource>().volume = 0f;
    }

    /// <summary>
    /// Sets stopthiscamera after a 1 s delay; once it is true, the crash branch in Update no longer
    /// runs.
    /// </summary>
    IEnumerator stopcamera()
    {
        yield return new WaitForSeconds(1f);
        stopthiscamera = true;
    }
}

/*
 * Runs the level-fail results screen. Start fits the button textures, sizes the total-money label
 * and starts a coroutine that shows a popup ad and then, 0.2 seconds later, a second ad. Each
 * frame, once the follow camera reports it has stopped, a one-time block hides the play controls,
 * lays out and fills the stat labels, adds the time bonus and level score to the saved coin total
 * and animates that total onto the label. A left mouse press is hit-tested against the retry,
 * more-games, home and share buttons.
 */
using System.Collections;
using UnityEngine;
using Globals.Interface;

public class TryagainGui_page : MonoBehaviour {
  public GUITexture moregamesGui;
  public GUITexture ContinueGui;
  public GUITexture BackGui;
  public GUIText LevelScore;
  public GUIText TotalDistanceText;
  public GUIText ScoreeText;
  public GUIText OvertakesText;
  public GUIText TimeBonusText;
  private GUITexture Criminlescaped_guii;
  private GUITexture Scorebox2_gui;
  public GUITexture yourScore;
  public GUITexture HomeGui;
  private GUITexture chaseagain_gui;
  public GUITexture MoreGui;
  private GUITexture share_gui;
  private GameObject Playareacontrols;
  public static bool fromfail;
  private GUITexture UpgradeNoww;
  public static bool showupgradefromtry;
  private GUITexture home_gui;
  private GUITexture more_gui;

  /// <summary>
  /// Static handle, set in Start, that lets other scripts reach the live screen.
  /// </summary>
  public static TryagainGui_page mee = null;

  /// <summary>
  /// Guards the one-time results setup in Update; Start resets it to true.
  /// </summary>
  private bool runonce = true;

  private void Start() {
    mee = this;
    this.runonce = true;
    fromfail = true;

    this.share_gui = GUIUtils.FindAndFit("share_gui");

    showupgradefromtry = false;
    this.Playareacontrols = GameObject.Find("NewPlayareabtns");
    this.Invoke("delaySubmitScore", 0.5f);

    this.Criminlescaped_guii = GUIUtils.FindAndFit("Criminlescaped_guii");
    this.chaseagain_gui = GUIUtils.FindAndFit("chaseagain_gui");
    this.Scorebox2_gui = GUIUtils.FindAndFit("Scorebox2_gui");
    this.home_gui = GUIUtils.FindAndFit("home_gui");
    this.more_gui = GUIUtils.FindAndFit("more_gui");

    // Font size and position scale with the screen, e.g. at 1000 px wide the font is 40.
    this.LevelScore.fontSize = Screen.width / 25;
    this.LevelScore.pixelOffset = new Vector2(
        Screen.width / 2.1f , Screen.height / 1.7f);

    this.adsShowPopUp();
  }

  public void adsShowPopUp() {
    this.StartCoroutine(this.RequestToLoadAdsLoss());
  }

  private IEnumerator RequestToLoadAdsLoss() {
    Debug.Log("RequestToLoadAdsLoss");
    // Each ad call is skipped when no ads manager instance exists.
    if (OBMENOAdsManager.Instance) {
      OBMENOAdsManager.Instance.ShowPopupAd(GameState.LEVEL_FAIL);
    }

    yield return new WaitForSeconds(0.2f);

    if (OBMENOAdsManager.Instance) {
      OBMENOAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
    }
  }

  private void addDelayLCompl() {
  }

  private void delaySubmitScore() {
  }

  private void loadonclick(Vector2 position) {
    fromfail = true;
    // The buttons are tested independently, not with else, so a point inside overlapping rects
    // triggers each of them. Retry and Home both load the "loading" scene with a target level name
    // and reset the caught-criminal count.
    if (chaseagain_gui.GetScreenRect().Contains(position)) {
      Loading.loadNow = false;
      Loading.levelName = "MainGame";
      Application.LoadLevel("loading");
      HighwayMenu.KilledTheifs = 0;
    }

    if (more_gui.GetScreenRect().Contains(position)) {
      if (OBMENOAdsManager.Instance) {
        OBMENOAdsManager.Instance.ShowMoreGames();
      }
      Debug.Log("moreGames");
    }

    if (this.home_gui.GetScreenRect().Contains(position)) {
      Loading.loadNow = false;
      Loading.levelName = "Menu";
      Application.LoadLevel("loading");
      HighwayMenu.KilledTheifs = 0;
    }

    if (share_gui.GetScreenRect().Contains(position)) {
      if (OBMENOAdsManager.Instance) {
        OBMENOAdsManager.Instance.Share();
      }
    }
  }

  private void Update() {
    // The stats are read only after the camera stop flag is set, meaning play has ended.
    if (camfollow.mee.stopthiscamera && this.runonce) {
      Playareacontrols.SetActive(false);

      ScoreeText.fontSize = Screen.width / 30;
      ScoreeText.pixelOffset = new Vector2(Screen.width / 1.8f, Screen.height / 2.2f);
      TotalDistanceText.fontSize = Screen.width / 30;
      TotalDistanceText.pixelOffset = new Vector2(Screen.width / 1.8f, Screen.height / 2.8f);
      OvertakesText.fontSize = Screen.width / 35;
      OvertakesText.pixelOffset = new Vector2(Screen.width / 1.8f, Screen.height / 3.8f);
      TimeBonusText.fontSize = Screen.width / 35;
      TimeBonusText.pixelOffset = new Vector2(Screen.width / 1.8f, Screen.height / 5.6f);

      ScoreeText.text = "Criminals Caught : " + HighwayMenu.KilledTheifs;
      TotalDistanceText.text = "Total Distance : " + carControlls.mee.LevelDistance + " km";

      OvertakesText.text = "Close OverTakes : " + carControlls.mee.CloseOverTakes;
      // The bonus is two coins per displayed second, e.g. 1 min 15 s gives 2*(60+15)=150.
      TimeBonusText.text = "Time Bonus : $" + (2 * (camfollow.displayMinutes * 60 + camfollow.displaySeconds)).ToString();

      // Adds the bonus plus the level score to the running total. Because runonce is cleared
      // afterwards, the credit happens once per screen load.
      HighwayMenu.HighWayTotalCoins = HighwayMenu.HighWayTotalCoins + (2 * (camfollow.displayMinutes * 60 + camfollow.displaySeconds) + carControlls.mee.levelScore);
      // Converts the total to an int through its string form before saving it to PlayerPrefs.
      PlayerPrefs.SetInt(gameEnum.TotalCoins, int.Parse(HighwayMenu.HighWayTotalCoins.ToString()));
      PlayerPrefs.Save();
      LevelScore.text = string.Empty;
      // Counts the label up from 0 to the saved total over 2 seconds after a 1 second delay,
      // passing each value to tweenOnUpdateCallBack.
      iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", PlayerPrefs.GetInt(gameEnum.TotalCoins), "time", 2f, "onupdatetarget", this.gameObject, "onupdate",
      "tweenOnUpdateCallBack", "easetype", iTween.EaseType.easeOutQuad, "delay", 1));
      runonce = false;
    }

    if (Input.GetMouseButtonDown(0)) {
      this.loadonclick(Input.mousePosition);
    }
  }

  /// <summary>
  /// Receives each intermediate value from iTween's onupdate.
  /// </summary>
  private void tweenOnUpdateCallBack(int coins) {
    this.LevelScore.text = "Total Money $" + coins;
  }
}

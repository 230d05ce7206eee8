/*
 * Checks the Menu, NewMenu, LevelFail and loading scenes through GameRun runs, reading GUI texture
 * flags, active views, PlayerPrefs and the menu scripts' statics. Fresh starts a run in LevelFail
 * so a test can first set PlayerPrefs or statics and only then open the scene it checks with Load,
 * which loads the scene and runs one frame. Arrow builds click-and-wait steps for the car browser,
 * and ToUpgrade walks NewMenu from the tap prompt through options and game mode to the upgrade
 * view. Lines counts exact output lines, so a test can tell how many scene loads happened.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Starting in LevelFail lets a test change PlayerPrefs or statics before the scene under test
	/// loads.
	/// </summary>
	static GameRun Fresh() { return new GameRun("LevelFail"); }

	static void Load(string scene) { Engine.LoadScene(scene); Engine.Frame(); }

	static void Coins(int coins) { PlayerPrefs.SetInt(gameEnum.TotalCoins, coins); PlayerPrefs.SetInt("SetPlayerPrefs", -1); }

	/// <summary>
	/// Lines are trimmed before comparing, so a \r left by AppendLine does not stop a match.
	/// </summary>
	static int Lines(GameRun run, string line) { return run.Out.Split('\n').Count(l => l.Trim() == line); }

	/// <summary>
	/// Each click is followed by 2.5 s because CarPageGuards shows that a second arrow click 2 s
	/// after the first has no effect.
	/// </summary>
	static string[] Arrow(string name, int times)
	{
		List<string> steps = new List<string>();
		for (int i = 0; i < times; i++) steps.AddRange(new[] { "click " + name, "wait 2.5" });
		return steps.ToArray();
	}

	/// <summary>
	/// Reads the GUITexture's enabled flag, while Active reads whether the object is active in the
	/// hierarchy.
	/// </summary>
	static bool On(GameRun run, string name) { return run.Get<GUITexture>(name).enabled; }

	static bool Active(GameRun run, string name) { return run.Obj(name).activeInHierarchy; }

	/// <summary>
	/// From NewMenu's start: the tap prompt appears after about 7 s, then options, game mode and
	/// upgrade each need their wait to become active.
	/// </summary>
	static readonly string[] ToUpgrade = { "wait 7.1", "click TapToCont", "wait 1", "click OptionsContinue", "wait 1", "click OptionsContinue", "wait 1.5" };

	[Fact]
	public void MenuOpensWithSavedCoinsAndGrantsFirstRunOnce()
	{
		// With no saved data the menu grants and shows 1000; a reload with 4321 saved keeps 4321,
		// so the grant is not repeated.
		GameRun run = new GameRun("Menu");
		Assert.Equal("$ 1000", run.Get<GUIText>("AvailableMoney_txt").text);
		Assert.Equal(1000, PlayerPrefs.GetInt(gameEnum.TotalCoins));
		PlayerPrefs.SetInt(gameEnum.TotalCoins, 4321);
		Load("Menu");
		Assert.Equal("$ 4321", run.Get<GUIText>("AvailableMoney_txt").text);
		Assert.Equal(4321, PlayerPrefs.GetInt(gameEnum.TotalCoins));
		run.NoErrors();
	}

	[Fact]
	public void BrowsingPoliceCars()
	{
		GameRun run = Fresh();
		// Car 2 is marked owned first. Prev from car 0 reaches car 1 (50000, buy and cost shown),
		// then owned car 2 (play shown); five more prev steps reach car 6 at 350000, and seven
		// next steps return to car 0, where next is hidden.
		PlayerPrefs.SetString(gameEnum.car2, "true");
		Load("Menu");
		run.Do("click BTN_Play", "wait 4", "click prevarrow", "wait 2.5");
		Assert.Equal(1, HighwayMenu.PoliceCarNumber);
		Assert.Equal("$ 50000", run.Get<GUIText>("carCost_txt").text);
		Assert.True(On(run, "buyCar_gui") && On(run, "costbox_gui") && !On(run, "play_gui"));
		run.Do("click prevarrow", "wait 2.5");
		Assert.True(On(run, "play_gui") && !On(run, "buyCar_gui") && !On(run, "costbox_gui"));
		run.Do(Arrow("prevarrow", 5));
		Assert.Equal(6, HighwayMenu.PoliceCarNumber);
		Assert.Equal("$ 350000", run.Get<GUIText>("carCost_txt").text);
		run.Do(Arrow("nextarrow", 7));
		Assert.Equal(0, HighwayMenu.PoliceCarNumber);
		Assert.True(On(run, "play_gui") && !On(run, "nextarrow"));
		run.NoErrors();
	}

	[Fact]
	public void BuyingACar()
	{
		GameRun run = Fresh();
		// Prefs go to a temporary file so the purchase can be read back after reopening it;
		// exactly 50000 buys car 1 and leaves 0, while 49999 changes neither coins, the car key
		// nor CarsBuyed[1].
		string file = System.IO.Path.GetTempFileName();
		PlayerPrefs.Open(file);
		Coins(50000);
		Load("Menu");
		run.Do("click BTN_Play", "wait 4", "click prevarrow", "wait 2.5", "click buyCar_gui");
		// The game is killed after the buy: what was saved comes back.
		PlayerPrefs.Open(file);
		System.IO.File.Delete(file);
		Assert.Equal(0, PlayerPrefs.GetInt(gameEnum.TotalCoins));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.car1));
		Assert.Equal("$ 0", run.Get<GUIText>("AvailableMoney_txt").text);
		Assert.True(On(run, "play_gui") && !On(run, "buyCar_gui"));
		run.NoErrors();
		run = Fresh();
		Coins(49999);
		Load("Menu");
		run.Do("click BTN_Play", "wait 4", "click prevarrow", "wait 2.5", "click buyCar_gui");
		Assert.Equal(49999, PlayerPrefs.GetInt(gameEnum.TotalCoins));
		Assert.Equal("", PlayerPrefs.GetString(gameEnum.car1));
		Assert.Equal(0, HighwayMenu.CarsBuyed[1]);
		Assert.True(On(run, "buyCar_gui") && !On(run, "play_gui"));
		run.NoErrors();
	}

	[Fact]
	public void PlayLoadsMainGameWithChosenCarAndLoadingWorksTwice()
	{
		GameRun run = Fresh();
		// With car 1 owned and shown, play loads MainGame with HeroCar1(Clone); going home from
		// pause later adds a second "scene loading" line and ends in Menu.
		PlayerPrefs.SetString(gameEnum.car1, "true");
		Load("Menu");
		run.Do("click BTN_Play", "wait 4", "click prevarrow", "wait 2.5", "click play_gui", "wait 1");
		Assert.Contains("scene loading\nscene MainGame", run.Out.Replace("\r", ""));
		Assert.Equal("MainGame", Engine.SceneName);
		Assert.Equal("HeroCar1(Clone)", camfollow.mee.HeroCar.name);
		run.Do("click skip_gui", "wait 2", "click chase_gui", "wait 4.5", "click pausegui", "wait 1", "click pausehome", "wait 1");
		Assert.Equal(2, Lines(run, "scene loading"));
		Assert.Equal("Menu", Engine.SceneName);
		run.NoErrors();
	}

	[Fact]
	public void MoreGamesAndShareReachAds()
	{
		GameRun run = new GameRun("Menu");
		// More games in Menu and share on the try-again screen each print an ads line, and share
		// prints nothing before its click.
		run.Do("click BTN_MoreGame");
		Assert.Contains("ads: ShowMoreGames", run.Out);
		run.NoErrors();
		run = GameRun.Chase();
		// Health is set to 0 through the hero's own carControlls so the car placed 10 ahead ends
		// the chase when struck.
		run.Hero.GetComponent<carControlls>().HealthBar_go.transform.localScale = new Vector3(1, 1, 0);
		GameObject car = enemycars.mee.EnemyCars_go[7];
		car.transform.position = run.Hero.transform.position + new Vector3(10, 0, 0);
		car.SetActive(true);
		run.Do("key Up 1", "wait 3");
		Assert.True(Active(run, "TryagainHolder"));
		Assert.DoesNotContain("ads: Share", run.Out);
		run.Do("click share_gui");
		Assert.Contains("ads: Share", run.Out);
		run.NoErrors();
	}

	[Fact]
	public void NewMenuTapPromptOpensOptions()
	{
		GameRun run = new GameRun("NewMenu");
		// The tap prompt shows between 6.9 and 7.1 s; after a tap the options view becomes active
		// between 0.9 and 1 s and the prompt hides.
		run.Do("wait 6.9");
		Assert.False(On(run, "TapToCont"));
		run.Do("wait 0.2");
		Assert.True(On(run, "TapToCont"));
		run.Do("click TapToCont", "wait 0.9");
		Assert.False(Active(run, "OptionsHolder"));
		run.Do("wait 0.1");
		Assert.True(Active(run, "OptionsHolder"));
		Assert.False(On(run, "TapToCont"));
		run.NoErrors();
	}

	[Fact]
	public void OptionsChoicesAndViewNavigation()
	{
		GameRun run = new GameRun("NewMenu");
		// Clicks set control 1 for wheel, 2 for arrows and 0 for tilt, and hand 1 for left and 0
		// for right.
		run.Do("wait 7.1", "click TapToCont", "wait 1", "click wheel_gui", "click lefthand_gui");
		Assert.Equal(1, OptionGui_page.controlNum);
		Assert.Equal(1, OptionGui_page.handNum);
		run.Do("click arrows_gui", "click righthand_gui");
		Assert.Equal(2, OptionGui_page.controlNum);
		Assert.Equal(0, OptionGui_page.handNum);
		run.Do("click tilt_gui");
		Assert.Equal(0, OptionGui_page.controlNum);
		// Game mode becomes active between 0.9 and 1 s after continue; the upgrade view, after the
		// second continue from options, between 1.4 and 1.5 s.
		run.Do("click OptionsContinue", "wait 0.9");
		Assert.False(Active(run, "GamemodeHolder"));
		run.Do("wait 0.1");
		Assert.True(Active(run, "GamemodeHolder"));
		run.Do("click OptionsBack", "wait 1");
		Assert.True(Active(run, "OptionsHolder") && !Active(run, "GamemodeHolder"));
		run.Do("click OptionsContinue", "wait 1", "click OptionsContinue", "wait 1.4");
		Assert.False(Active(run, "UpgradeHolder"));
		run.Do("wait 0.1");
		Assert.True(Active(run, "UpgradeHolder") && !Active(run, "GamemodeHolder"));
		run.Do("click UpgradeBack", "wait 1");
		Assert.True(Active(run, "GamemodeHolder") && !Active(run, "UpgradeHolder"));
		run.NoErrors();
	}

	[Fact]
	public void UpgradeContinueLoadsMainGameAndUnlocksAreRead()
	{
		GameRun run = Fresh();
		// Unlocks stored as "true" strings are read into carPaint's arrays when NewMenu loads; the
		// sum of 4 shows no other entry is set.
		foreach (string key in new[] { gameEnum.car3, gameEnum.Paint2, gameEnum.Rim4, gameEnum.Tatoo8 })
			PlayerPrefs.SetString(key, "true");
		Load("NewMenu");
		Assert.Equal(1, carPaint.IsVehiclesBuyed[3]);
		Assert.Equal(1, carPaint.IsColorBuyed[2]);
		Assert.Equal(1, carPaint.IsRimsBuyed[4]);
		Assert.Equal(1, carPaint.IsVinylsBuyed[8]);
		Assert.Equal(4, carPaint.IsVehiclesBuyed.Sum() + carPaint.IsColorBuyed.Sum() + carPaint.IsRimsBuyed.Sum() + carPaint.IsVinylsBuyed.Sum());
		run.Do(ToUpgrade);
		run.Do("click UpgradeContinue", "wait 0.1");
		Assert.Contains("scene loading\nscene MainGame", run.Out.Replace("\r", ""));
		Assert.Equal("MainGame", Engine.SceneName);
		run.NoErrors();
	}

	[Fact]
	public void LoadingLoadsNamedLevelOnce()
	{
		GameRun run = Fresh();
		// loading loads levelName once and sets loadNow; with loadNow left true, a second load of
		// loading stays in loading.
		Loading.levelName = "NewMenu";
		Load("loading");
		run.Do("wait 1");
		Assert.Equal(1, Lines(run, "scene NewMenu"));
		Assert.Equal("NewMenu", Engine.SceneName);
		Assert.True(Loading.loadNow);
		Load("loading");
		run.Do("wait 1");
		Assert.Equal("loading", Engine.SceneName);
		run.NoErrors();
	}

	[Fact]
	public void LevelFailPlayLoadsNewMenu()
	{
		GameRun run = new GameRun("LevelFail");
		// A click at screen point 20, 700 keeps LevelFail; only the play button leaves for
		// NewMenu.
		run.Do("click 20 700");
		Assert.Equal("LevelFail", Engine.SceneName);
		run.Do("click play");
		Assert.Equal("NewMenu", Engine.SceneName);
		run.NoErrors();
	}

	[Fact]
	public void ButtonCalculationsGiveCommentValues()
	{
		// Runs with no GameRun of its own; only the four statics this one call writes are checked.
		guiControl.buttoncalculations(200, 100, 1000, 500);
		Assert.Equal(2f, guiControl.xval);
		Assert.Equal(100f, guiControl.xdashval);
		Assert.Equal(5f, guiControl.ydashval);
		Assert.Equal(10f, guiControl.zval);
	}

	[Fact]
	public void CarPageGuards()
	{
		GameRun run = new GameRun("Menu");
		// Next at car 0 and buying car 0 do nothing; a second prev 2 s after the first is ignored,
		// and play on unowned car 1 stays in Menu with the coins unchanged.
		run.Do("click BTN_Play", "wait 4", "click nextarrow", "click buyCar_gui");
		Assert.Equal(0, HighwayMenu.PoliceCarNumber);
		Assert.Equal("", PlayerPrefs.GetString(gameEnum.car0));
		run.Do("click prevarrow", "wait 2", "click prevarrow", "wait 0.5");
		Assert.Equal(1, HighwayMenu.PoliceCarNumber);
		run.Do("click play_gui", "wait 1");
		Assert.Equal("Menu", Engine.SceneName);
		Assert.Equal(1000, PlayerPrefs.GetInt(gameEnum.TotalCoins));
		run.NoErrors();
	}

	[Fact]
	public void NewMenuGuards()
	{
		GameRun run = new GameRun("NewMenu");
		// A tap at 3 s, before the prompt shows, opens nothing; once game mode is showing, clicks
		// on option buttons leave controlNum and handNum at 0.
		run.Do("wait 3", "click TapToCont", "wait 2");
		Assert.False(Active(run, "OptionsHolder"));
		run.Do("wait 2.2", "click TapToCont", "wait 1", "click OptionsContinue", "wait 1", "click wheel_gui", "click lefthand_gui");
		Assert.True(Active(run, "GamemodeHolder"));
		Assert.Equal(0, OptionGui_page.controlNum);
		Assert.Equal(0, OptionGui_page.handNum);
		run.NoErrors();
	}

	[Fact]
	public void ComingBackFromFailOpensViewsByItself()
	{
		GameRun run = Fresh();
		// fromfail is cleared on load and options open by 1.1 s, with no tap prompt 7 s later;
		// with showupgradefromtry as well, upgrade opens on the paint board, and its back button
		// reloads NewMenu and clears both flags.
		TryagainGui_page.fromfail = true;
		Load("NewMenu");
		Assert.False(TryagainGui_page.fromfail);
		run.Do("wait 1.1");
		Assert.True(Active(run, "OptionsHolder"));
		run.Do("wait 7");
		Assert.False(On(run, "TapToCont"));
		run.NoErrors();
		run = Fresh();
		TryagainGui_page.fromfail = TryagainGui_page.showupgradefromtry = true;
		Load("NewMenu");
		run.Do("wait 1.6");
		Assert.True(Active(run, "UpgradeHolder") && On(run, "UpgradePaintBoard") && !On(run, "UpgradeRimBoard"));
		run.Do("click UpgradeBack");
		Assert.Equal(2, Lines(run, "scene NewMenu"));
		Assert.False(TryagainGui_page.fromfail || TryagainGui_page.showupgradefromtry);
		Assert.False(Active(run, "UpgradeHolder") || Active(run, "GamemodeHolder"));
		run.NoErrors();
	}
}

/*
 * Drives the MainGame chase through scripted GameRun commands and checks the scripts' statics,
 * object states and printed output after each step. Small static helpers read or set the police
 * car's health (the z scale of its health bar), its position, its x velocity and the booster bar's
 * height. Other helpers place traffic cars or pickups relative to the police car. Most tests start
 * from GameRun.Quiet, which has switched off the game's own traffic and pickups, so whatever a
 * test places is the only thing in play. Each new GameRun resets every script static and
 * PlayerPrefs, so a test may start a second run part-way through.
 */
using UnityEngine;
using Xunit;

public class ChaseTests
{
	/// <summary>
	/// Read from carControlls.mee on every access rather than cached, so it follows whatever mee
	/// holds after a scene load.
	/// </summary>
	static carControlls Car { get { return carControlls.mee; } }
	/// <summary>
	/// Traffic expects this to read 0.4 after a run's first hit, and SmokeOnlyOnHitsUnderHealth015
	/// expects a hit to take it from 0.2 to 0.1.
	/// </summary>
	static float Hp { get { return Car.HealthBar_go.transform.localScale.z; } }
	/// <summary>
	/// Replaces the whole scale with x and y at 1, so only z carries the health value.
	/// </summary>
	static void SetHp(float z) { Car.HealthBar_go.transform.localScale = new Vector3(1, 1, z); }
	static Vector3 Pos(GameRun r) { return r.Hero.transform.position; }
	static float Vx(GameRun r) { return r.Hero.GetComponent<Rigidbody>().velocity.x; }
	/// <summary>
	/// Booster fill is the pixel inset height; Driving expects 100 to fall to about 55 in 0.5 s of
	/// boost, about 90 per second.
	/// </summary>
	static float Bar { get { return camfollow.mee.Booster_Bar.pixelInset.height; } }
	/// <summary>
	/// Only the height of this 32-wide rect at the origin is read back by Bar.
	/// </summary>
	static void SetBar(float h) { camfollow.mee.Booster_Bar.pixelInset = new Rect(0, 0, 32, h); }

	// Traffic car n at the police car + dx, dz; with rel, it keeps x speed rel below the police car.
	static GameObject Put(GameRun r, int n, float dx, float dz, float rel = -1)
	{
		// Cars are found by name, and the position is set before SetActive(true) so the car
		// appears at the new spot.
		GameObject car = r.Obj("EnemyCar" + n);
		car.transform.position = Pos(r) + new Vector3(dx, 0, dz);
		car.SetActive(true);
		// rel defaults to -1, which leaves enemycarMovement driving the car; any rel of 0 or more
		// turns that script off and fixes the x speed, e.g. police at 60 and rel 20 gives the car
		// 40.
		if (rel >= 0)
		{
			car.GetComponent<enemycarMovement>().enabled = false;
			car.GetComponent<Rigidbody>().velocity = new Vector3(Vx(r) - rel, 0, 0);
		}
		return car;
	}

	static void Ahead(GameRun r, string pickup)
	{
		// 6 ahead along x in the police car's own lane, so the forward-moving car reaches the
		// pickup within the half-second waits the tests use.
		r.Obj(pickup).transform.position = Pos(r) + new Vector3(6, 0, 0);
		r.Obj(pickup).SetActive(true);
	}

	/// <summary>
	/// By the option clicks in MenuTests, control 0 is tilt, 1 wheel and 2 arrows; hand 1 is left
	/// and 0 right.
	/// </summary>
	static GameRun Android(int control, int hand)
	{
		GameRun run = new GameRun("MainGame", android: true);
		// The options are set after the constructor because it resets every script static to its
		// first value; the reload then starts the scene with these options.
		OptionGui_page.controlNum = control;
		OptionGui_page.handNum = hand;
		Application.LoadLevel("MainGame");
		// The same skip, briefing and chase sequence as GameRun.Chase, run on the reloaded scene.
		return run.Do("wait 0.1", "click skip_gui", "wait 2", "click chase_gui", "wait 4.5");
	}

	/// <summary>
	/// Ends a chase by crashing: a coin is taken, health is set to 0 and a car ahead is struck; the
	/// 3 s wait leaves the try-again screen up.
	/// </summary>
	static GameRun Crashed()
	{
		GameRun run = GameRun.Quiet();
		Ahead(run, "Coinss");
		run.Do("wait 0.5");
		// TryAgainScreen expects the saved total to be this 500 plus 2 per remaining second plus
		// the coin's 10.
		HighwayMenu.HighWayTotalCoins = 500;
		SetHp(0);
		// No rel, so the car keeps its own movement; 12 ahead on the same z is close enough to be
		// struck within the wait.
		Put(run, 1, 12, 0);
		return run.Do("wait 3");
	}

	[Fact]
	public void ChaseStart()
	{
		// plays 0 means no earlier chase, so the tutorial (InHelp) runs; the constructor's first
		// frame has already raised the stored count to 1.
		GameRun run = new GameRun("MainGame", plays: 0);
		Assert.True(camfollow.InHelp);
		Assert.Equal(1, PlayerPrefs.GetInt(gameEnum.Noofplays));
		// Skip is disabled during help, so clicking it prints nothing.
		Assert.False(AllPaths.mee.skip_gui.enabled);
		run.Do("click skip_gui", "wait 1.5");
		Assert.DoesNotContain("skip", run.Out);
		// The help panels slide: help sits at x 0.2 after 1.5 s, and by 4.5 s help2 has taken that
		// spot while help has moved to negative x.
		Assert.Equal(0.2f, run.Obj("help").transform.position.x, 3);
		run.Do("wait 3");
		Assert.Equal(0.2f, run.Obj("help2").transform.position.x, 3);
		Assert.True(run.Obj("help").transform.position.x < 0);
		// InHelp still holds after 13.4 s of waits (1.5 + 3 + 8.9) and has ended by 13.6 s, with
		// the holder hidden and skip enabled.
		run.Do("wait 8.9");
		Assert.True(camfollow.InHelp);
		run.Do("wait 0.2");
		Assert.False(camfollow.InHelp);
		Assert.False(run.Obj("HelpHolder").activeSelf);
		Assert.True(AllPaths.mee.skip_gui.enabled);
		run.NoErrors();
		// A second run with plays 1 shows no help and counts the play up to 2.
		run = new GameRun("MainGame", plays: 1);
		Assert.False(camfollow.InHelp);
		Assert.False(run.Obj("HelpHolder").activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt(gameEnum.Noofplays));
		run.NoErrors();
	}

	[Fact]
	public void Mission()
	{
		// On a later play skip is enabled, prints skip and starts the agent's briefing
		// (AssigingTask).
		GameRun run = new GameRun("MainGame").Do("click skip_gui");
		Assert.Contains("skip", run.Out);
		Assert.False(AllPaths.mee.skip_gui.enabled);
		Assert.True(camfollow.AssigingTask);
		run.Do("wait 2");
		Assert.Contains("CommingAgain", run.Out);
		Assert.StartsWith("The FBI most wanted terrorists", run.Get<GUIText>("AgentText").text);
		// Within 2 s chase_gui has slid to y 0.12–0.13, and the police car stays disabled until
		// the chase starts.
		Assert.InRange(run.Obj("chase_gui").transform.position.y, 0.12f, 0.13f);
		Assert.False(Car.enabled);
		run.Do("click chase_gui");
		Assert.Contains("OnRaceStart", run.Out);
		Assert.False(camfollow.AssigingTask);
		run.Do("wait 1");
		// The thief camera shows first; 3.8 s after the chase click the car is still disabled and
		// standing, and by 4.2 s it is enabled, the camera is back and it moves forward.
		Assert.True(AllPaths.CamTargettoTheif);
		Assert.True(Car.thiefCamera.activeSelf);
		run.Do("wait 2.8");
		Assert.False(Car.enabled);
		Assert.Equal(0, Vx(run));
		run.Do("wait 0.4");
		Assert.True(Car.enabled);
		Assert.False(AllPaths.CamTargettoTheif);
		Assert.True(Vx(run) > 0);
		run.NoErrors();
	}

	[Fact]
	public void Driving()
	{
		// Steering runs along z with Left toward +z: 1.5 s of Left ends at z 5–5.2, then 2 s of
		// Right ends near -5.2.
		GameRun run = GameRun.Quiet().Do("key Left 1.5");
		Assert.InRange(Pos(run).z, 5f, 5.2f);
		run.Do("key Right 2");
		Assert.InRange(Pos(run).z, -5.3f, -5.1f);
		// Boost holds the x speed at exactly 80; the bar drains at about 90 per second, from 100
		// to 55 in 0.5 s and from 55 to 19 in 0.4 s.
		SetBar(100);
		run.Do("hold GDrivee 0.5");
		Assert.Equal(80, Vx(run));
		Assert.InRange(Bar, 54.9f, 55.1f);
		run.Do("key Up 0.4");
		Assert.True(multitouch.TouchBoosterEnable);
		Assert.Equal(80, Vx(run));
		Assert.InRange(Bar, 18.9f, 19.1f);
		// Braking takes carControlls.speed down to 5; a second after release it has climbed back
		// to 9–10, and holding Gbrake returns it to 5.
		run.Do("key Down 2");
		Assert.Equal(5, carControlls.speed);
		Assert.InRange(Vx(run), 5, 6);
		run.Do("wait 1");
		Assert.InRange(carControlls.speed, 9, 10);
		run.Do("hold Gbrake 0.5");
		Assert.Equal(5, carControlls.speed);
		run.NoErrors();
	}

	[Fact]
	public void DrivingOnAndroid()
	{
		GameRun run = GameRun.Chase(android: true);
		float z = Pos(run).z;
		// Tilt 0.3 for 0.5 s moves the car about 5.7–6.1 toward -z.
		run.Do("tilt 0.3", "wait 0.5");
		Assert.InRange(Pos(run).z, z - 6.1f, z - 5.7f);
		run = Android(2, 1);
		// With hand 1 the drive button is on the right half of the screen; in the later hand 0 run
		// it is on the left.
		Assert.True(run.Get<GUITexture>("GDrivee").GetScreenRect().x > Screen.width / 2);
		z = Pos(run).z;
		// Arrows: 0.5 s of Left_arrow moves about +3.9, then 1 s of Right_arrow ends about 4 below
		// the start, about 7.9 covered in that second.
		run.Do("hold Left_arrow 0.5");
		Assert.InRange(Pos(run).z, z + 3.7f, z + 4.1f);
		run.Do("hold Right_arrow 1");
		Assert.InRange(Pos(run).z, z - 4.3f, z - 3.7f);
		run.NoErrors();
		run = Android(1, 0);
		Assert.True(run.Get<GUITexture>("GDrivee").GetScreenRect().x < Screen.width / 2);
		z = Pos(run).z;
		// Wheel: a 300-pixel drag to the right held over 1 s keeps the wheel at -60 and steers
		// toward -z; 0.3 s after release the wheel is centred and z no longer changes.
		run.Do("drag 1000 150 1300 150 1");
		Assert.Equal(-60, steerworking.wheelAngle);
		Assert.True(Pos(run).z < z - 2);
		run.Do("wait 0.3");
		Assert.Equal(0, steerworking.wheelAngle);
		z = Pos(run).z;
		run.Do("wait 0.5");
		Assert.Equal(z, Pos(run).z, 3);
		run.NoErrors();
	}

	[Fact]
	public void Traffic()
	{
		// The game's own traffic is off 3.5 s after the chase click; by 4.5 s generation is on and
		// EnemyCar5 is 130–150 ahead.
		GameRun run = new GameRun("MainGame").Do("click skip_gui", "wait 2", "click chase_gui", "wait 3.5");
		Assert.False(run.Obj("EnemyCar5").activeSelf);
		run.Do("wait 1");
		Assert.True(enemycars.makeCarsGenerate);
		Assert.True(run.Obj("EnemyCar5").activeSelf);
		Assert.InRange(run.Obj("EnemyCar5").transform.position.x - Pos(run).x, 130, 150);
		run = GameRun.Quiet();
		// Close overtakes 3 to the side score by speed gap: 50 slower gives 100, 20 slower gives
		// 250, for 350 in total and 2 overtakes counted.
		Put(run, 1, 10, 3, 50);
		run.Do("wait 1");
		Assert.Equal(100, Car.levelScore);
		Assert.Contains("coming pointss100", run.Out);
		Put(run, 2, 10, -3, 20);
		run.Do("wait 1");
		Assert.Equal(350, Car.levelScore);
		Assert.Contains("coming pointss250", run.Out);
		Assert.Equal(2, Car.CloseOverTakes);
		// A car straight ahead is struck and health reads 0.4; from 0.1 the next hit reaches 0,
		// and try-again is not shown yet.
		Put(run, 3, 12, 0);
		run.Do("wait 1");
		Assert.Equal(0.4f, Hp, 4);
		SetHp(0.1f);
		Put(run, 4, 12, 0);
		run.Do("wait 1");
		Assert.Equal(0, Hp, 4);
		Assert.False(run.Obj("TryagainHolder").activeSelf);
		// A hit at zero health ends the chase within 2.5 s: controls off, try-again shown with 0
		// criminals caught and the 2 overtakes.
		Put(run, 5, 12, 0);
		run.Do("wait 2.5");
		Assert.False(Car.controls);
		Assert.True(run.Obj("TryagainHolder").activeSelf);
		Assert.Equal("Criminals Caught : 0", run.Get<GUIText>("ScoreeText").text);
		Assert.Equal("Close OverTakes : 2", run.Get<GUIText>("OvertakesText").text);
		run.NoErrors();
	}

	[Fact]
	public void Pickups()
	{
		GameRun run = GameRun.Quiet();
		// A coin adds 10 to the level score and hides itself; a timer sets the countdown to 20.
		Ahead(run, "Coinss");
		run.Do("wait 0.5");
		Assert.Equal(10, Car.levelScore);
		Assert.False(run.Obj("Coinss").activeSelf);
		Ahead(run, "Timerr");
		run.Do("wait 0.5");
		Assert.Equal(20, camfollow.countDownSeconds);
		// The booster sets health from 0.2 to 0.5 and moves its pickup to y -30; a hit while
		// boosting costs no health, sets InboostHited, and the police car ends over 20 faster than
		// before the pickup.
		SetHp(0.2f);
		float speed = Vx(run);
		Ahead(run, "Boosterr");
		run.Do("wait 0.3");
		Assert.True(carControlls.BoosterIs);
		Assert.Equal(0.5f, Hp);
		Assert.Equal(-30, run.Obj("Boosterr").transform.position.y);
		Put(run, 1, 15, 0);
		run.Do("wait 1");
		Assert.True(Vx(run) > speed + 20);
		Assert.Equal(0.5f, Hp);
		Assert.True(enemycarMovement.InboostHited);
		// The booster is still on 4.2 s after the pickup (0.3 + 1 + 2.9) and off by 4.6 s; then
		// the pickup is back at y 0 and a hit costs 0.1 again, 0.5 to 0.4.
		run.Do("wait 2.9");
		Assert.True(carControlls.BoosterIs);
		run.Do("wait 0.4");
		Assert.False(carControlls.BoosterIs);
		Assert.False(enemycarMovement.InboostHited);
		Assert.Equal(0, run.Obj("Boosterr").transform.position.y);
		Put(run, 2, 15, 0);
		run.Do("wait 1");
		Assert.Equal(0.4f, Hp, 4);
		run.NoErrors();
	}

	[Fact]
	public void Pause()
	{
		// Pause sets timeScale to 0, so the car's x does not change over the 1 s wait.
		GameRun run = GameRun.Chase().Do("click pausegui");
		Assert.Contains("PauseGui", run.Out);
		Assert.True(carControlls.Ispause);
		Assert.Equal(0, Time.timeScale);
		Assert.True(run.Obj("PauseHolder").activeSelf);
		float x = Pos(run).x;
		// The same commands also exercise GameRun itself: show prints an object's active state,
		// and an unknown name prints "no object".
		run.Do("wait 1", "click pause moregames", "show Main Camera", "click no such thing", "click options_Sound");
		Assert.Contains("ads: ShowMoreGames", run.Out);
		Assert.Contains("Main Camera: active True", run.Out);
		Assert.Contains("no object no such thing", run.Out);
		Assert.Equal(x, Pos(run).x);
		// The sound option switches AudioListener volume between 0 and 1.
		Assert.True(mute.mute1);
		Assert.Equal(0, AudioListener.volume);
		run.Do("click options_Sound");
		Assert.False(mute.mute1);
		Assert.Equal(1, AudioListener.volume);
		// Closing resumes at timeScale 1, and 0.5 s then moves the car more than 5.
		run.Do("click closebtn", "wait 0.5");
		Assert.False(carControlls.Ispause);
		Assert.Equal(1, Time.timeScale);
		Assert.False(run.Obj("PauseHolder").activeSelf);
		Assert.True(Pos(run).x > x + 5);
		run.Do("click pausegui", "click pausehome", "wait 0.1");
		// Carriage returns are removed so the check matches whether AppendLine writes \r\n or \n.
		Assert.Contains("scene loading\nscene Menu", run.Out.Replace("\r", ""));
		// Going home from pause loads Menu with timeScale back at 1 and fromIngame set; try-again
		// from pause reloads MainGame.
		Assert.True(camfollow.fromIngame);
		Assert.Equal(1, Time.timeScale);
		run.NoErrors();
		run = GameRun.Chase().Do("click pausegui", "click pausetryagain", "wait 0.1");
		Assert.Contains("scene loading\nscene MainGame", run.Out.Replace("\r", ""));
		run.NoErrors();
	}

	[Fact]
	public void TryAgainScreen()
	{
		GameRun run = Crashed();
		// Saved total = 500 + 2 per remaining second + 10 from the coin; e.g. 12 s left gives 534,
		// and the range 520–540 allows 5 to 15 s.
		int coins = 500 + 2 * (camfollow.displayMinutes * 60 + camfollow.displaySeconds) + 10;
		Assert.InRange(coins, 520, 540);
		Assert.Equal(coins, PlayerPrefs.GetInt(gameEnum.TotalCoins));
		// The money text starts empty, is counting up at 1.5 s (between 100 and the total less
		// 100), and shows the full saved total by 3.5 s.
		Assert.Equal("", run.Get<GUIText>("LevelScore").text);
		run.Do("wait 1.5");
		Assert.InRange(int.Parse(run.Get<GUIText>("LevelScore").text.Replace("Total Money $", "")), 100, coins - 100);
		run.Do("wait 2");
		Assert.Equal("Total Money $" + coins, run.Get<GUIText>("LevelScore").text);
		Assert.Equal(coins, PlayerPrefs.GetInt(gameEnum.TotalCoins));
		// chaseagain reloads MainGame; home_gui after a second crash loads Menu.
		run.Do("click chaseagain_gui", "wait 0.1");
		Assert.Contains("scene loading\nscene MainGame", run.Out.Replace("\r", ""));
		run.NoErrors();
		run = Crashed().Do("click home_gui", "wait 0.1");
		Assert.Contains("scene loading\nscene Menu", run.Out.Replace("\r", ""));
		run.NoErrors();
	}

	[Fact]
	public void BoosterBarEmptiesAndRefillsToItsHeight()
	{
		GameRun run = GameRun.Quiet();
		// With only 20 in the bar, 1 s of Up empties it to 3.2–5, ends the boost and leaves the
		// car under 80; a bar at 127.9 reads about 128 a second later.
		SetBar(20);
		run.Do("key Up 1");
		Assert.False(multitouch.TouchBoosterEnable);
		Assert.InRange(Bar, 3.2f, 5);
		Assert.True(Vx(run) < 80);
		SetBar(127.9f);
		run.Do("wait 1");
		Assert.InRange(Bar, 127.98f, 128.08f);
		run.NoErrors();
	}

	[Fact]
	public void SmokeOnlyOnHitsUnderHealth015()
	{
		GameRun run = GameRun.Quiet();
		// From 0.2 a hit drops health to 0.1 and hides the struck car without smoke; the next hit
		// to 0 shows the engine smoke.
		SetHp(0.2f);
		GameObject car = Put(run, 1, 12, 0);
		run.Do("wait 1");
		Assert.Equal(0.1f, Hp, 4);
		Assert.False(Car.EngineSmoke.activeSelf);
		Assert.False(car.activeSelf);
		Put(run, 2, 12, 0);
		run.Do("wait 1");
		Assert.True(Car.EngineSmoke.activeSelf);
		Assert.Equal(0, Hp, 4);
		run.NoErrors();
	}

	[Fact]
	public void NoOvertakeBonusInBoosterOrBeyond14()
	{
		GameRun run = GameRun.Quiet();
		// The first pass happens while BoosterIs is forced true and the second at 70 slower, so
		// neither scores: level score, close overtakes and the "coming pointss" print stay empty.
		Put(run, 1, 10, 3, 20);
		run.Do("wait 0.4");
		carControlls.BoosterIs = true;
		run.Do("wait 0.5");
		carControlls.BoosterIs = false;
		Put(run, 2, 10, -3, 70);
		run.Do("wait 1");
		Assert.Equal(0, Car.levelScore);
		Assert.Equal(0, Car.CloseOverTakes);
		Assert.DoesNotContain("coming pointss", run.Out);
		run.NoErrors();
	}

	[Fact]
	public void TimerPickupPushesDisplayOnlyOver40()
	{
		GameRun run = GameRun.Quiet();
		// With the second display at 41 s a timer pickup sets it to 1:59 and prints 59; at 40 the
		// display stays at 40 and the countdown reads 40.
		camfollow.displaySeconds2 = 41;
		Ahead(run, "Timerr");
		run.Do("wait 0.5");
		Assert.Equal(1, camfollow.displayMinutes2);
		Assert.Equal(59, camfollow.displaySeconds2);
		Assert.Contains("hited timerr 59", run.Out);
		camfollow.displaySeconds2 = 40;
		Ahead(run, "Timerr");
		run.Do("wait 0.5");
		Assert.Equal(1, camfollow.displayMinutes2);
		Assert.Equal(40, camfollow.displaySeconds2);
		Assert.Equal(40, camfollow.countDownSeconds);
		run.NoErrors();
	}

	[Fact]
	public void AgentCallsAfter10sOnlyWithoutSkip()
	{
		// Without a skip, the agent's call starts between 10.4 and 10.6 s and disables skip; in a
		// chase begun by skip, 6 more seconds bring no new call, and two split parts mean
		// CommingAgain was printed once.
		GameRun run = new GameRun("MainGame").Do("wait 10.4");
		Assert.False(camfollow.AssigingTask);
		run.Do("wait 0.2");
		Assert.True(camfollow.AssigingTask);
		Assert.False(AllPaths.mee.skip_gui.enabled);
		run.Do("click skip_gui");
		Assert.DoesNotContain("skip", run.Out);
		run.NoErrors();
		run = GameRun.Chase().Do("wait 6");
		Assert.False(camfollow.AssigingTask);
		Assert.Equal(2, run.Out.Split("CommingAgain").Length);
		run.NoErrors();
	}
}

/*
 * Checks the thief's driving and lane changes, ramming and capture, the cameras and scenery, and
 * road recycling in MainGame. Thief picks the current thief by AllPaths.ThiefNumber and Bar finds
 * its health bar by the Health1 tag, so both follow whichever thief is current. Put places an
 * object at another object's x plus dx, at height 0 and at an absolute z. FrontCar clears the
 * traffic, sets the thief's z, optionally adds cars 3 to either side, then puts a car 9 ahead in
 * its lane and returns where the thief has steered 0.4 s later.
 */
using UnityEngine;
using Xunit;

public class ThiefTests
{
	/// <summary>
	/// The thief bar's z scale when full; a ram takes 0.004 off it, and after a new chase it must
	/// be back at exactly this value.
	/// </summary>
	const float FullBar = 0.01977046f;

	static GameObject Thief { get { return AllPaths.mee.Thiefs_go[AllPaths.ThiefNumber]; } }

	static Transform Bar { get { return GameObject.FindGameObjectWithTag("Health1").transform; } }

	static void Put(GameObject go, GameObject at, float dx, float z)
	{
		go.transform.position = new Vector3(at.transform.position.x + dx, 0, z);
		go.SetActive(true);
	}

	static float Vx(GameObject go) { return go.GetComponent<Rigidbody>().velocity.x; }

	// Places a traffic car in the thief's lane 9 ahead, optionally after cars on its sides; returns the thief's z 0.4 s later.
	static float FrontCar(GameRun run, float z, bool right = false, bool left = false)
	{
		GameObject t = Thief;
		foreach (GameObject car in enemycars.mee.EnemyCars_go) car.SetActive(false);
		Put(t, t, 0, z);
		run.Do("wait 0.5");
		if (right) Put(run.Obj("EnemyCar2"), t, 0, z - 3);
		if (left) Put(run.Obj("EnemyCar3"), t, 0, z + 3);
		run.Do("wait 0.02");
		Put(run.Obj("EnemyCar1"), t, 9, z);
		run.Do("wait 0.4");
		// With no side cars a thief at 1.4 steers to -1.2 to -2.1; with a car at z - 3 it goes to
		// 4–4.9; boxed in on both sides it stays at 1.4; from -3 it ends near 0.
		return t.transform.position.z;
	}

	[Fact]
	public void ThiefAiLaneChangeBoostAndStruckCar()
	{
		GameRun run = GameRun.Quiet();
		GameObject t = Thief, booster = AllPaths.mee.theifbooster_go[AllPaths.ThiefNumber];
		// Put 5 behind the police car at z -4.4, the thief prints "go fast...", runs 12–13 faster
		// and keeps its booster on between 4.8 and 5.1 s.
		Put(t, run.Hero, -5, -4.4f);
		run.Do("wait 0.02");
		Assert.Contains("go fast...", run.Out);
		Assert.InRange(Vx(t) - Vx(run.Hero), 12f, 13f);
		Assert.True(booster.activeSelf);
		run.Do("wait 4.8");
		Assert.True(booster.activeSelf);
		run.Do("wait 0.3");
		Assert.False(booster.activeSelf);

		Assert.InRange(FrontCar(run, 1.4f), -2.1f, -1.2f);

		// A car 4.9 ahead of the thief in its lane is struck: Boosterpart replaces
		// enemycarMovement, the car flies off at (150, 21, 0) above the road, and 5 s later it is
		// hidden at y 0 with both scripts swapped back.
		GameObject car = run.Obj("EnemyCar4");
		Put(car, t, 4.9f, t.transform.position.z);
		run.Do("wait 0.1");
		Assert.True(trigCheck.ThiefHitted);
		Assert.True(car.GetComponent<Boosterpart>().enabled);
		Assert.False(car.GetComponent<enemycarMovement>().enabled);
		Assert.Equal(new Vector3(150, 21, 0), car.GetComponent<Rigidbody>().velocity);
		Assert.True(car.transform.position.y > 0);
		run.Do("wait 5");
		Assert.False(car.activeSelf);
		Assert.Equal(0, car.transform.position.y);
		Assert.True(car.GetComponent<enemycarMovement>().enabled);
		Assert.False(car.GetComponent<Boosterpart>().enabled);
		run.NoErrors();
	}

	[Fact]
	public void RammingAndCapture()
	{
		GameRun run = GameRun.Quiet();
		GameObject t = Thief;
		// A thief put 4.6 ahead of the police car is rammed; from full the bar loses 0.004 and the
		// thief lives, from 0.003 the ram kills it.
		Put(t, run.Hero, 4.6f, 0);
		run.Do("wait 1");
		Assert.Equal(FullBar - 0.004f, Bar.localScale.z, 6);
		Assert.False(carControlls.TheifDied);

		run.Do("wait 1.5");
		Bar.localScale = new Vector3(1, 1, 0.003f);
		Put(t, run.Hero, 4.6f, 0);
		run.Do("wait 2.5");
		Assert.True(carControlls.TheifDied);
		Assert.Equal("Well done! You did a great job. \n Wait for my next call", camfollow.mee.AgentText.text);
		Assert.Equal(HighwayMenu.RewardsToEarn[AllPaths.ThiefNumber], HighwayMenu.RewardAmount);
		Assert.Equal("Reward           $ " + HighwayMenu.RewardAmount, camfollow.mee.RewardText.text);
		// The time bonus is 5 per remaining second and the timer text shows it as minutes and
		// seconds, e.g. 450 gives 01:30; the saved total is this thief's reward plus the bonus
		// plus the level score.
		int bonus = 5 * (camfollow.displayMinutes * 60 + camfollow.displaySeconds);
		Assert.True(bonus > 0);
		Assert.Equal(string.Format("{0:00}:{1:00}", bonus / 300, bonus / 5 % 60), camfollow.mee.Timer_text.text);
		Assert.Equal("Time Bonus       $ " + bonus, camfollow.mee.TimeBonusText.text);
		Assert.Equal(HighwayMenu.RewardAmount + bonus + (int)carControlls.mee.levelScore, PlayerPrefs.GetInt(gameEnum.TotalCoins));
		Assert.Equal(1, HighwayMenu.KilledTheifs);

		// After the next chase click and 10.6 s a thief is back, alive with a full bar, and
		// KilledTheifs still reads 1.
		run.Do("wait 1", "click chase_gui", "wait 10.6");
		Assert.False(carControlls.TheifDied);
		Assert.True(Thief.activeSelf);
		Assert.Equal(FullBar, Bar.localScale.z);
		Assert.Equal(1, HighwayMenu.KilledTheifs);
		run.NoErrors();
	}

	[Fact]
	public void CamerasAndScenery()
	{
		GameRun run = new GameRun("MainGame");
		Transform cam = run.Obj("Main Camera").transform;
		GameObject heli = run.Obj("HELICOPTER");
		Material panel = run.Obj("ArrowPanel").GetComponent<MeshRenderer>().materials[0];
		run.Do("wait 1");
		// After 1 s the intro camera is about 5 from (-12, 4, 0) and 8 from (-20, 6, 10), the
		// scenery has moved, and the panel's texture offset follows Time.time.
		Assert.InRange(Vector3.Distance(new Vector3(-12, 4, 0), cam.position), 4.8f, 5.2f);
		Assert.InRange(Vector3.Distance(new Vector3(-20, 6, 10), cam.position), 7.8f, 8.2f);
		Assert.InRange(run.Obj("arjway").transform.position.z, 9.9f, 10.1f);
		Assert.InRange(run.Obj("ArrowSign").transform.position.y, 7.9f, 8.1f);
		Assert.Equal(Time.time, panel.mainTextureOffset.x, 2);
		run.Do("wait 2");
		Assert.Equal(1, run.Get<wpobstacle>("Main Camera").targetwaypoint);

		// Reusing this run, Quiet and 8 more seconds leave the helicopter hidden near x 298.5–300.
		GameRun.Quiet(run).Do("wait 8");
		Assert.False(heli.activeSelf);
		Assert.InRange(heli.transform.position.x, 298.5f, 300f);

		GameObject hero = run.Hero, carCam = run.Obj("CarCam");
		// A crash at zero health renames the hero playerCrashed and starts CarCam at x 0, y 3; 3.5
		// s later it sits 3 above the crashed car at its x.
		carControlls.mee.HealthBar_go.transform.localScale = new Vector3(1, 1, 0);
		Put(run.Obj("EnemyCar1"), hero, 4.4f, 0);
		run.Do("wait 0.5");
		Assert.Equal("playerCrashed", hero.name);
		Assert.True(carCam.activeInHierarchy);
		Assert.Equal(0, carCam.transform.position.x, 3);
		Assert.Equal(3, carCam.transform.position.y, 3);
		run.Do("wait 3.5");
		Assert.Equal(hero.transform.position.x, carCam.transform.position.x, 3);
		Assert.Equal(hero.transform.position.y + 3, carCam.transform.position.y, 3);
		Assert.Equal(Time.time, panel.mainTextureOffset.x, 2);
		// The thief camera has no tag; with no target either, it looks at the thief.
		wpobstacle view = carControlls.mee.thiefCamera.GetComponent<wpobstacle>();
		view.targettolook = null;
		view.enabled = true;
		view.gameObject.SetActive(true);
		run.Do("wait 0.1");
		Assert.Same(AllPaths.mee.Thiefs_go[AllPaths.ThiefNumber], view.targettolook);
		run.NoErrors();

		run = new GameRun("Menu");
		GameObject car0 = run.Obj("PoliceCar0");
		run.Do("wait 1");
		// PoliceCar0 stays unrotated in Menu; after switching to car 1, its y angle is about 51 at
		// 1 s, about 75 at 2 s, and then holds still.
		Assert.Equal(Quaternion.identity, car0.transform.rotation);
		run.Do("click BTN_Play", "wait 4", "click prevarrow", "wait 1");
		Assert.Equal(1, HighwayMenu.PoliceCarNumber);
		Transform car1 = run.Obj("PoliceCar1").transform;
		Assert.InRange(car1.eulerAngles.y, 49, 53);
		run.Do("wait 1");
		float y = car1.eulerAngles.y;
		Assert.InRange(y, 74, 77);
		run.Do("wait 1");
		Assert.Equal(y, car1.eulerAngles.y);
		run.NoErrors();
	}

	[Fact]
	public void RoadPieceLeftBehindMovesAhead()
	{
		GameRun run = GameRun.Quiet();
		Transform p1 = run.Obj("Path1").transform;
		// Pieces start spaced 200 apart; once the hero is past 200, Path1 moves from 0 to 600
		// ahead of Path2 and Path3, and the move is counted once.
		Assert.Equal(0, p1.position.x);
		Assert.Equal(0, PathChanger.TracksCalledtimes);
		run.Do("wait 5");
		Assert.InRange(run.Hero.transform.position.x, 201, 390);
		Assert.Equal(600, p1.position.x);
		Assert.Equal(200, run.Obj("Path2").transform.position.x);
		Assert.Equal(400, run.Obj("Path3").transform.position.x);
		Assert.Equal(1, PathChanger.TracksCalledtimes);
		run.NoErrors();
	}

	[Fact]
	public void SideCarsAndEdgeSteerTheLaneChange()
	{
		GameRun run = GameRun.Quiet();
		Assert.InRange(FrontCar(run, 1.4f, right: true), 4.0f, 4.9f);
		Assert.Equal(1.4f, FrontCar(run, 1.4f, right: true, left: true), 3);
		Assert.InRange(FrontCar(run, -3f), -0.6f, 0.5f);
		run.NoErrors();
	}

	[Fact]
	public void ThiefRunsAt80DuringPoliceBooster()
	{
		GameRun run = GameRun.Quiet();
		GameObject t = Thief, pickup = run.Obj("Boosterr");
		// The police booster sets the thief's velocity to exactly (80, 0, 0); after it ends, the
		// thief is within -3 to 1 of the police car's speed.
		Put(pickup, run.Hero, 4, 0);
		run.Do("wait 0.1");
		Assert.True(carControlls.BoosterIs);
		Assert.Equal(new Vector3(80, 0, 0), t.GetComponent<Rigidbody>().velocity);
		run.Do("wait 4.7");
		Assert.False(carControlls.BoosterIs);
		Assert.InRange(Vx(t) - Vx(run.Hero), -3f, 1f);
		run.NoErrors();
	}

	[Fact]
	public void DeadThiefHeldStillAndBarRestored()
	{
		GameRun run = GameRun.Quiet();
		GameObject t = Thief;
		// A killed thief's velocity is held at zero: 30 set by hand is cleared, so it moves at
		// most 0.61 in 1 s; a new chase brings it back with a full bar.
		Bar.localScale = new Vector3(1, 1, 0.003f);
		Put(t, run.Hero, 4.6f, 0);
		run.Do("wait 0.5");
		Assert.True(carControlls.TheifDied);
		Assert.Equal(Vector3.zero, t.GetComponent<Rigidbody>().velocity);
		t.GetComponent<Rigidbody>().velocity = new Vector3(30, 0, 0);
		float x = t.transform.position.x;
		run.Do("wait 1");
		Assert.InRange(t.transform.position.x - x, 0, 0.61f);
		Assert.Equal(Vector3.zero, t.GetComponent<Rigidbody>().velocity);
		run.Do("wait 2", "click chase_gui", "wait 10.6");
		Assert.True(Thief.activeSelf);
		Assert.Equal(FullBar, Bar.localScale.z);
		run.NoErrors();
	}

	[Fact]
	public void SceneryStandsStillWhileInHelp()
	{
		// During the tutorial the helicopter, ArrowSign and arjway keep their start positions;
		// after help ends they move, and setting InHelp true again holds the camera and helicopter
		// still.
		GameRun run = new GameRun("MainGame", plays: 0);
		Transform heli = run.Obj("HELICOPTER").transform, cam = run.Obj("Main Camera").transform;
		run.Do("wait 5");
		Assert.Equal(new Vector3(30, 20, 10), heli.position);
		Assert.Equal(6, run.Obj("ArrowSign").transform.position.y);
		Assert.InRange(run.Obj("arjway").transform.position.z, 1.9f, 2.1f);
		run.Do("wait 9");
		Assert.False(camfollow.InHelp);
		Assert.True(heli.position.x > 35);
		Vector3 c = cam.position;
		Assert.True(Vector3.Distance(new Vector3(-12, 4, 0), c) > 1);
		camfollow.InHelp = true;
		Vector3 h = heli.position;
		run.Do("wait 1");
		Assert.Equal(c, cam.position);
		Assert.Equal(h, heli.position);
		run.NoErrors();
	}
}

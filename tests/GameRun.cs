// Test helper: a fresh game (engine, the scripts' statics, PlayerPrefs) that plays one scene
// through the example's builders and commands, and keeps what it printed.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameRun
{
	readonly StringBuilder output = new StringBuilder();
	static readonly Dictionary<FieldInfo, object> firstValues = new Dictionary<FieldInfo, object>();

	static GameRun()
	{
		foreach (Type type in typeof(carControlls).Assembly.GetTypes())
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly && !type.ContainsGenericParameters) firstValues[f] = Copy(f.GetValue(null));
	}

	static object Copy(object value) { return value is Array ? ((Array)value).Clone() : value; }

	public GameRun(string scene, bool android = false, int plays = 1)
	{
		Engine.Reset();
		// A new start of the game: every static of the scripts back to its first value.
		foreach (KeyValuePair<FieldInfo, object> first in firstValues)
			first.Key.SetValue(null, Copy(first.Value));
		PlayerPrefs.Open(null);   // no saved data and no file
		// plays: how many chases were played before, so 0 shows the tutorial.
		PlayerPrefs.SetInt(gameEnum.Noofplays, plays);
		UnityEngine.Random.InitState(1);
		Scenes.Install();
		Engine.Output = line => output.AppendLine(line);
		Engine.Error = e => output.AppendLine("ERROR " + e);
		if (android) Application.platform = RuntimePlatform.Android;
		Engine.LoadScene(scene);
		Engine.Frame();
	}

	// A chase on a later play: skip, briefing, chase button, thief camera, then the car drives.
	public static GameRun Chase(bool android = false)
	{
		GameRun run = new GameRun("MainGame", android);
		return run.Do("click skip_gui", "wait 2", "click chase_gui", "wait 4.5");
	}

	// The chase after the thief camera's last hand-back (t 7.6), without the traffic's own cars and
	// the pickups. run: a game already started in MainGame.
	public static GameRun Quiet(GameRun run = null)
	{
		run = (run ?? new GameRun("MainGame")).Do("click skip_gui", "wait 2", "click chase_gui", "wait 5.6");
		enemycars.mee.enabled = false;
		foreach (GameObject car in enemycars.mee.EnemyCars_go) car.SetActive(false);
		foreach (string p in new[] { "Coinss", "Boosterr", "Timerr" }) run.Obj(p).SetActive(false);
		return run;
	}

	public GameRun Do(params string[] commands)
	{
		foreach (string command in commands) Commands.Run(command);
		return this;
	}

	public string Out { get { return output.ToString(); } }

	public void Clear() { output.Clear(); }

	public GameObject Obj(string name) { return Commands.Find(name); }

	public T Get<T>(string name) where T : Component { return Obj(name).GetComponent<T>(); }

	public GameObject Hero { get { return camfollow.mee.HeroCar; } }

	public void NoErrors() { Assert.DoesNotContain("ERROR", Out); }
}

// The start: does the engine's part for the game's scripts. It lays out each scene's objects
// (Scenes.cs) and plays frames from typed commands (Commands.cs).
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		string scene = "Menu", prefs = "playerprefs.txt";
		bool android = false;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--android") android = true;
			else if (args[i] == "--seed") UnityEngine.Random.InitState(int.Parse(args[++i]));
			else if (args[i] == "--prefs") prefs = args[++i];
			else scene = args[i];
		}
		Scenes.Install();
		if (android) Application.platform = RuntimePlatform.Android;
		PlayerPrefs.Open(prefs);
		Engine.LoadScene(scene);
		Engine.Frame();
		string line;
		while ((line = Console.ReadLine()) != null)
			Commands.Run(line);
		// Unity writes PlayerPrefs when the game quits.
		PlayerPrefs.Save();
	}
}

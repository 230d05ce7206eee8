// The command language of the start: each line plays frames with the mouse, keys, touches or tilt
// set as a player would, or prints what the screen shows.
using System;
using System.Globalization;
using UnityEngine;

public static class Commands
{
	/// <summary>
	/// Command times in seconds become frames at this rate, which matches the 0.02-second frame
	/// step; "wait 1.5" plays 75 frames.
	/// </summary>
	const int FramesPerSecond = 50;

	/// <summary>
	/// The invariant culture makes "0.5" parse the same on every locale. A malformed number throws
	/// FormatException, which Run passes to its caller.
	/// </summary>
	static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Play(float seconds)
	{
		// At least one frame is always played: 0.004 seconds rounds to 0 frames and still plays 1,
		// while 0.1 seconds plays 5.
		for (int i = Math.Max(1, (int)Math.Round(seconds * FramesPerSecond)); i > 0; i--)
			Engine.Frame();
	}

	// The object shown under that name: an active one first.
	public static GameObject Find(string name)
	{
		GameObject found = null;
		foreach (GameObject go in Engine.Objects)
		{
			// The first active match wins at once. Otherwise the first inactive match in
			// Engine.Objects order is returned, or null if there is none.
			if (go.name != name) continue;
			if (go.activeInHierarchy) return go;
			if (found == null) found = go;
		}
		return found;
	}

	// The centre of a GUITexture, or where the main camera sees a 3D object.
	static Vector3 ScreenPoint(GameObject go)
	{
		GUITexture tex = go.GetComponent<GUITexture>();
		if (tex != null)
		{
			Rect r = tex.GetScreenRect();
			return new Vector3(r.center.x, r.center.y, 0);
		}
		// z is dropped because only the x, y pixel position is fed to the mouse.
		Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
		return new Vector3(p.x, p.y, 0);
	}

	static bool Shown(Behaviour b, Rect onScreen)
	{
		// A partly visible rectangle counts as shown, so only elements placed wholly off screen
		// are left out.
		return b.enabled && b.gameObject.activeInHierarchy && onScreen.xMax > 0 && onScreen.xMin < Screen.width
			&& onScreen.yMax > 0 && onScreen.yMin < Screen.height;
	}

	static void Show()
	{
		Engine.Output("scene " + Engine.SceneName);
		foreach (GameObject go in Engine.Objects)
		{
			GUIText text = go.GetComponent<GUIText>();
			Vector3 p = go.transform.position;
			// GUIText positions are viewport fractions, turned into a 1-pixel rect: 0.05, 0.93 on
			// 1280 by 720 becomes 64, 669.6. Empty or fully transparent text is skipped.
			if (text != null && text.text != "" && text.color.a > 0 && Shown(text, new Rect(p.x * Screen.width, p.y * Screen.height, 1, 1)))
				Engine.Output(go.name + ": " + text.text);
			GUITexture tex = go.GetComponent<GUITexture>();
			if (tex != null && tex.color.a > 0 && Shown(tex, tex.GetScreenRect()))
				Engine.Output("[" + go.name + "]");
		}
	}

	public static void Run(string line)
	{
		int hash = line.IndexOf('#');
		if (hash >= 0) line = line.Substring(0, hash);
		// Null separators split on any whitespace, and empty entries are dropped, so runs of
		// spaces count as one.
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		GameObject go = null;
		// "click 640 156" clicks a pixel. Any other click treats the rest of the words as an
		// object name, even a numeric one given with a third word.
		bool pixel = w[0] == "click" && w.Length == 3 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out _)
			&& float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out _);
		if ((w[0] == "click" && !pixel) || w[0] == "hold" || (w[0] == "show" && w.Length > 1))
		{
			// For hold, the last word is the duration and is left out of the name: "hold pause
			// moregames 2" finds "pause moregames".
			string name = string.Join(" ", w, 1, w.Length - (w[0] == "hold" ? 2 : 1));
			go = Find(name);
			if (go == null) { Engine.Output("no object " + name); return; }
		}
		switch (w[0])
		{
			case "wait":
				Play(Num(w[1]));
				break;
			case "click":
				Vector3 at = go != null ? ScreenPoint(go) : new Vector3(Num(w[1]), Num(w[2]), 0);
				// The press and the release each get a frame of their own.
				Input.SetMouse(at, true);
				Engine.Frame();
				Input.SetMouse(at, false);
				Engine.Frame();
				break;
			case "hold":
				Input.SetMouse(ScreenPoint(go), true);
				Play(Num(w[w.Length - 1]));
				// The point is recomputed, since the object may have moved while held.
				Input.SetMouse(ScreenPoint(go), false);
				break;
			case "key":
				// Only arrow keys: "key Left 0.5" holds LeftArrow for 25 frames.
				KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1] + "Arrow");
				Input.SetKey(key, true);
				Play(Num(w[2]));
				Input.SetKey(key, false);
				break;
			case "drag":
				Vector2 from = new Vector2(Num(w[1]), Num(w[2])), to = new Vector2(Num(w[3]), Num(w[4]));
				// At least two frames, so there is always a Began and an Ended. For 0.1 seconds,
				// five frames touch at fractions 0, 0.25, 0.5, 0.75 and 1 of the way.
				int frames = Math.Max(2, (int)Math.Round(Num(w[5]) * FramesPerSecond));
				for (int i = 0; i < frames; i++)
				{
					TouchPhase phase = i == 0 ? TouchPhase.Began : (i == frames - 1 ? TouchPhase.Ended : TouchPhase.Moved);
					Input.SetTouches(new Touch { position = from + (to - from) * (i / (float)(frames - 1)), phase = phase, fingerId = 0 });
					Engine.Frame();
				}
				// With no touches after the last frame, the finger is lifted.
				Input.SetTouches();
				break;
			case "tilt":
				// Only x is set, and it stays until the next tilt; no frame is played.
				Input.acceleration = new Vector3(Num(w[1]), 0, 0);
				break;
			case "show":
				if (go == null) { Show(); break; }
				Rigidbody body = go.GetComponent<Rigidbody>();
				Engine.Output(go.name + ": active " + go.activeInHierarchy + ", position " + go.transform.position
					+ ", scale " + go.transform.localScale + ", velocity " + (body != null ? body.velocity : Vector3.zero));
				break;
			default:
				Engine.Output("unknown command " + w[0]);
				break;
		}
	}
}

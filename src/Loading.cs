using UnityEngine;

/// <summary>
/// Script of the loading scene: it loads levelName once. Callers clear loadNow before they load
/// this scene.
/// </summary>
public class Loading : MonoBehaviour {
	public static string levelName;
	public static bool loadNow;

	void Update () {
		if(!loadNow)
		{
			loadNow = true;
			Application.LoadLevel(levelName);
		}
	}
}

// Plain stand-in for the ads service: it shows no ads and prints what it was asked.
using UnityEngine;
using Globals.Interface;

public class OBMENOAdsManager : MonoBehaviour
{
	public static OBMENOAdsManager Instance;

	void Awake()
	{
		Instance = this;
	}

	public void ShowPopupAd(GameState state) { print("ads: ShowPopupAd " + state); }
	public void ShowAd(GameState state) { print("ads: ShowAd " + state); }
	public void HidePopupAd() { print("ads: HidePopupAd"); }
	public void ShowMoreGames() { print("ads: ShowMoreGames"); }
	public void Share() { print("ads: Share"); }
}

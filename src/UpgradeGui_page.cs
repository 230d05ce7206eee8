using UnityEngine;

/// <summary>
/// Upgrade view of the NewMenu scene, on MenuPage's object. MenuPage handles its Continue and Back
/// buttons and shows its boards.
/// </summary>
public class UpgradeGui_page : MonoBehaviour {
	public static UpgradeGui_page mee;
	public static bool popupshowing;
	public GUITexture UpgradePaintBoard;
	public GUITexture UpgradeRimBoard;
	public GUITexture UpgradeVinylBoard;
	public GUITexture ContinueGui;
	public GUITexture BackGui;

	// Set on waking, since MenuPage reads mee in the frame that enables this page.
	void Awake () {
		mee = this;
	}
}

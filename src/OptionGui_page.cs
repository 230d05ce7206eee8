using UnityEngine;

/// <summary>
/// Options view of the NewMenu scene, on MenuPage's object. The player picks the control scheme
/// (controlNum 0 tilt, 1 steering wheel, 2 arrow buttons) and the hand (handNum 0 steers with the
/// right hand, 1 with the left), and Continue opens the game mode view. The game mode view keeps
/// the options view under it; MenuPage handles its Continue and Back.
/// </summary>
public class OptionGui_page : MonoBehaviour {
	public static int controlNum;
	public static int handNum;
	public static OptionGui_page mee;
	public GUITexture ContinueGui;
	public GUITexture BackGui;
	public GUITexture TiltGui;
	public GUITexture WheelGui;
	public GUITexture ArrowsGui;
	public GUITexture LeftHandGui;
	public GUITexture RightHandGui;

	public void Start () {
		mee = this;
		ShowChoice();
	}

	// The chosen buttons are drawn at full alpha, the others faded.
	void ShowChoice () {
		TiltGui.color = ChoiceColor(controlNum == 0);
		WheelGui.color = ChoiceColor(controlNum == 1);
		ArrowsGui.color = ChoiceColor(controlNum == 2);
		RightHandGui.color = ChoiceColor(handNum == 0);
		LeftHandGui.color = ChoiceColor(handNum == 1);
	}

	Color ChoiceColor (bool chosen) {
		return new Color(0.5f, 0.5f, 0.5f, chosen ? 0.5f : 0.2f);
	}

	void Update () {
		if(Input.GetMouseButtonDown(0) && MenuPage.mee.OptionsHolder.activeInHierarchy && !MenuPage.mee.GamemodeHolder.activeInHierarchy)
		{
			Vector3 position = Input.mousePosition;
			if(TiltGui.GetScreenRect().Contains(position))
				controlNum = 0;
			if(WheelGui.GetScreenRect().Contains(position))
				controlNum = 1;
			if(ArrowsGui.GetScreenRect().Contains(position))
				controlNum = 2;
			if(RightHandGui.GetScreenRect().Contains(position))
				handNum = 0;
			if(LeftHandGui.GetScreenRect().Contains(position))
				handNum = 1;
			ShowChoice();
			if(ContinueGui.GetScreenRect().Contains(position))
			{
				print("continue to game mode");
				MenuPage.mee.StartCoroutine("ShowGamemode");
			}
		}
	}
}

/*
 * Toggles the global AudioListener volume between 0 and 1 when its GUITexture is clicked. Every
 * frame it shows muteTex or unMuteTex to match mute1, which is static and so shared by all
 * instances.
 */
using UnityEngine;

public class mute : MonoBehaviour {

	public static bool mute1;
	
	public Texture2D muteTex;
	public Texture2D unMuteTex;
	
	// Use this for initialization
	void Start () {
	}
	void OnMouseDown()
	{
		print("soundd  aa aa ");
		
	}
	
	
	// Update is called once per frame
	void Update () {
		
		
		if(mute1)
		{
			transform.guiTexture.texture = muteTex;
		}
		else
		{
			transform.guiTexture.texture = unMuteTex;
		}
		
		
		if(Input.GetMouseButtonDown(0))
		{
			// Clicks are ignored while the texture is fully transparent or disabled.
			if(guiTexture.color.a!=0)
			{
				if(guiTexture.GetScreenRect().Contains(Input.mousePosition) && guiTexture.enabled)
				{
					
					print("ssaa "+guiTexture.color.a);
					
					if(!mute1)
					{
						mute1=true;
						AudioListener.volume=0.0f;
					}
					else
					{
						mute1=false;
						AudioListener.volume=1.0f;
					}
				}
			}
		}
	}
}

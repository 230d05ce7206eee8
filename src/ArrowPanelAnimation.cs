/*
 * Scrolls one material's texture over time, on the v axis when front is set and on u otherwise,
 * with backward or ToLeft reversing the direction.
 */
using UnityEngine;

public class ArrowPanelAnimation : MonoBehaviour {

	public bool StartAnimation=true;
	
	public bool ToLeft;
	
	public float AnimationSpeed = 1;
	public bool backward;
	public bool front;
	
	public float offset;
	public int indexValue;
	void FixedUpdate () {

		 offset = Time.time * AnimationSpeed;
		if(front)
		{
			if(backward)
			{
				offset*=(-1);
			}
	   		 // Only materials[indexValue] is written, but the axis that stays unchanged is read
	   		 // from renderer.material.
	   		 renderer.materials[indexValue].mainTextureOffset = new Vector2(renderer.material.mainTextureOffset.x, offset);
			if(offset>=10 || offset<=-10)
			{
				offset=0;
			}
		}
		else
		{
			if(ToLeft)
			{
				offset*=(-1);
				
			}
			
			renderer.materials[indexValue].mainTextureOffset = new Vector2( offset,renderer.material.mainTextureOffset.y);
			if(offset>=10 || offset<=-10)
			{
				offset=0;
			}
		}
	}
}

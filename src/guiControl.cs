using UnityEngine;
using System.Xml.XPath;

/// <summary>
/// For buttoncalculations(200, 100, 1000, 500): xval is 2, xdashval is 100, ydashval is 5, and zval
/// is 10. The zval result reduces to pageres / buttonheight, so minscreen cancels out.
/// </summary>
public class guiControl : MonoBehaviour
{

	// Use this for initialization
	void Start ()
		{
	
				
		}
	
	// Update is called once per frame
	void Update ()
		{

				
		}
	//Global Variables
		public static float zval;
		public static float xval;
		public static float xdashval;
		public static float ydashval;
		public static float buttonwidth;
		public static float buttonheight;
		public static float pageres;
		public static float minscreen;
	//GUI Variable format func to calculate the xdashval and ydashval
	public static void xfun(float buttonwidth , float buttonheight )
		{
				xval = buttonwidth / buttonheight;
		}
	public static void xdashfun(float buttonwidth , float pageres , float minscreen)
		{
				xdashval = buttonwidth * minscreen  / pageres;
		}
	public static void ydashfun(float minscreen ,float xdashval )
		{
				ydashval = minscreen / xdashval;
		}
	public static void zfun(){
		zval = xval * ydashval;
	}
	//Combination functions 
	public static void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen){
		xfun (buttonwidth, buttonheight);
		xdashfun (buttonwidth, pageres, minscreen);
		ydashfun (minscreen, xdashval);
		zfun ();
	}
}

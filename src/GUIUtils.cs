/*
 * Resizes a named GUITexture so its pixel inset keeps its authored aspect ratio and scales with
 * screen width from a 1280-pixel reference. The four helpers pass results through static fields,
 * so they must run in the order FindAndFit calls them.
 */
using UnityEngine;

public class GUIUtils : MonoBehaviour
{
    private static float zval;
    private static float xval;
    private static float xdashval;
    private static float ydashval;

    public static float buttonwidth;
    public static float buttonheight;
    public static float pageres;
    public static float minscreen;




    static void xfun(float buttonwidth, float buttonheight)
    {
        xval = buttonwidth / buttonheight;
    }
    static void xdashfun(float buttonwidth, float pageres, float minscreen)
    {
        xdashval = buttonwidth * minscreen / pageres;
    }
    static void ydashfun(float minscreen, float xdashval)
    {
        ydashval = minscreen / xdashval;
    }
    static void zfun()
    {
        zval = xval * ydashval;
    }



    public static GUITexture FindAndFit(string buttonName)
    {
        float pageresX = 1280;
        float pageresY = 480;

        GUITexture button = GameObject.Find(buttonName).guiTexture;



        float buttonwidth = button.gameObject.guiTexture.pixelInset.width;
        float buttonheight = button.gameObject.guiTexture.pixelInset.height;


        xfun(buttonwidth, buttonheight);
        xdashfun(buttonwidth, pageresX, pageresY);
        ydashfun(pageresY, xdashval);
        zfun();




        // The ratios reduce to width*Screen.width/1280 by height*Screen.width/1280: a 200×100
        // inset on a 1920-wide screen becomes 300×150, anchored at 0,0.
        button.pixelInset = new Rect(0, 0, Screen.width / (ydashval), Screen.width / (zval));

        return button;
    }
}

/*
 * Scales coordinates from an 800 by 480 reference layout to the current screen; getX(400) on a
 * 1920-wide screen gives 960. percX and percY compute the same values as getX and getY.
 */
using UnityEngine;


public class Utils
{
    public static float getX(float valX)
    {
        float per = (valX / 800) * 100;
        return (per / 100) * Screen.width;
    }

    public static float getY(float valY)
    {
        float per = (valY / 480) * 100;
        return (per / 100) * Screen.height;
    }

    public static float percX(float valX)
    {
        float per = (valX / 800) * 100;
        return (per / 100) * Screen.width;
    }

    public static float percY(float valY)
    {
        float per = (valY / 480) * 100;
        return (per / 100) * Screen.height;
    }

    public bool isBackKeyPressed()
    {
        return Input.GetKeyDown(KeyCode.Escape);
    }
}

using UnityEngine;

/// <summary>
/// The screen in pixels, as the layout scripts read it.
/// </summary>
public class BBGameScreen
{
    public static int Width()
    {
        return Screen.width;
    }

    public static int Height()
    {
        return Screen.height;
    }

    public static bool isFullscreen()
    {
        return Screen.fullScreen;
    }
}

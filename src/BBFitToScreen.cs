/*
 * Scales this object to the largest size that fits the camera's visible area while keeping its
 * width-to-height ratio. Start converts the screen into world units and reads the current local
 * scale as the object's size. It then tries filling the full height first and falls back to
 * filling the full width when the height fit would be too wide.
 */
using UnityEngine;

public class BBFitToScreen : MonoBehaviour
{
    float visibleHeight;
    float visibleWidth;
    float myWidth;
    float myHeight;

    void Start()
    {
        float orthosize = Camera.mainCamera.orthographicSize;
        float screenHeight = BBGameScreen.Height();
        // World units per pixel, so both limits are the visible area in world units.
        float orthoFactor = orthosize / (screenHeight / 2);
        float screenWidth = BBGameScreen.Width() * orthoFactor;

        visibleHeight = screenHeight * orthoFactor;
        visibleWidth = screenWidth;

        // The local scale is taken as the object's size in world units.
        myWidth = transform.localScale.x;
        myHeight = transform.localScale.y;

        if (resizeBasedOnHeight())
        {
            return;
        }

        resizeBasedOnWidth();
    }

    public bool resizeBasedOnWidth()
    {
        float scaleFactor = visibleWidth / myWidth;
        // The fitted width equals visibleWidth here. For example, a 4×3 object on a 16×9 view
        // scales by 4 to 16×12, overflows the height of 9 and returns false without changing
        // anything.
        float fittedWidth = myWidth * scaleFactor;
        float fittedHeight = myHeight * scaleFactor;

        if (fittedHeight > visibleHeight)
        {
            return false;
        }

        transform.localScale = new Vector3(fittedWidth, fittedHeight, transform.localScale.z);
        return true;
    }

    public bool resizeBasedOnHeight()
    {
        // The same 4×3 object scales by 3 to 12×9 here, which fits within a width of 16.
        float scaleFactor = visibleHeight / myHeight;
        float fittedWidth = myWidth * scaleFactor;
        float fittedHeight = myHeight * scaleFactor;

        if (fittedWidth > visibleWidth)
        {
            return false;
        }

        transform.localScale = new Vector3(fittedWidth, fittedHeight, transform.localScale.z);
        return true;
    }
}

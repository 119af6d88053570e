using UnityEngine;

/// <summary>
/// Scales the object uniformly until it touches the screen height, or the width if fitting to the
/// height would overflow the width.
/// </summary>
public class BBFitToScreen : MonoBehaviour
{
    float pixelHeight;
    float pixelWidth;
    float myWidth;
    float myHeight;

    void Start()
    {
        float orthosize = Camera.mainCamera.orthographicSize;
        float screenHeight = BBGameScreen.Height();
        // World units per pixel, so the width can be converted into world units.
        float orthoFactor = orthosize / (screenHeight / 2);
        float screenWidth = BBGameScreen.Width() * orthoFactor;

        // Height is kept in pixels while the width is in world units, so the two limits only agree
        // when orthoFactor is 1.
        pixelHeight = screenHeight;
        pixelWidth = screenWidth;

        myWidth = transform.localScale.x;
        myHeight = transform.localScale.y;

        // Height fit is tried first; the width fit runs only if the height fit would be too wide.
        if (resizeBasedOnHeight())
        {
            return;
        }

        resizeBasedOnWidth();
    }

    public bool resizeBasedOnWidth()
    {
        float scaleFactor = pixelWidth / myWidth;
        float fittedWidth = myWidth * scaleFactor;
        float fittedHeight = myHeight * scaleFactor;

        if (fittedHeight > pixelHeight)
        {
            return false;
        }

        transform.localScale = new Vector3(fittedWidth, fittedHeight, transform.localScale.z);
        return true;
    }

    public bool resizeBasedOnHeight()
    {
        float scaleFactor = pixelHeight / myHeight;
        float fittedWidth = myWidth * scaleFactor;
        float fittedHeight = myHeight * scaleFactor;

        if (fittedWidth > pixelWidth)
        {
            return false;
        }

        transform.localScale = new Vector3(fittedWidth, fittedHeight, transform.localScale.z);
        return true;
    }
}

/*
 * Stretches this object's x scale to the screen width in world units once, at wake-up. In
 * landscape it uses the full width; in portrait it doubles that and shifts left.
 */
using UnityEngine;

public class BBMultiRezSizer : MonoBehaviour
{
    void Awake()
    {
        if (BBGameScreen.Height() > BBGameScreen.Width())
        {
            adjustForPortrait();
        }
        else
        {
            adjustForLandscape();
        }
    }

    void adjustForLandscape()
    {
        float orthosize = Camera.mainCamera.orthographicSize;
        float screenHeight = BBGameScreen.Height();
        screenHeight /= 2;
        // Converts pixels to world units: the orthographic size covers half the screen height.
        float orthoFactor = orthosize / screenHeight;
        float screenWidth = BBGameScreen.Width();
        screenWidth *= orthoFactor;
        Vector3 scale = transform.localScale;
        // In landscape, 1024×768 with size 384 gives factor 1 and an x scale of 1024.
        scale.x = screenWidth;
        transform.localScale = scale;
    }

    void adjustForPortrait()
    {
        float orthosize = Camera.mainCamera.orthographicSize;
        float screenHeight = BBGameScreen.Height();
        screenHeight /= 2;
        float orthoFactor = orthosize / screenHeight;
        float screenWidth = BBGameScreen.Width();
        screenWidth *= orthoFactor;
        Vector3 scale = transform.localScale;
        // In portrait, 768×1024 with size 512 gives factor 1, an x scale of 1536 and a shift of
        // 384 to the left.
        scale.x = screenWidth * 2;
        transform.localScale = scale;

        Vector3 pos = transform.localPosition;
        pos.x -= screenWidth/2;
        transform.localPosition = pos;
    }
}

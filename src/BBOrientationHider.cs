/*
 * Sends hide to this object and its children at start when the current orientation is flagged, or
 * when the width-to-height aspect falls outside aspectMin to aspectMax. The checks are
 * independent, so hide can be sent more than once. The default range of -100 to 100 hides nothing,
 * and these broadcasts log an error if nothing handles hide.
 */
using UnityEngine;

public class BBOrientationHider : MonoBehaviour
{
    public bool hideInPortrait;
    public bool hideInLandscape;

    public float aspectMin = -100;
    public float aspectMax = 100;

    void Start()
    {
        if (BBGameScreen.Height() < BBGameScreen.Width())
        {
            if (hideInLandscape)
            {
                gameObject.BroadcastMessage("hide");
            }
        }
        else
        {
            if (hideInPortrait)
            {
                gameObject.BroadcastMessage("hide");
            }
        }

        float aspect = (float)BBGameScreen.Width() / (float)BBGameScreen.Height();
        if (aspect < aspectMin)
        {
            gameObject.BroadcastMessage("hide");
        }

        if (aspect > aspectMax)
        {
            gameObject.BroadcastMessage("hide");
        }
    }
}

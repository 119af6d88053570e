/*
 * Zooms the camera out on screens narrower than 3:4, by 0.8 times the aspect shortfall. For
 * example, aspect 0.5625 gives 384 × 1.15 = 441.6; wider screens keep their size.
 */
using UnityEngine;

public class BBCameraAspectFixer : MonoBehaviour
{
    private float adjustmentFactor = 0.8f;//0.8: zoom out slightly
    void Start()
    {
        float aspect = (float)BBGameScreen.Width() / (float)BBGameScreen.Height();
        float baseAspect = 3f / 4f;
        if (aspect >= baseAspect)
        {
            return;
        }

        float difference = baseAspect - aspect;
        float multiplier = 1.0f + (difference * adjustmentFactor);
        camera.orthographicSize = 384 * multiplier;
    }
}

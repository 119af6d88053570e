using UnityEngine;

/// <summary>
/// Sizes the orthographic camera so that world width in landscape, or world height in portrait, is
/// baseHeight units.
/// </summary>
public class BBCameraAdjuster : MonoBehaviour
{
    public Vector2 portraitCameraOffset = Vector2.zero;
    public Vector2 landscapeCameraOffset = Vector2.zero;
    public Vector2 landscapeWideOffset = Vector2.zero;

    /// <summary>
    /// the wide aspect cutoff. if the device has an aspect higher than this
    /// then landscape wide layout will be used
    /// </summary>
    public float wideAspectCutoff = 1.65f; //(i.e. iPhone 5 at 1.77778

    public float baseHeight = 1024;
    void Start()
    {
        if (BBGameScreen.Height() < BBGameScreen.Width())
        {
            // Example: 2048x1536 gives 1024/2048 = 0.5 and a height of 768, so the ortho size is
            // 384.
            float scaleFactor = baseHeight / BBGameScreen.Width();
            float newHeight = scaleFactor * BBGameScreen.Height();
            Camera.mainCamera.orthographicSize = newHeight / 2;

            float widthHeightRatio = (float)BBGameScreen.Width() / (float)BBGameScreen.Height();
            if (widthHeightRatio > wideAspectCutoff)
            {
                transform.Translate(landscapeWideOffset);
            }
            else
            {
                transform.Translate(landscapeCameraOffset);
            }
        }
        else
        {
            Camera.mainCamera.orthographicSize = baseHeight / 2;
            transform.Translate(portraitCameraOffset);
        }
    }
}

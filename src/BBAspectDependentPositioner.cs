using UnityEngine;

/// <summary>
/// Shifts the object once at start by an offset chosen from the orientation and aspect, then tells
/// its children to refresh their layout through updateMe.
/// </summary>
public class BBAspectDependentPositioner : MonoBehaviour
{
    public Vector2 portraitOffset = Vector2.zero;
    public Vector2 landscapeOffset = Vector2.zero;
    public Vector2 landscapeWideOffset = Vector2.zero;

    /// <summary>
    /// the wide aspect cutoff. if the device has an aspect higher than this
    /// then landscape wide layout will be used
    /// </summary>
    public float wideAspectCutoff = 1.65f; //(i.e. iPhone 5 at 1.77778

    // Use this for initialization
    void Start()
    {
        // A square screen counts as portrait.
        if (BBGameScreen.Height() < BBGameScreen.Width())
        {
            float widthHeightRatio = (float)BBGameScreen.Width() / (float)BBGameScreen.Height();
            // A ratio exactly equal to the cutoff still uses the normal landscape offset.
            if (widthHeightRatio <= wideAspectCutoff)
            {
                transform.Translate(landscapeOffset);
            }
            else
            {
                transform.Translate(landscapeWideOffset);
            }
        }
        else
        {
            transform.Translate(portraitOffset);
        }

        gameObject.BroadcastMessage("updateMe", SendMessageOptions.DontRequireReceiver);
    }
}

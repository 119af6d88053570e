/*
 * Pins this object to screen edges in world units at wake-up, from inspector flags. The flags
 * choose the top or bottom edge, the left or right edge, and, in landscape, the middle of the
 * right or left half. In portrait, an object flagged hideInPortrait is sent hide and deactivated
 * instead of being moved. After moving, updateMe is broadcast to this object and its children.
 */
using UnityEngine;

public class BBGUIEdger : MonoBehaviour
{
    public bool leftEdge = false;
    public bool rightEdge = false;

    public bool topEdge = false;
    public bool bottomEdge = false;

    public bool centerRightColumn = false;
    public bool centerLeftColumn = false;

    /// <summary>
    /// hide me in portrait mode?
    /// </summary>
    public bool hideInPortrait;
    private bool portrait;
    protected Vector3 size;
    public Vector3 offset = Vector3.zero;

    void Awake()
    {
        // A square screen counts as landscape here.
        if (BBGameScreen.Height() > BBGameScreen.Width())
        {
            portrait = true;
        }

        if (portrait && hideInPortrait)
        {
            gameObject.BroadcastMessage("hide", SendMessageOptions.DontRequireReceiver);
            gameObject.active = false;
            return;
        }

        moveToEdge();
    }

    public void moveToEdge()
    {
        Vector3 pos = Vector3.zero;

        float orthosize = Camera.mainCamera.orthographicSize;
        float screenHeight = BBGameScreen.Height();
        screenHeight /= 2;
        // This gives world units per pixel, since the orthographic size spans half the screen
        // height.
        float orthoFactor = orthosize / screenHeight;

        if (topEdge)
        {
            // Offsets are built from zero and applied as the local position, so edges are measured
            // from the parent's origin.
            pos.y += orthosize;
        }

        if (bottomEdge)
        {
            pos.y -= orthosize;
        }
        pos.z = 0;

        float screenWidth = BBGameScreen.Width();
        screenWidth /= 2;
        // This is half the screen width in world units; for example, 1024×768 with size 384 gives
        // factor 1 and 512.
        screenWidth *= orthoFactor;
        if (leftEdge)
        {
            pos.x -= screenWidth;
        }

        if (rightEdge)
        {
            pos.x += screenWidth;
        }

        if (centerRightColumn && !portrait)
        {
            // A column centre lies a quarter of the screen width from the middle; the column flags
            // are ignored in portrait.
            pos.x += screenWidth / 2;
        }

        if (centerLeftColumn && !portrait)
        {
            pos.x -= screenWidth / 2;
        }

        pos = pos + offset;

        transform.localPosition = pos;
        gameObject.BroadcastMessage("updateMe", SendMessageOptions.DontRequireReceiver);
    }
}

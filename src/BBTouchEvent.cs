using UnityEngine;

/// <summary>
/// One touch as the touchables receive it; each new touch takes the next touchIndex.
/// </summary>
public class BBTouchEvent
{
    private static int nextTouchIndex = 1;

    public int touchID;
    public int touchIndex;
    public TouchPhase phase;
    public GameObject touchedObject;
    public Vector2 screenPosition;

    public BBTouchEvent()
    {
        touchIndex = nextTouchIndex++;
    }
}

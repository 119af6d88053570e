using UnityEngine;

/// <summary>
/// Base of everything that takes touches.
/// </summary>
public abstract class BBTouchable : MonoBehaviour
{
    public GameObject movementObject;

    public abstract void singleTouch(BBTouchEvent touch);
}

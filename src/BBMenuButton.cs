using UnityEngine;

/// <summary>
/// Base of the menu entries; buttonHeight is the height the entry takes in its menu.
/// </summary>
public class BBMenuButton : MonoBehaviour
{
    public float buttonHeight;
}

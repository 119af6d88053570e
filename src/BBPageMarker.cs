using UnityEngine;

/// <summary>
/// Highlights the current page marker by colour and scale.
/// </summary>
public class BBPageMarker : MonoBehaviour
{
    public Color activeColor = Color.white;
    public Color inactiveColor = Color.grey;
    /// <summary>
    /// Unused; the inactive scale below is fixed at 0.75.
    /// </summary>
    public float inactiveScaleFactor = 0.7f;
    private Vector3 originalScale;

    void Awake()
    {
        // Captured in Awake so that repeated calls always scale from the prefab size, not from an
        // already shrunk one.
        originalScale = transform.localScale;
    }

    public void setIsMarker(bool isMarker)
    {
        if (isMarker)
        {
            renderer.material.color = activeColor;
            transform.localScale = originalScale;
        }
        else
        {
            renderer.material.color = inactiveColor;
            transform.localScale = originalScale * 0.75f;
        }
    }
}

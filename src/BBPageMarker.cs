/*
 * Shows one page marker as active or inactive by setting its material colour and scale. The scale
 * is captured in Awake, so each switch scales from that original rather than compounding; for
 * example, a scale of 10 set inactive twice stays at 7.
 */
using UnityEngine;

public class BBPageMarker : MonoBehaviour
{
    public Color activeColor = Color.white;
    public Color inactiveColor = Color.grey;
    /// <summary>
    /// Inactive markers are shrunk to this fraction of their original size.
    /// </summary>
    public float inactiveScaleFactor = 0.7f;
    private Vector3 originalScale;

    void Awake()
    {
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
            transform.localScale = originalScale * inactiveScaleFactor;
        }
    }
}

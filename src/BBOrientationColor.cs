/*
 * Tints this object by orientation from a configured colour key, using the portrait key only when
 * the screen is taller than wide. The colour goes on the font material of any text mesh on the
 * object, and always on the renderer's material.
 */
using UnityEngine;

public class BBOrientationColor : MonoBehaviour
{
    public string landscapeColorKey = "quickstatsTextColorLandscape";
    public string portraitColorKey = "quickstatsTextColorPortrait";

    void Start()
    {
        string colorKey = landscapeColorKey;
        if (BBGameScreen.Height() > BBGameScreen.Width())
        {
            colorKey = portraitColorKey;
        }

        Color newColor = BBConfigManager.instance.colorForKey(colorKey);
        TextMesh textMesh = (TextMesh)GetComponent(typeof(TextMesh));
        if (textMesh != null)
        {
            // A font's material is shared by all text using that font, so other text meshes change
            // colour too.
            textMesh.font.material.color = newColor;
        }

        renderer.material.color = newColor;
    }
}

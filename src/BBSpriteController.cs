using UnityEngine;

/// <summary>
/// A sprite drawn on this object's renderer, pixelWidth by pixelHeight, from the atlas image
/// atlasKey. The art itself is a blank placeholder.
/// </summary>
public class BBSpriteController : MonoBehaviour
{
    public string atlasKey;
    public float pixelWidth = 1;
    public float pixelHeight = 1;
    public Color spriteColor = Color.white;

    public void setAtlasKey(string key)
    {
        atlasKey = key;
        updateMe();
    }

    /// <summary>
    /// Applies the sprite's size to the transform and its colour to the renderer.
    /// </summary>
    public void updateMe()
    {
        transform.localScale = new Vector3(pixelWidth, pixelHeight, transform.localScale.z);
        renderer.material.color = spriteColor;
    }

    public void updateSpriteColor(Color color)
    {
        spriteColor = color;
        updateMe();
    }

    public void hide()
    {
        renderer.enabled = false;
    }

    public void show()
    {
        renderer.enabled = true;
    }

    /// <summary>
    /// Releases the sprite: it no longer draws.
    /// </summary>
    public void deleteSprite()
    {
        hide();
    }
}

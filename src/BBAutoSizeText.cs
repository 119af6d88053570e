using UnityEngine;

/// <summary>
/// A one-line text that shrinks to fit maxWidth, at characterWidth units a character.
/// </summary>
public class BBAutoSizeText : MonoBehaviour
{
    public float maxWidth = 400;
    public float characterWidth = 12;
    private Vector3 originalScale;

    void Awake()
    {
        originalScale = transform.localScale;
    }

    public void setContent(string content)
    {
        TextMesh textMesh = (TextMesh)GetComponent(typeof(TextMesh));
        textMesh.text = content;
        float width = content.Length * characterWidth;
        transform.localScale = width > maxWidth ? originalScale * (maxWidth / width) : originalScale;
    }
}

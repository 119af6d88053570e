using UnityEngine;

/// <summary>
/// A text wrapped at word breaks into lines of at most lineLength characters.
/// </summary>
public class BBMultiLineText : MonoBehaviour
{
    public int lineLength = 40;

    public void setContent(string content)
    {
        string[] words = content.Split(' ');
        string wrapped = string.Empty;
        string line = words[0];
        for (int i = 1; i < words.Length; i++)
        {
            if (line.Length + 1 + words[i].Length > lineLength)
            {
                wrapped += line + "\n";
                line = words[i];
            }
            else
            {
                line += " " + words[i];
            }
        }
        TextMesh textMesh = (TextMesh)GetComponent(typeof(TextMesh));
        textMesh.text = wrapped + line;
    }
}

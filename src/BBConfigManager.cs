/*
 * Reads the config resource once, on first access to instance, into string values keyed by trimmed
 * name; colorForKey parses one of those values into a Color.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// The book's settings, read from Resources/config.txt: one key=value a line.
/// </summary>
public class BBConfigManager
{
    private static BBConfigManager sharedManager;
    public Hashtable configuration = new Hashtable();

    public static BBConfigManager instance
    {
        get
        {
            if (sharedManager == null)
            {
                sharedManager = new BBConfigManager();
            }
            return sharedManager;
        }
    }

    BBConfigManager()
    {
        TextAsset config = (TextAsset)Resources.Load("config");
        foreach (string line in config.text.Split('\n'))
        {
            int equals = line.IndexOf('=');
            // Splitting at the first '=' keeps any later ones in the value. Lines with no '=' or
            // starting with '=' are skipped, and a repeated key keeps its last value.
            if (equals > 0)
            {
                configuration[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
            }
        }
    }

    public string stringForKey(string key)
    {
        return configuration[key] as string;
    }

    /// <summary>
    /// A value "r,g,b,a" with each part from 0 to 1.
    /// </summary>
    public Color colorForKey(string key)
    {
        string[] parts = stringForKey(key).Split(',');
        // For example, "1,0.5,0,1" gives an opaque orange; float.Parse follows the current
        // culture's decimal separator.
        return new Color(float.Parse(parts[0]), float.Parse(parts[1]), float.Parse(parts[2]), float.Parse(parts[3]));
    }
}

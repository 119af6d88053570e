using System.IO;

public class BBSystemHelper
{
    /// <summary>
    /// "art/wall.png" gives "art/wall"; a path without an extension is returned as it is.
    /// </summary>
    public static string stringByRemovingPathExtension(string path)
    {
        return Path.ChangeExtension(path, null);
    }
}

/*
 * Shows the text of stats.txt from the persistent data folder in a text mesh, or a notice when the
 * file is missing. The file is read a quarter second after start and again each time the
 * application regains focus, so newly written stats appear.
 */
using System.IO;
using UnityEngine;

public class BBMMStats : MonoBehaviour
{
    public TextMesh statsMesh;

    void Start()
    {
        Invoke("checkMMFiles", 0.25f);
    }

    void OnApplicationFocus(bool focus)
    {
        if (focus)
        {
            Invoke("checkMMFiles", 0.25f);
        }
    }

    void checkMMFiles()
    {
        string statsPath = Application.persistentDataPath + "/stats.txt";
        if (!File.Exists(statsPath))
        {
            statsMesh.text = "MM Files not found. You will need\n"+
                "to start Mercury Mouse before you\n"+
                "can use the reader.";
            return;
        }

        string stats = File.ReadAllText(statsPath);
        statsMesh.text = stats;
    }
}

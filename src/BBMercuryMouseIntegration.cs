/*
 * Links the reader to an external application through files in the persistent data folder. Start
 * reads that application's path from mmLocation.txt and only then observes the notification that
 * launches it. On each regained focus, checkFiles waits for lock.txt. When the lock's creation
 * time differs from the last one seen, it reparses the book metadata and jumps to the section in
 * destinationSection.txt; status feeds the box drawn by OnGUI.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using UnityEngine;

public class BBMercuryMouseIntegration : MonoBehaviour
{
    string applicationPath = "/Users/example/Desktop/deployment/mercury mouse/Mercury Mouse";
    /// <summary>
    /// Holds the creation time, in ticks, of the lock file last processed; it starts at 0 unless
    /// set in the inspector, so the first lock seen counts as new.
    /// </summary>
    public long mmLockFileCreationTime;
    public string status = string.Empty;

    /// <summary>
    /// Only shows a status box, centred on the screen, while a reload is in progress; a click on
    /// it clears the status.
    /// </summary>
    void OnGUI()
    {
        if (status == string.Empty)
        {
            return;
        }

        float width = 500;
        float height = 80;
        float gutter = 20;
        // Centres a 500 by 80 box on the screen, with the button inset one gutter on each side.
        Rect r = new Rect((BBGameScreen.Width() - width) / 2, (BBGameScreen.Height() - height) / 2, width, height);
        GUI.Box(r, string.Empty);
        r.x += gutter;
        r.y += gutter;
        r.width -= gutter * 2;
        r.height -= gutter * 2;
        if (GUI.Button(r, status))
        {
            status = string.Empty;
        }
    }

    void Start()
    {
        string mmLocationFile = Application.persistentDataPath + "/mmLocation.txt";
        if (!File.Exists(mmLocationFile))
        {
            // Without the location file the launch notification is never observed, and the default
            // path is kept.
            return;
        }

        applicationPath = File.ReadAllText(mmLocationFile);
        BBNotificationServer.instance.addObserver(gameObject, "BBOpenMercuryMouse");
    }

    void BBOpenMercuryMouse()
    {
        Process.Start(applicationPath);
    }

    void OnApplicationFocus(bool focus)
    {
        if (focus)
        {
            StartCoroutine("checkFiles");
        }
    }

    IEnumerator checkFiles()
    {
        string lockPath = Application.persistentDataPath + "/lock.txt";
        float watchdog = 0;
        float interval = 0.25f;
        // Polls every 0.25 s; it gives up with an error status on the check where the total first
        // passes 10 s, after 40 waits.
        while (!File.Exists(lockPath))
        {
            print("waiting for lock");
            status = "Wait for it...";
            watchdog += interval;
            if (watchdog > 10.0f)
            {
                status = "Something has gone wrong.";
                yield break;
            }

            yield return new WaitForSeconds(interval);
        }

        DateTime lockCreationDate = File.GetCreationTime(lockPath);
        long lockCreationTicks = lockCreationDate.Ticks;
        UnityEngine.Debug.Log("ticks "+lockCreationTicks+" "+mmLockFileCreationTime);
        // A matching creation time means this lock was already handled, so nothing is reparsed.
        if (lockCreationTicks == mmLockFileCreationTime)
        {
            yield break;
        }
        else
        {
            mmLockFileCreationTime = lockCreationTicks;
            status = "Parsing new Data..." + lockCreationDate;
            checkMMFiles();
        }
    }

    void checkMMFiles()
    {
        BBGameController.instance.book.parseMeta();
        string destinationFile = Application.persistentDataPath + "/destinationSection.txt";
        if (!File.Exists(destinationFile))
        {
            status = string.Empty;
            return;
        }

        string destinationString = File.ReadAllText(destinationFile);
        // int.Parse throws on text that is not a whole number, which would stop before status is
        // cleared.
        jumpToSection(int.Parse(destinationString));
        status = string.Empty;
    }

    void jumpToSection(int sectionID)
    {
        GameObject board = GameObject.FindWithTag("masterLayout");
        // Hands the jump to the masterLayout-tagged object, which must exist; a missing handler on
        // it is tolerated.
        board.SendMessage("jumpToSection", sectionID, SendMessageOptions.DontRequireReceiver);
    }

}

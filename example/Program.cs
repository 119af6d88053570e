/*
 * Creates the camera, the master layout with the game controller and book loader, the popup
 * controller and the auto player. It then steps frames until the given seconds of game time pass
 * or Player.quit is set. Each time the controller's current section changes, it prints that
 * section's text and links.
 */
using System;
using UnityEngine;

/// <summary>
/// Does the Unity player's part: builds the reader's scene from the scripts, runs the frame loop and
/// prints each section as the reader shows it. Arguments: width height seconds (1024 768 30).
/// </summary>
public class Program
{
    public static void Main(string[] args)
    {
        // Missing arguments take the defaults; a present argument that is not a number makes Parse
        // throw.
        int width = args.Length > 0 ? int.Parse(args[0]) : 1024;
        int height = args.Length > 1 ? int.Parse(args[1]) : 768;
        float seconds = args.Length > 2 ? float.Parse(args[2]) : 30;
        Player.NewScene(width, height);

        GameObject mainCamera = new GameObject("Main Camera");
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<BBCameraAdjuster>();

        GameObject board = new GameObject("masterLayout");
        board.tag = "masterLayout";
        board.AddComponent<BBGameController>();
        board.AddComponent<BBAutoLoadBook>();

        new GameObject("popupController").AddComponent<BBPopupController>();
        new GameObject("autoPlayer").AddComponent<BBAutoPlayer>();

        BBSection shown = null;
        float end = Time.time + seconds;
        while (Time.time < end && !Player.quit)
        {
            Player.Frame();
            BBSection section = BBGameController.instance.section;
            // Sections are compared by reference, so returning to a section after visiting another
            // prints it again.
            if (section != shown)
            {
                shown = section;
                Console.WriteLine("Section " + section.id + ": " + section.text);
                foreach (BBStoryLink link in section.links)
                {
                    string kind = link is BBRollLink ? "roll to " : (link is BBTradeLink ? "trade to " : "go to ");
                    Console.WriteLine("  " + (link.sectionID == -1 ? "the end" : kind + link.sectionID));
                }
            }
        }
    }
}

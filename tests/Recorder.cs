/*
 * listen creates a new GameObject on each call and subscribes it to every given name. The
 * notification server is then expected to call the method with the same name, which appends that
 * name to heard. A name without a matching method below is never recorded, so tests that listen
 * for a new notification need a method added here.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Observes notifications and keeps their names in the order heard.
/// </summary>
public class Recorder : MonoBehaviour
{
    public List<string> heard = new List<string>();

    public static Recorder listen(params string[] names)
    {
        Recorder recorder = new GameObject("recorder").AddComponent<Recorder>();
        foreach (string name in names)
        {
            BBNotificationServer.instance.addObserver(recorder.gameObject, name);
        }
        return recorder;
    }

    void BBFlipForward() { heard.Add("BBFlipForward"); }
    void BBFlipBackward() { heard.Add("BBFlipBackward"); }
    void BBTogglePageButtons() { heard.Add("BBTogglePageButtons"); }
    void BBUpdateStats() { heard.Add("BBUpdateStats"); }
    void BBUpdateFont() { heard.Add("BBUpdateFont"); }
    void BBPopupDidClose() { heard.Add("BBPopupDidClose"); }
}

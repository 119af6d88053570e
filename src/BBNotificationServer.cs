using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Posts a notification by sending the message of the same name to each object that observes it.
/// </summary>
public class BBNotificationServer
{
    private static BBNotificationServer sharedServer;
    private Dictionary<string, List<GameObject>> observers = new Dictionary<string, List<GameObject>>();

    public static BBNotificationServer instance
    {
        get
        {
            if (sharedServer == null)
            {
                sharedServer = new BBNotificationServer();
            }
            return sharedServer;
        }
    }

    public void addObserver(GameObject observer, string notificationName)
    {
        if (!observers.ContainsKey(notificationName))
        {
            observers[notificationName] = new List<GameObject>();
        }
        observers[notificationName].Add(observer);
    }

    public void postNotification(string notificationName)
    {
        if (!observers.ContainsKey(notificationName))
        {
            return;
        }
        // Destroyed observers compare equal to null and are dropped.
        observers[notificationName].RemoveAll(observer => observer == null);
        foreach (GameObject observer in observers[notificationName].ToArray())
        {
            observer.SendMessage(notificationName, SendMessageOptions.DontRequireReceiver);
        }
    }
}

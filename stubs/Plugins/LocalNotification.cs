// Stand-in for the device's local notification plugin: records and prints the scheduled notifications.
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotification
{
    /// <summary>Scheduled notifications by id; a new one with the same id replaces the old.</summary>
    public static readonly Dictionary<int, string> scheduled = new Dictionary<int, string>();

    public static void SendRepeatingNotification(int id, long delay, long timeout, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon)
    {
        scheduled[id] = title + ": " + message + " (in " + delay + " s, every " + timeout + " s)";
        Debug.Log("Notification " + id + " scheduled: " + scheduled[id]);
    }
}

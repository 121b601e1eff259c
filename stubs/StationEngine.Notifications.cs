// Plain stand-in for the phone's local notification service: scheduled notifications are kept in
// a list and logged, and the status reports how many are still pending.
using System.Collections.Generic;
using UnityEngine;

public partial class StationEngine
{
    private readonly List<float> notificationTimes = new List<float>();

    public void SetNotification(int seconds, string title, string body, int id)
    {
        notificationTimes.Add(Time.time + seconds);
        Debug.Log("[Notifications stand-in] #" + id + " in " + seconds + " s: " + title + " - " + body);
    }

    public string GetStatusLocalNotifications()
    {
        return notificationTimes.FindAll(time => time > Time.time).Count + " pending";
    }
}

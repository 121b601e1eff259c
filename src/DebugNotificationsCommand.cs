/*
 * Debug commands for local notifications. Init requests a StationEngine from the injector with
 * SetEngine as the callback, and the commands use that stored engine to report notification status
 * or schedule test notifications.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "DebugNotificationsCommand", menuName = "Debug/Commands/DebugNotificationsCommand", order = 100)]
public class DebugNotificationsCommand : AbstractCommanderHolder
{
    StationEngine stationEngine;

    public override void Init()
    {
        StationInjector.the.TryOrDelegateInjection<StationEngine>(SetEngine);
    }

    void SetEngine(object engine)
    {
        stationEngine = (StationEngine)engine;
    }

    public void CMD_CheckNotificationStatus()
    {
        Debug.Log("Notification Status: " + stationEngine.GetStatusLocalNotifications());
    }

    public void CMD_TestNotification1Second()
    {
        stationEngine.SetNotification(1, "Test Notification", "This took 1 second", 0);
    }

    public void CMD_TestNotificationXSecond(int seconds)
    {
        // The delay is also written into the body text, so 5 gives "This took 5 second".
        stationEngine.SetNotification(seconds, "Test Notification", "This took " + seconds + " second", 0);
    }
}

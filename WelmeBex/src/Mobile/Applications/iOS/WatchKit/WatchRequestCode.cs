/*
 * Codes for watch requests: waking up, connection state, PID reads, trip and health data, and
 * notifications.
 */
namespace WelmeBex.Mobile.Applications.iOS.WatchKit
{
    /// <summary>
    /// Watch request codes.
    /// </summary>
    public enum WatchRequestCode
    {
        Wakeup,
        GetIsConnnected,
        ReadPid,
        GetLastParkedInformation,
        GetLastTripStats,
        GetVehicleHealth,
        ScheduleNotification,
        ClearNotifications
    }
}

/*
 * Replaces repeating local notification id 1 when the scene starts, using 60*60 as the delay and
 * 60*60*24 as the repeat interval. The message text is picked at random from Notifications, which
 * must hold at least one entry.
 */
using UnityEngine;

public class NotificationScript : MonoBehaviour
{
    
    public string[] Notifications;
    // Start is called before the first frame update
    void Start()
    {
              // Cancelling first means each start leaves one schedule under id 1 rather than
              // adding another.
              LocalNotification.CancelNotification(1);
        LocalNotification.SendRepeatingNotification(1, 60 * 60, 60 * 60 * 24, Application.productName, Notifications[Random.Range(0, Notifications.Length)], new Color32(0xff, 0x44, 0x44, 255), true, true, true, "");
    }

    private void RegisterForNotif()
    {
    }

    private void ScheduleNotification()
    {
    }

    void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {

        }
    }
}

// Stand-in for the device's local notification service: nothing is shown; the scheduled
// notifications are kept in Scheduled by id.
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotification
{
    public class Notification
    {
        public long Delay, Repeat;
        public string Title, Message, BigIcon;
        public Color32 Color;
        public bool Sound, Vibrate, Lights;
    }

    public static readonly Dictionary<int, Notification> Scheduled = new Dictionary<int, Notification>();

    public static void CancelNotification(int id) => Scheduled.Remove(id);

    public static void SendRepeatingNotification(int id, long delay, long timeout, string title, string message, Color32 bgColor,
        bool sound = true, bool vibrate = true, bool lights = true, string bigIcon = "")
    {
        Scheduled[id] = new Notification
        {
            Delay = delay, Repeat = timeout, Title = title, Message = message, Color = bgColor,
            Sound = sound, Vibrate = vibrate, Lights = lights, BigIcon = bigIcon
        };
    }
}

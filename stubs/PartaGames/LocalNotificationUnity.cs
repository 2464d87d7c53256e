// Stand-in for the PartaGames Android local-notification plug-in (PartaGames.Android.LocalNotificationUnity): no device; records what is scheduled and cancelled.
using System;
using System.Collections.Generic;

namespace PartaGames.Android
{
    public static class LocalNotificationUnity
    {
        public class Notification
        {
            public int id;
            public string title;
            public string text;
            public DateTime fireDate;
        }

        // the notifications now scheduled, in the order they were sent
        public static readonly List<Notification> Scheduled = new List<Notification>();

        // every id passed to CancelNotification, in order
        public static readonly List<int> Cancelled = new List<int>();

        // A new notification replaces a scheduled one with the same id.
        public static void SendNotification(string title, string text, DateTime fireDate, int id)
        {
            Scheduled.RemoveAll(n => n.id == id);
            Scheduled.Add(new Notification { id = id, title = title, text = text, fireDate = fireDate });
            UnityEngine.Debug.Log("LocalNotificationUnity: #" + id + " at " + fireDate.ToString("u") + ": " + text);
        }

        public static void CancelNotification(int id)
        {
            Cancelled.Add(id);
            Scheduled.RemoveAll(n => n.id == id);
        }
    }
}

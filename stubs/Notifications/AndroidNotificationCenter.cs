// Stand-in for Unity's Android notifications package (Unity.Notifications.Android): a device service. It posts nothing;
// it keeps the registered channels and the notifications scheduled on them.
using System;
using System.Collections.Generic;

namespace Unity.Notifications.Android
{
    public enum Importance
    {
        High
    }

    public class AndroidNotificationChannel
    {
        public string Id;
        public string Name;
        public Importance Importance;
        public string Description;
    }

    public class AndroidNotification
    {
        public string Title;
        public string Text;
        public DateTime FireTime;
        public string SmallIcon;
        public string LargeIcon;
    }

    public static class AndroidNotificationCenter
    {
        public static readonly Dictionary<string, AndroidNotificationChannel> Channels =
            new Dictionary<string, AndroidNotificationChannel>();
        public static readonly List<AndroidNotification> ScheduledNotifications = new List<AndroidNotification>();

        public static void RegisterNotificationChannel(AndroidNotificationChannel channel)
        {
            Channels[channel.Id] = channel;
        }

        /// <summary>
        /// Returns the notification's id; one sent to an unregistered channel is dropped (-1).
        /// </summary>
        public static int SendNotification(AndroidNotification notification, string channelId)
        {
            if (!Channels.ContainsKey(channelId))
            {
                return -1;
            }

            ScheduledNotifications.Add(notification);
            return ScheduledNotifications.Count;
        }
    }
}

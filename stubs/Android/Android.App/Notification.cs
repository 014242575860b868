// Stands in for android.app.Notification, NotificationManager and NotificationChannel: the manager keeps
// the posted notifications by id (a new one with the same id replaces the old) and the created channels,
// so a test can read them and tap one. As API 26+ does for an app that targets 26+ (the manifest's 28),
// a notification whose channel was never created, or has importance None, is not posted (nor shown by
// StartForeground).
using System.Collections.Generic;
using System.Linq;

namespace Android.App
{
    public enum NotificationImportance
    {
        None = 0,
        Min = 1,
        Low = 2,
        Default = 3,
    }

    public enum NotificationVisibility
    {
        Private = 0,
        Public = 1,
    }

    public partial class Notification
    {
        public string ChannelId { get; internal set; }
        public string Title { get; internal set; }
        public string Text { get; internal set; }
        /// <summary>The expanded text of a BigTextStyle.</summary>
        public string BigText { get; internal set; }
        public int SmallIcon { get; internal set; }
        public bool AutoCancel { get; internal set; }
        public PendingIntent ContentIntent { get; internal set; }
    }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
        public NotificationVisibility LockscreenVisibility { get; set; }
    }

    public partial class NotificationManager : Java.Lang.Object
    {
        static readonly Dictionary<int, Notification> posted = new Dictionary<int, Notification>();
        static readonly Dictionary<string, NotificationChannel> channels = new Dictionary<string, NotificationChannel>();

        /// <summary>The notifications shown, by id.</summary>
        public static IReadOnlyDictionary<int, Notification> Posted
        {
            get { lock (posted) return new Dictionary<int, Notification>(posted); }
        }

        /// <summary>Whether the notification's channel exists with an importance that shows it.</summary>
        internal static bool Shows(Notification notification)
        {
            lock (channels)
                return notification.ChannelId != null && channels.TryGetValue(notification.ChannelId, out var channel)
                    && channel.Importance != NotificationImportance.None;
        }

        public void Notify(int id, Notification notification)
        {
            if (!Shows(notification))
                return;
            lock (posted)
                posted[id] = notification;
        }

        /// <summary>Creating a channel that exists again keeps the existing one, as Android keeps the user's settings.</summary>
        public void CreateNotificationChannel(NotificationChannel channel)
        {
            lock (channels)
                channels.TryAdd(channel.Id, channel);
        }

        /// <summary>The user's tap on a posted notification: its content intent is sent and, with AutoCancel, it goes away.</summary>
        public static void Tap(int id)
        {
            Notification notification;
            lock (posted)
            {
                notification = posted[id];
                if (notification.AutoCancel)
                    posted.Remove(id);
            }
            notification.ContentIntent?.Send();
        }
    }
}

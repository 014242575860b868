// Stands in for android.app.Notification, NotificationManager and NotificationChannel: the manager keeps
// the posted notifications by id (a new one with the same id replaces the old) and the created channels,
// so a test can read them and tap one. A notification whose channel was never created is kept too
// (Android 8 would drop it); its ChannelId and the Channels tell.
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

        public static IReadOnlyDictionary<string, NotificationChannel> Channels
        {
            get { lock (channels) return new Dictionary<string, NotificationChannel>(channels); }
        }

        public void Notify(int id, Notification notification)
        {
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

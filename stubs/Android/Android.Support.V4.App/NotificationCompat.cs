// Stands in for android.support.v4.app.NotificationCompat: the builder of a notification.
using Android.App;
using Android.Content;

namespace Android.Support.V4.App
{
    public partial class NotificationCompat : Java.Lang.Object
    {
        public partial class Builder : Java.Lang.Object
        {
            readonly Notification notification = new Notification();

            public Builder(Context context, string channelId) { notification.ChannelId = channelId; }

            public Builder SetContentTitle(string title) { notification.Title = title; return this; }
            public Builder SetContentText(string text) { notification.Text = text; return this; }
            public Builder SetAutoCancel(bool autoCancel) { notification.AutoCancel = autoCancel; return this; }
            public Builder SetSmallIcon(int icon) { notification.SmallIcon = icon; return this; }
            public Builder SetContentIntent(PendingIntent intent) { notification.ContentIntent = intent; return this; }
            /// <summary>
            /// Only a BigTextStyle's text is kept in this stub; other styles are dropped, where
            /// Android applies the style to the notification.
            /// </summary>
            public Builder SetStyle(Style style) { notification.BigText = (style as BigTextStyle)?.Text; return this; }

            /// <summary>A new notification with what is set so far.</summary>
            public Notification Build() => new Notification
            {
                ChannelId = notification.ChannelId,
                Title = notification.Title,
                Text = notification.Text,
                BigText = notification.BigText,
                SmallIcon = notification.SmallIcon,
                AutoCancel = notification.AutoCancel,
                ContentIntent = notification.ContentIntent,
            };
        }

        public abstract partial class Style : Java.Lang.Object
        {
        }

        public partial class BigTextStyle : Style
        {
            internal string Text { get; private set; }

            public BigTextStyle BigText(string text) { Text = text; return this; }
        }
    }
}

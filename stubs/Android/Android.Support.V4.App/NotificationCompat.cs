// Stands in for android.support.v4.app.NotificationCompat: the builder of a notification.
namespace Android.Support.V4.App
{
    public partial class NotificationCompat : Java.Lang.Object
    {
        public partial class Builder : Java.Lang.Object
        {
        }

        public partial class BigTextStyle : Java.Lang.Object
        {
        }
    }
}

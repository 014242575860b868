// Stands in for android.media RingtoneManager and MediaPlayer: sounds are recorded, not played.
namespace Android.Media
{
    public enum RingtoneType
    {
        Notification = 2,
    }

    public partial class RingtoneManager : Java.Lang.Object
    {
    }

    public partial class MediaPlayer : Java.Lang.Object
    {
    }
}

// Stands in for the members of android.media.RingtoneManager and MediaPlayer that the app calls. A player
// opens its sound (a raw resource of the app, a file, or one of the device's default sounds) and is
// recorded in Started when it starts; nothing is played, so its sound is over at once.
using System.Collections.Generic;
using System.IO;
using Android.Content;

namespace Android.Media
{
    public partial class RingtoneManager
    {
        public const string ActionRingtonePicker = "android.intent.action.RINGTONE_PICKER";
        public const string ExtraRingtoneType = "android.intent.extra.ringtone.TYPE";
        public const string ExtraRingtoneTitle = "android.intent.extra.ringtone.TITLE";
        public const string ExtraRingtonePickedUri = "android.intent.extra.ringtone.PICKED_URI";

        public static Android.Net.Uri GetDefaultUri(RingtoneType type)
        {
            return type == RingtoneType.Notification ? Android.Net.Uri.Parse(DefaultSounds + "notification_sound") : null;
        }

        internal const string DefaultSounds = "content://settings/system/";
    }

    public partial class MediaPlayer
    {
        static readonly List<MediaPlayer> started = new List<MediaPlayer>();

        MediaPlayer(string source) { Source = source; }

        /// <summary>The players that were started, oldest first.</summary>
        public static IReadOnlyList<MediaPlayer> Started
        {
            get { lock (started) return started.ToArray(); }
        }

        /// <summary>What plays: the raw resource's file name, or the uri.</summary>
        public string Source { get; }
        public float LeftVolume { get; private set; } = 1;
        public float RightVolume { get; private set; } = 1;
        bool released;

        /// <summary>Raised when the sound has played: at once, since nothing is played.</summary>
        public event System.EventHandler Completion;

        /// <summary>A raw resource with no file throws Resources.NotFoundException, as on Android.</summary>
        public static MediaPlayer Create(Context context, int resid)
        {
            context.Resources.OpenRawResource(resid).Dispose();
            return new MediaPlayer(Path.GetFileName(context.Resources.GetFile(resid)));
        }

        /// <summary>Null when the uri cannot be opened: only existing files, the device's default sounds and the media its content providers hold can.</summary>
        public static MediaPlayer Create(Context context, Android.Net.Uri uri)
        {
            var text = uri.ToString();
            bool opens = uri.Scheme == "file" ? File.Exists(new System.Uri(text).LocalPath)
                : text.StartsWith(RingtoneManager.DefaultSounds) || context.ContentResolver.Query(uri, null, null, null, null) != null;
            return opens ? new MediaPlayer(text) : null;
        }

        public void SetVolume(float leftVolume, float rightVolume)
        {
            LeftVolume = leftVolume;
            RightVolume = rightVolume;
        }

        public void Start()
        {
            if (released)
                throw new System.InvalidOperationException("MediaPlayer was released");
            lock (started)
                started.Add(this);
            Completion?.Invoke(this, System.EventArgs.Empty);
        }

        public void Release() => released = true;
    }
}

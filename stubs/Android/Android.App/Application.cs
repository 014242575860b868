// Stands in for android.app.Application and the Xamarin Application.Context: the one app context, whose
// base holds the app's resources in the device's configuration. It also gives the host and tests the
// running activities.
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;

namespace Android.App
{
    public partial class Application : ContextWrapper
    {
        static Application context;

        readonly Resources resources = new Resources(new Configuration(Resources.System.Configuration));
        readonly AssetManager assets = new AssetManager();

        public Application() : base(null) { }

        public static Context Context => context ??= new Application();

        public override Resources Resources => resources;

        public override AssetManager Assets => assets;

        /// <summary>The device's services; their state is kept by their classes.</summary>
        public override object GetSystemService(string name) => name switch
        {
            LayoutInflaterService => new Android.Views.LayoutInflater(this),
            NotificationService => new NotificationManager(),
            AlarmService => new AlarmManager(),
            VibratorService => Android.OS.Vibrator.Device,
            InputMethodService => new Android.Views.InputMethods.InputMethodManager(),
            LocationService => Android.Locations.LocationManager.Device,
            _ => null,
        };

        /// <summary>The activities that are started and not destroyed, the top one last.</summary>
        public static IReadOnlyList<Activity> Activities => ActivityThread.Stack;

        /// <summary>The activity in front, or null.</summary>
        public static Activity CurrentActivity => ActivityThread.Top;

        /// <summary>Intents started with no class of the app (a dial, an e-mail, the system settings); nothing opens for them.</summary>
        public static IReadOnlyList<Intent> ExternalIntents => ActivityThread.External;

        /// <summary>The outside app's result for an external intent that was started for one (a picked ringtone).</summary>
        public static void AnswerExternal(Intent intent, Result resultCode, Intent data) => ActivityThread.Answer(intent, resultCode, data);
    }
}

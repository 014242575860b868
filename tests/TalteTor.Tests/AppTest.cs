using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Content;
using Android.OS;
using TalteTor.Client.Models;
using TalteTor.Helpers;
using TalteTor.Server;
using Xunit;

namespace TalteTor.Tests
{
    static class AppHome
    {
        /// <summary>
        /// The app keeps its database in its personal folder ($HOME/Documents here); the tests give it
        /// a fresh one, made before the app first opens the database, as a device has it.
        /// </summary>
        [ModuleInitializer]
        internal static void Init()
        {
            // the app's Resources/ and Assets/, wherever the build puts the tests
            Android.Content.Res.Resources.AppFolder = Path.GetFullPath(Path.Combine(SourceFolder(), "..", "..", "TalteTor"));
            var home = Path.Combine(Path.GetTempPath(), "taltetor-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("HOME", home);
            Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create);
        }

        static string SourceFolder([CallerFilePath] string file = null) => Path.GetDirectoryName(file);
    }

    /// <summary>A test of the app's screens, which the app's settings point at a transit server stand-in of its own.</summary>
    public abstract class AppTest : IDisposable
    {
        protected readonly TransitServer server = new TransitServer();

        protected AppTest()
        {
            CommunicationManager.DEFAULT_HOST = "127.0.0.1";
            CommunicationManager.DEFAULT_PORT = server.Port;
        }

        public void Dispose()
        {
            foreach (var activity in Application.Activities.ToList())
                Looper.MainLooper.Post(activity.Finish);
            Looper.MainLooper.PumpUntilIdle();
            CleanUp();
            server.Dispose();
        }

        /// <summary>The class's own clean-up: after its screens are finished, before the server goes.</summary>
        protected virtual void CleanUp()
        {
        }

        protected static Type Launcher => typeof(App).Assembly.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);

        /// <summary>Starts the launcher activity and pumps until the Trips screen has synced its data.</summary>
        protected static TripsActivity Launch()
        {
            var synced = DatabaseRepository.Instance.GetLastUpdateTime(Setting.KEYS.PLANS_UPDATE_TIME);
            var launcher = Launcher;
            Looper.MainLooper.Post(() => Application.Context.StartActivity(new Intent(Application.Context, launcher)));
            Assert.True(Looper.MainLooper.PumpUntil(() => Application.CurrentActivity is TripsActivity
                && DatabaseRepository.Instance.GetLastUpdateTime(Setting.KEYS.PLANS_UPDATE_TIME) > synced && !DataUpdater.Updating, 20000));
            Looper.MainLooper.PumpUntilIdle();
            return (TripsActivity)Application.CurrentActivity;
        }

        protected static T Start<T>() where T : Activity
        {
            Looper.MainLooper.Post(() => Application.Context.StartActivity(new Intent(Application.Context, typeof(T))));
            Assert.True(Looper.MainLooper.PumpUntil(() => Application.CurrentActivity is T));
            Looper.MainLooper.PumpUntilIdle();
            return (T)Application.CurrentActivity;
        }

        protected static void Ui(Action action)
        {
            Looper.MainLooper.Post(action);
            Looper.MainLooper.PumpUntilIdle();
        }
    }
}

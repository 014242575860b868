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
using AlertDialog = Android.Support.V7.App.AlertDialog;
using DialogButtonType = Android.Support.V7.App.DialogButtonType;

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
            Android.Content.Res.Resources.AppFolder = Path.GetFullPath(Path.Combine(SourceFolder(), "..", "..", "001_TalteTor"));
            var home = Path.Combine(Path.GetTempPath(), "taltetor-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("HOME", home);
            Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create);
        }

        static string SourceFolder([CallerFilePath] string file = null) => Path.GetDirectoryName(file);
    }

    /// <summary>J1 and J2: the app started through its launcher, against the transit server stand-in.</summary>
    [Collection("App")]
    public class StartTests : IDisposable
    {
        readonly TransitServer server = new TransitServer();

        public StartTests()
        {
            CommunicationManager.DEFAULT_HOST = "127.0.0.1";
            CommunicationManager.DEFAULT_PORT = server.Port;
        }

        public void Dispose()
        {
            foreach (var activity in Application.Activities.ToList())
                Looper.MainLooper.Post(activity.Finish);
            Looper.MainLooper.PumpUntilIdle();
            server.Dispose();
        }

        /// <summary>Starts the launcher activity and pumps until the Trips screen has synced its data.</summary>
        static TripsActivity Launch()
        {
            var synced = DatabaseRepository.Instance.GetLastUpdateTime(Setting.KEYS.PLANS_UPDATE_TIME);
            var launcher = typeof(App).Assembly.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Looper.MainLooper.Post(() => Application.Context.StartActivity(new Intent(Application.Context, launcher)));
            Assert.True(Looper.MainLooper.PumpUntil(() => Application.CurrentActivity is TripsActivity
                && DatabaseRepository.Instance.GetLastUpdateTime(Setting.KEYS.PLANS_UPDATE_TIME) > synced && !DataUpdater.Updating, 20000));
            Looper.MainLooper.PumpUntilIdle();
            Assert.DoesNotContain(Application.Activities, a => a.GetType() == launcher);
            return (TripsActivity)Application.CurrentActivity;
        }

        [Fact]
        public void LauncherOpensTripsAndSyncsChangesFromServer()
        {
            Launch();
            var db = DatabaseRepository.Instance;
            lock (server.City)
            {
                Assert.Equal(server.City.Routes.Select(r => r.Id).OrderBy(i => i), db.GetRoutes().Select(r => r.Id).OrderBy(i => i));
                Assert.Equal(server.City.Stops.Select(s => s.Id).OrderBy(i => i), db.GetStops().Select(s => s.Id).OrderBy(i => i));
            }

            CityRoute changed, deleted;
            string stopName;
            lock (server.City)
            {
                changed = server.City.Routes[0];
                changed.Name = "202";
                changed.Directions[0].RemoveAt(changed.Directions[0].Count - 1);
                changed.Changed = DateTime.UtcNow;
                deleted = server.City.Routes[1];
                deleted.Deleted = true;
                deleted.Changed = DateTime.UtcNow;
                var plan = server.City.Plans.First(p => p.Route == deleted.Id);
                plan.Deleted = true;
                plan.Changed = DateTime.UtcNow;
                // renamed without a change time: an update that asks only for changes leaves it
                stopName = server.City.Stops[0].En;
                server.City.Stops[0].En = "Renamed";
            }
            var trip = db.InsertTrip(new Trip { Name = "Work", RouteIds = { new TripRoute { Id = changed.Id } } });
            Launch();

            var notice = NotificationManager.Posted[Services.TripService.ROUTE_SCHEME_CHANGED_ID];
            Assert.Equal(("Route scheme changed", "2"), (notice.Title, notice.Text));
            Assert.Equal("202", db.GetRoute(changed.Id).Name);
            Assert.Null(db.GetRoute(deleted.Id));
            Assert.Null(db.GetRoutePlan(deleted.Id));
            Assert.Equal(server.City.Routes.Count - 1, db.GetRoutes().Count);
            Assert.Equal(stopName, db.GetStop(server.City.Stops[0].Id).NameEn);

            // the next start loads the whole city again, for the other tests
            db.DeleteTrip(trip);
            for (var key = Setting.KEYS.ROUTES_UPDATE_TIME; key <= Setting.KEYS.PLANS_UPDATE_TIME; key++)
                db.SetLastUpdateTime(key, 0);
        }

        [Fact]
        public void FirstRunAsksLanguageAndShowsTripsInIt()
        {
            var trips = Launch();
            var dialog = Dialog.Open.OfType<AlertDialog>().Last();
            Assert.Equal("English", dialog.Items[dialog.CheckedItem]);

            Looper.MainLooper.Post(() => dialog.PerformItemClick(Array.IndexOf(dialog.Items, "Русский")));
            Looper.MainLooper.PumpUntilIdle();
            Assert.Equal("Выберите язык", dialog.Title);
            Looper.MainLooper.Post(() => dialog.PerformButton(DialogButtonType.Positive));
            Looper.MainLooper.PumpUntilIdle();

            Assert.Empty(Dialog.Open);
            Assert.Equal(LANGUAGE.RUSSIAN, (LANGUAGE)App.LoadIntSetting(1, -1));
            Assert.Equal("Мои поездки", trips.Title);
            Assert.Equal("Маршруты", trips.NavigationView.Menu.FindItem(Resource.Id.routes).TitleFormatted);

            // back to the first run for the other tests
            App.SaveSetting(1, (int)LANGUAGE.NOT_SET);
        }
    }
}

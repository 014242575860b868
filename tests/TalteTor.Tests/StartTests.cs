/*
 * Launches the app through its launcher against the test server's City data and checks that the
 * first sync copies every route and stop id. The test then edits the server's city under its lock
 * and launches again, to check that the changes since the last update arrive: a renamed and
 * shortened route, and a route and plan marked deleted. It also checks that a stop renamed without
 * a change time is left alone. It finally resets the update times so the next start loads
 * everything again. A second test answers the first-run language dialog in Russian and checks the
 * Trips screen.
 */
using System;
using System.Linq;
using Android.App;
using Android.OS;
using TalteTor.Client.Models;
using TalteTor.Helpers;
using TalteTor.Server;
using Xunit;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using DialogButtonType = Android.Support.V7.App.DialogButtonType;

namespace TalteTor.Tests
{
    /// <summary>The app started through its launcher, against the transit server stand-in.</summary>
    [Collection("App")]
    public class StartTests : AppTest
    {
        /// <summary>Launches the app; the launcher screen is gone once Trips shows.</summary>
        static TripsActivity Launched()
        {
            var trips = Launch();
            // Launch returns the Trips screen, and by then the launcher activity must be gone.
            Assert.DoesNotContain(Application.Activities, a => a.GetType() == Launcher);
            return trips;
        }

        [Fact]
        public void LauncherOpensTripsAndSyncsChangesFromServer()
        {
            Launched();
            var db = DatabaseRepository.Instance;
            lock (server.City)
            {
                // The ids are sorted on both sides, so only the set of ids is compared, not the
                // order.
                Assert.Equal(server.City.Routes.Select(r => r.Id).OrderBy(i => i), db.GetRoutes().Select(r => r.Id).OrderBy(i => i));
                Assert.Equal(server.City.Stops.Select(s => s.Id).OrderBy(i => i), db.GetStops().Select(s => s.Id).OrderBy(i => i));
            }

            CityRoute changed, deleted;
            string stopName;
            lock (server.City)
            {
                changed = server.City.Routes[0];
                changed.Name = "202";
                // The last entry of the first direction is removed, changing the route's scheme.
                // The change time set next makes it part of a changes-only update.
                changed.Directions[0].RemoveAt(changed.Directions[0].Count - 1);
                changed.Changed = DateTime.UtcNow;
                deleted = server.City.Routes[1];
                deleted.Deleted = true;
                deleted.Changed = DateTime.UtcNow;
                // The deleted route's plan is marked deleted too, so the plan must also vanish
                // locally.
                var plan = server.City.Plans.First(p => p.Route == deleted.Id);
                plan.Deleted = true;
                plan.Changed = DateTime.UtcNow;
                // renamed without a change time: an update that asks only for changes leaves it
                stopName = server.City.Stops[0].En;
                server.City.Stops[0].En = "Renamed";
            }
            // A trip that uses the changed route exists before the second launch, which is
            // expected to post the route-scheme-changed notification.
            var trip = db.InsertTrip(new Trip { Name = "Work", RouteIds = { new TripRoute { Id = changed.Id } } });
            Launched();

            var notice = NotificationManager.Posted[Services.TripService.ROUTE_SCHEME_CHANGED_ID];
            Assert.Equal(("Route scheme changed", "2"), (notice.Title, notice.Text));
            Assert.Equal("202", db.GetRoute(changed.Id).Name);
            Assert.Null(db.GetRoute(deleted.Id));
            Assert.Null(db.GetRoutePlan(deleted.Id));
            // Exactly one route fewer than the server lists: the deleted one.
            Assert.Equal(server.City.Routes.Count - 1, db.GetRoutes().Count);
            // The stop keeps its old English name, because the rename carried no change time.
            Assert.Equal(stopName, db.GetStop(server.City.Stops[0].Id).NameEn);

            // the next start loads the whole city again, for the other tests
            db.DeleteTrip(trip);
            // Every key whose value lies from ROUTES_UPDATE_TIME through PLANS_UPDATE_TIME is set
            // back to 0.
            for (var key = Setting.KEYS.ROUTES_UPDATE_TIME; key <= Setting.KEYS.PLANS_UPDATE_TIME; key++)
                db.SetLastUpdateTime(key, 0);
        }

        [Fact]
        public void FirstRunAsksLanguageAndShowsTripsInIt()
        {
            var trips = Launched();
            var dialog = Dialog.Open.OfType<AlertDialog>().Last();
            // The first run shows the language dialog with English checked.
            Assert.Equal("English", dialog.Items[dialog.CheckedItem]);

            // The click is posted to the main looper, and pumping until idle runs it along with
            // the work that follows.
            Looper.MainLooper.Post(() => dialog.PerformItemClick(Array.IndexOf(dialog.Items, "Русский")));
            Looper.MainLooper.PumpUntilIdle();
            // The dialog relabels itself in Russian as soon as the item is picked, before it is
            // confirmed.
            Assert.Equal("Выберите язык", dialog.Title);
            Looper.MainLooper.Post(() => dialog.PerformButton(DialogButtonType.Positive));
            Looper.MainLooper.PumpUntilIdle();

            // Confirming closes the dialog, stores Russian and relabels the Trips screen that is
            // already open.
            Assert.Empty(Dialog.Open);
            Assert.Equal(LANGUAGE.RUSSIAN, (LANGUAGE)App.LoadIntSetting((int)Setting.KEYS.LANGUAGE, -1));
            Assert.Equal("Мои поездки", trips.Title);
            Assert.Equal("Маршруты", trips.NavigationView.Menu.FindItem(Resource.Id.routes).TitleFormatted);

            // back to the first run for the other tests
            App.SaveSetting((int)Setting.KEYS.LANGUAGE, (int)LANGUAGE.NOT_SET);
        }
    }
}

/*
 * Tests the trips list and the trip editor screens through their views. Each test opens
 * TripsActivity through OpenTrips, which saves the given trips, waits for a server sync and takes
 * a snapshot of route colours. The test then taps through TripActivity, RoutesSelectActivity,
 * ControlStopsActivity and ScheduleActivity. Small helpers post each action to the main looper and
 * wait for the next activity or dialog. Results are read back from the views and from
 * DatabaseRepository. CleanUp undoes what the tests change: it deletes every trip, reschedules so
 * no alarm remains, restores the colour snapshot, and marks routes added to the server's City as
 * deleted before syncing again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using TalteTor.Client.Models;
using TalteTor.Helpers;
using TalteTor.PlatformSpecific;
using TalteTor.Server;
using TalteTor.Services;
using Xunit;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using DialogButtonType = Android.Support.V7.App.DialogButtonType;
using GoogleMap = Android.Gms.Maps.GoogleMap;
using SearchView = Android.Support.V7.Widget.SearchView;

namespace TalteTor.Tests
{
    /// <summary>The trips list and the trip editor, against the transit server stand-in.</summary>
    [Collection("App")]
    public class TripsTests : AppTest
    {
        /// <summary>
        /// Routes a test adds to the server's City; CleanUp marks them deleted and syncs, so later
        /// tests see the original set of routes.
        /// </summary>
        readonly List<CityRoute> addedRoutes = new List<CityRoute>();
        /// <summary>
        /// Route id to colour, taken in OpenTrips after the sync; it stays null if OpenTrips never
        /// ran, and then CleanUp restores nothing.
        /// </summary>
        Dictionary<int, int> colors;

        public TripsTests()
        {
            // English is set so that the texts the tests compare, such as dialog messages and day
            // names, match.
            App.Language = LANGUAGE.ENGLISH;
        }

        protected override void CleanUp()
        {
            // the database as the next test expects it: no trips, no alarm, the server's routes only
            foreach (var trip in DatabaseRepository.Instance.GetTrips())
                DatabaseRepository.Instance.DeleteTrip(trip.Id);
            // With every trip gone, rescheduling leaves no activation alarm behind.
            TripService.RescheduleTrip(Application.Context);
            foreach (var color in colors ?? new Dictionary<int, int>())
                DatabaseRepository.Instance.UpdateRouteColor(color.Key, color.Value);
            if (addedRoutes.Count > 0)
            {
                lock (server.City)
                    addedRoutes.ForEach(r => { r.Deleted = true; r.Changed = DateTime.UtcNow; });
                // A second sync brings the deletions into the local database; the test fails if it
                // does not succeed.
                Assert.True(DataUpdater.Update(CertificateManager.Instance(Application.Context)));
            }
        }

        /// <summary>A user action on the main thread; what it starts in the background is waited for by the caller.</summary>
        new static void Ui(Action action)
        {
            // Hides the base Ui: it posts the action and pumps the main looper until idle with 100
            // as its argument, leaving any longer wait to the caller.
            Looper.MainLooper.Post(action);
            Looper.MainLooper.PumpUntilIdle(100);
        }

        static T Current<T>() where T : Activity
        {
            // Waits up to 5 s for the activity to become current, then pumps until idle so that
            // its posted work has run before the test reads it.
            Assert.True(Looper.MainLooper.PumpUntil(() => Application.CurrentActivity is T, 5000));
            Looper.MainLooper.PumpUntilIdle();
            return (T)Application.CurrentActivity;
        }

        /// <summary>Opens the trips screen (with the given trips saved) and waits until it has synced with the server.</summary>
        TripsActivity OpenTrips(params Trip[] saved)
        {
            // Each trip's Id is overwritten with the one the database assigns, so later asserts
            // can use work.Id.
            foreach (var trip in saved)
                trip.Id = DatabaseRepository.Instance.InsertTrip(trip);
            // The last plans update time before opening; the wait below needs a later one, which
            // shows that the activity's own sync has finished.
            var synced = DatabaseRepository.Instance.GetLastUpdateTime(Setting.KEYS.PLANS_UPDATE_TIME);
            Ui(() => Application.Context.StartActivity(new Intent(Application.Context, typeof(TripsActivity))));
            Assert.True(Looper.MainLooper.PumpUntil(() => !DataUpdater.Updating
                && DatabaseRepository.Instance.GetLastUpdateTime(Setting.KEYS.PLANS_UPDATE_TIME) > synced, 20000));
            // The snapshot is taken after the sync, so CleanUp can restore colours that a test
            // changes, such as route 4's in the control stops test.
            colors = DatabaseRepository.Instance.GetRoutes().ToDictionary(r => r.Id, r => r.Color);
            return Current<TripsActivity>();
        }

        /// <summary>Long press on the first trip of the list, then the edit menu.</summary>
        static TripActivity EditFirstTrip(TripsActivity trips)
        {
            // The long press selects the item, and the edit menu item then opens the editor for
            // that selection.
            Ui(() => Item(trips, 0).PerformLongClick());
            Ui(() => trips.OnOptionsItemSelected(trips.OptionsMenu.FindItem(Resource.Id.edit)));
            return Current<TripActivity>();
        }

        /// <summary>
        /// position is an index among the RecyclerView's laid-out child views, not an adapter
        /// position.
        /// </summary>
        static View Item(Activity activity, int position) => activity.FindViewById<RecyclerView>(Resource.Id.recyclerView).GetChildAt(position);

        static string Text(View view, int id) => view.FindViewById<TextView>(id).Text;

        static string Text(Activity activity, int id) => Text(activity.ContentView, id);

        static void Click(Activity activity, int id) => Ui(() => activity.FindViewById(id).PerformClick());

        static void Menu(Activity activity, int id) => Ui(() => activity.OnOptionsItemSelected(activity.OptionsMenu.FindItem(id)));

        /// <summary>Checks the message of the dialog on top and presses one of its buttons.</summary>
        static void Answer(string message, DialogButtonType button)
        {
            // The last entry of Dialog.Open is taken as the dialog on top; its message must match
            // exactly before the button is pressed.
            var dialog = Dialog.Open.OfType<AlertDialog>().Last();
            Assert.Equal(message, dialog.Message);
            Ui(() => dialog.PerformButton(button));
        }

        /// <summary>The route numbers shown on the bus (0) or trolleybus (1) tab of the route selection.</summary>
        static RecyclerView RouteList(RoutesSelectActivity select, int tab) => (RecyclerView)select.FindViewById<ViewGroup>(Resource.Id.viewpager).GetChildAt(tab);

        /// <summary>
        /// One text for each child view of the list, in on-screen order; only the routes shown now
        /// are included.
        /// </summary>
        static string[] Numbers(RecyclerView list) => Enumerable.Range(0, list.ChildCount).Select(i => Text(list.GetChildAt(i), Resource.Id.routeNumber)).ToArray();

        static void TapRoute(RoutesSelectActivity select, int tab, string number)
        {
            var list = RouteList(select, tab);
            // The number must be on screen: its index in Numbers selects the child view that gets
            // clicked.
            Ui(() => list.GetChildAt(Array.IndexOf(Numbers(list), number)).PerformClick());
        }

        static GoogleMap Map(Android.Support.V4.App.FragmentActivity activity) =>
            ((Android.Gms.Maps.SupportMapFragment)activity.SupportFragmentManager.FindFragmentById(Resource.Id.map)).Map;

        /// <summary>
        /// A stop can also have a label marker with the same StopId; skipping IsLabel makes the
        /// click land on the stop marker itself.
        /// </summary>
        static void TapStop(GoogleMap map, int stopId) =>
            Ui(() => map.RaiseMarkerClick(map.Markers.First(m => m.Tag is StopMarkerInfo i && !i.IsLabel && i.StopId == stopId)));

        [Fact]
        public void TripsListShowsOpensAndDeletesTrips()
        {
            // DaysOfWeek 62 sets bits 1 to 5, Monday to Friday, in the 1 << DayOfWeek layout; with
            // no end time the list shows only the start, 08:05.
            var work = new Trip { Name = "Work", RouteIds = { new TripRoute { Id = 1 } }, BusRouteNames = "2", TrolleyRouteNames = "T1", HourStart = 8, MinuteStart = 5, DaysOfWeek = 62 };
            var trips = OpenTrips(work, new Trip { Name = "Home", RouteIds = { new TripRoute { Id = 2 } }, BusRouteNames = "12" });

            var item = Item(trips, 0);
            Assert.Equal(("Work", "2", "T1", "08:05"), (Text(item, Resource.Id.name), Text(item, Resource.Id.buses), Text(item, Resource.Id.trolleys), Text(item, Resource.Id.schedule)));
            // Home has no schedule, so its schedule view is hidden completely.
            Assert.Equal(ViewStates.Gone, Item(trips, 1).FindViewById(Resource.Id.schedule).Visibility);

            // Back on the list opens the drawer and leaves the activity in place.
            Ui(trips.OnBackPressed);
            Assert.True(trips.DrawerIsOpen);

            Ui(() => Item(trips, 1).PerformLongClick());
            // After the long press the item shows its scrim, which marks it as the target of the
            // delete menu.
            Assert.Equal(ViewStates.Visible, Item(trips, 1).FindViewById(Resource.Id.scrim).Visibility);
            Menu(trips, Resource.Id.delete);
            Answer("Delete the trip?", DialogButtonType.Positive);
            // The adapter shrinks once the deletion is confirmed, and the database must then hold
            // only Work.
            Assert.True(Looper.MainLooper.PumpUntil(() => trips.Adapter.ItemCount == 1, 5000));
            Assert.Equal(new[] { work.Id }, DatabaseRepository.Instance.GetTrips().Select(t => t.Id));

            Ui(() => Item(trips, 0).PerformClick());
            var main = Current<MainActivity>();
            // Tapping a trip opens the map with the trip's id in the "TripId" extra and finishes
            // the list.
            Assert.Equal(work.Id, main.Intent.GetIntExtra("TripId", 0));
            Assert.DoesNotContain(trips, Application.Activities);

            // TripService's TripId 0 (the trip is over) leaves the trip the user chose on the map,
            // and clears one that was started with "TripId" alone, as a notification starts it
            bool RoutesStayWhenServiceEndsTrip(MainActivity shown)
            {
                Assert.True(Looper.MainLooper.PumpUntil(() => Map(shown).Polylines.Count > 0, 5000));
                // A TripId of 0 on the state broadcast means the trip is over.
                var over = new Intent(TripService.TripStateUpdatedAction);
                over.PutExtra("TripId", 0);
                Ui(() => Application.Context.SendBroadcast(over));
                return Map(shown).Polylines.Count > 0;
            }
            Assert.True(RoutesStayWhenServiceEndsTrip(main));
            Ui(main.Finish);
            var notified = new Intent(Application.Context, typeof(MainActivity));
            notified.PutExtra("TripId", work.Id);
            Ui(() => Application.Context.StartActivity(notified));
            Assert.False(RoutesStayWhenServiceEndsTrip(Current<MainActivity>()));
        }

        [Fact]
        public void TripEditorPicksRoutesStopsAndScheduleAndSaves()
        {
            var trips = OpenTrips();
            Click(trips, Resource.Id.addTripButton);
            var editor = Current<TripActivity>();
            // Done with no routes is refused with a dialog, which is answered Negative to stay in
            // the editor.
            Click(editor, Resource.Id.doneButton);
            Answer("Choose the routes of the trip", DialogButtonType.Negative);

            Click(editor, Resource.Id.routesCard);
            var select = Current<RoutesSelectActivity>();
            // Bus tab 0 gets 45, then 12 twice, and trolleybus tab 1 gets 7; the editor lists
            // buses as "12,  45", not in tap order, joined by a comma and two spaces.
            TapRoute(select, 0, "45");
            TapRoute(select, 0, "12");
            TapRoute(select, 0, "12");
            TapRoute(select, 1, "7");
            Click(select, Resource.Id.doneButton);
            Assert.Same(editor, Current<TripActivity>());
            Assert.Equal(("12,  45", "7"), (Text(editor, Resource.Id.buses), Text(editor, Resource.Id.trolleys)));

            Click(editor, Resource.Id.stopsCard);
            var stops = Current<ControlStopsActivity>();
            // Any stop marker will do: the first one shown becomes the single control stop,
            // displayed by its English name.
            var stop = Map(stops).Markers.Select(m => m.Tag).OfType<StopMarkerInfo>().First().StopId;
            TapStop(Map(stops), stop);
            Click(stops, Resource.Id.doneButton);
            Assert.Same(editor, Current<TripActivity>());
            Assert.Equal(DatabaseRepository.Instance.GetStop(stop).NameEn, Text(editor, Resource.Id.controlStop));

            Click(editor, Resource.Id.scheduleCard);
            var schedule = Current<ScheduleActivity>();
            Click(schedule, Resource.Id.timeStart);
            // Sets 07:30 through the last open time picker, as a user's pick would.
            Ui(() => Dialog.Open.OfType<TimePickerDialog>().Last().PerformTimeSet(7, 30));
            Ui(() => schedule.FindViewById<CheckBox>(Resource.Id.monday).Checked = true);
            Click(schedule, Resource.Id.doneButton);
            Assert.Same(editor, Current<TripActivity>());
            Assert.Equal(("07:30", "Mon"), (Text(editor, Resource.Id.schedule), Text(editor, Resource.Id.daysOfWeek)));

            Ui(() => editor.FindViewById<EditText>(Resource.Id.name).Text = "Work");
            Click(editor, Resource.Id.doneButton);
            Assert.Same(trips, Current<TripsActivity>());
            var saved = DatabaseRepository.Instance.GetTrips().Single();
            // The expected values are the RouteIds as "Id:Dr" pairs in saved order, the one stop,
            // 07:30, and DaysOfWeek 2, which is 1 << 1, Monday alone.
            Assert.Equal(("Work", "6:0 2:1 4:0", stop, 7, 30, (byte)2), (saved.Name, string.Join(" ", saved.RouteIds.Select(r => r.Id + ":" + r.Dr)), saved.StopIds.Single(), saved.HourStart, saved.MinuteStart, saved.DaysOfWeek));
            Assert.Equal(("Work", "12,  45"), (Text(Item(trips, 0), Resource.Id.name), Text(Item(trips, 0), Resource.Id.buses)));
            // Saving schedules the trip: an alarm carrying its id must appear within 5 s.
            Assert.True(Looper.MainLooper.PumpUntil(() => AlarmManager.Alarms.Any(a => a.Operation.Intent.GetIntExtra("TripId", 0) == saved.Id), 5000));
        }

        [Fact]
        public void ControlStopsStopAtTenSwapDirectionAndChangeColour()
        {
            // Routes 4 and 2 give two radio buttons whose view ids are the route ids, which is how
            // ChooseRoute finds them.
            var trips = OpenTrips(new Trip { Name = "Work", RouteIds = { new TripRoute { Id = 4 }, new TripRoute { Id = 2 } } });
            var editor = EditFirstTrip(trips);
            Click(editor, Resource.Id.stopsCard);
            var stops = Current<ControlStopsActivity>();
            var map = Map(stops);
            // Distinct ids of the non-label stop markers on the map now; they depend on the chosen
            // route and direction.
            int[] Shown() => map.Markers.Select(m => m.Tag).OfType<StopMarkerInfo>().Where(i => !i.IsLabel).Select(i => i.StopId).Distinct().ToArray();
            void ChooseRoute(int id) => Ui(() => stops.FindViewById<RadioGroup>(Resource.Id.routesRadioGroup).FindViewById(id).PerformClick());

            ChooseRoute(2);
            // The end stop name changes with the swap, showing that route 2's direction has
            // flipped; the saved trip keeps Dr 1 for it.
            Assert.Equal("Republic Square", Text(stops, Resource.Id.endStopName));
            Menu(stops, Resource.Id.swap);
            Assert.Equal("Almaty-2 Railway Station", Text(stops, Resource.Id.endStopName));
            var chosen = Shown().ToList();
            // Every stop shown on route 2 in the swapped direction becomes a control stop.
            chosen.ForEach(id => TapStop(map, id));
            ChooseRoute(4);
            // Stops of route 4 not already chosen; there must be enough of them to reach the limit
            // and go one past it.
            var more = Shown().Except(chosen).ToArray();
            // Example: with 6 stops chosen, 4 more are tapped to reach 10, and then more[4] is the
            // 11th and is refused.
            foreach (var id in more.Take(10 - chosen.Count))
                TapStop(map, id);
            TapStop(map, more[10 - chosen.Count]);
            Answer("At most 10 control stops can be chosen", DialogButtonType.Negative);
            // Tapping a stop that is already chosen removes it, leaving one fewer than 10, so the
            // saved set below skips more[0].
            TapStop(map, more[0]);

            Menu(stops, Resource.Id.color);
            var picker = Dialog.Open.OfType<AlertDialog>().Last();
            var swatch = (RecyclerView)picker.ContentView.FindViewById(Resource.Id.recyclerView);
            // The fourth swatch (index 3) is picked and confirmed; the route's colour is stored at
            // once as that ColorSwatch colour in ARGB.
            Ui(() => swatch.GetChildAt(3).PerformClick());
            Ui(() => picker.PerformButton(DialogButtonType.Positive));
            Assert.Equal(ColorSwatch.Instance.Colors[3].ToArgb(), DatabaseRepository.Instance.GetRoute(4).Color);

            Click(stops, Resource.Id.doneButton);
            Assert.Same(editor, Current<TripActivity>());
            Click(editor, Resource.Id.doneButton);
            Current<TripsActivity>();
            var saved = DatabaseRepository.Instance.GetTrips().Single();
            Assert.Equal(chosen.Concat(more.Take(10 - chosen.Count).Skip(1)).OrderBy(i => i), saved.StopIds.OrderBy(i => i));
            Assert.Equal(1, saved.RouteIds.Single(r => r.Id == 2).Dr);
        }

        [Fact]
        public void ScheduleNeedsStartAndDaysAndLaterEndAndCanBeDeleted()
        {
            var trips = OpenTrips();
            Click(trips, Resource.Id.addTripButton);
            var editor = Current<TripActivity>();
            Click(editor, Resource.Id.scheduleCard);
            var schedule = Current<ScheduleActivity>();
            // A new schedule has nothing to delete, so the delete item is hidden.
            Assert.False(schedule.OptionsMenu.FindItem(Resource.Id.delete).IsVisible);
            void SetTime(int field, int hour)
            {
                Click(schedule, field);
                Ui(() => Dialog.Open.OfType<TimePickerDialog>().Last().PerformTimeSet(hour, 0));
            }

            // Validation runs in order: the start time first, then the days, then the end time.
            Click(schedule, Resource.Id.doneButton);
            Answer("Set the start time", DialogButtonType.Negative);
            SetTime(Resource.Id.timeStart, 9);
            Click(schedule, Resource.Id.doneButton);
            Answer("Choose the days of the week", DialogButtonType.Negative);
            Ui(() => schedule.FindViewById<CheckBox>(Resource.Id.sunday).Checked = true);
            // An end time equal to the 9:00 start is refused, because the end must be strictly
            // later.
            SetTime(Resource.Id.timeEnd, 9);
            Click(schedule, Resource.Id.doneButton);
            Answer("The end time must be after the start time", DialogButtonType.Negative);
            // Clear removes the end time, so the schedule is accepted and shows the start alone.
            Click(schedule, Resource.Id.clear);
            Click(schedule, Resource.Id.doneButton);
            Assert.Same(editor, Current<TripActivity>());
            Assert.Equal(("09:00", "Sun"), (Text(editor, Resource.Id.schedule), Text(editor, Resource.Id.daysOfWeek)));

            Click(editor, Resource.Id.scheduleCard);
            schedule = Current<ScheduleActivity>();
            // Delete removes the schedule and returns straight to the editor.
            Menu(schedule, Resource.Id.delete);
            Assert.Same(editor, Current<TripActivity>());
            Assert.Equal("No schedule", Text(editor, Resource.Id.schedule));
        }

        [Fact]
        public void EditorShowsSavedTripAndDeletesIt()
        {
            var trips = OpenTrips(new Trip { Name = "Work", RouteIds = { new TripRoute { Id = 1 } }, HourStart = 8, MinuteStart = 5, HourEnd = 9, MinuteEnd = 0, DaysOfWeek = 62 });
            var editor = EditFirstTrip(trips);
            // DaysOfWeek 62 (Monday to Friday) shows as "Weekdays", route 1's number reads "2",
            // and with an end time the schedule reads "start - end".
            Assert.Equal(("Edit trip", "Work", "2", "08:05 - 09:00", "Weekdays"), (editor.SupportActionBar.Title, Text(editor, Resource.Id.name),
                Text(editor, Resource.Id.buses), Text(editor, Resource.Id.schedule), Text(editor, Resource.Id.daysOfWeek)));
            Menu(editor, Resource.Id.delete);
            Answer("Delete the trip?", DialogButtonType.Positive);
            // After the confirmed delete the list is empty at once, while the database is polled
            // for up to 5 s until the row is gone.
            Assert.Same(trips, Current<TripsActivity>());
            Assert.Equal(0, trips.Adapter.ItemCount);
            Assert.True(Looper.MainLooper.PumpUntil(() => DatabaseRepository.Instance.GetTrips().Count == 0, 5000));
        }

        /// <summary>Opens the route selection of a new trip.</summary>
        static RoutesSelectActivity SelectRoutes(TripsActivity trips)
        {
            Click(trips, Resource.Id.addTripButton);
            Click(Current<TripActivity>(), Resource.Id.routesCard);
            return Current<RoutesSelectActivity>();
        }

        [Fact]
        public void RouteSelectionSearchesNumbersAndShowsSelectedOnly()
        {
            var select = SelectRoutes(OpenTrips());
            var buses = RouteList(select, 0);
            var search = (SearchView)select.OptionsMenu.FindItem(Resource.Id.search).ActionView;
            Ui(() => search.SetQuery("3", false));
            // Of the bus numbers, only "32a" is listed for the query "3".
            Assert.Equal(new[] { "32a" }, Numbers(buses));
            Ui(() => search.SetQuery("", false));

            TapRoute(select, 0, "12");
            // The filter limits the list to the selected routes.
            Menu(select, Resource.Id.filter);
            Assert.Equal(new[] { "12" }, Numbers(buses));
            TapRoute(select, 0, "12");
            TapRoute(select, 0, "12");
            // the last route deselected: the filter goes, and the next choice starts without it
            Assert.False(select.OptionsMenu.FindItem(Resource.Id.filter).IsVisible);
            // Without the filter, the bus tab holds four numbers.
            Assert.Equal(4, Numbers(buses).Length);
            TapRoute(select, 0, "45");
            Menu(select, Resource.Id.filter);
            Assert.Equal(new[] { "45" }, Numbers(buses));
        }

        [Fact]
        public void RouteSelectionStopsAtTenRoutes()
        {
            // Five more bus routes, 101 to 105, copy the provider and directions of the server's
            // first route; they are added under the City lock, like the other changes to the
            // server.
            lock (server.City)
                for (int id = 101; id <= 105; id++)
                {
                    var route = new CityRoute { Id = id, Name = id.ToString(), Provider = server.City.Routes[0].Provider, Directions = server.City.Routes[0].Directions, Changed = DateTime.UtcNow };
                    server.City.Routes.Add(route);
                    addedRoutes.Add(route);
                }
            var select = SelectRoutes(OpenTrips());
            // All nine bus numbers are selected (the four originals and the five added);
            // trolleybus 1 then makes ten, and 7 is refused.
            foreach (var number in Numbers(RouteList(select, 0)))
                TapRoute(select, 0, number);
            TapRoute(select, 1, "1");
            TapRoute(select, 1, "7");
            Answer("At most 10 routes can be chosen", DialogButtonType.Negative);
            Click(select, Resource.Id.doneButton);
            var editor = Current<TripActivity>();
            // Trolleybus 7 does not appear, because it was refused.
            Assert.Equal(("2,  12,  32a,  45,  101,  102,  103,  104,  105", "1"), (Text(editor, Resource.Id.buses), Text(editor, Resource.Id.trolleys)));
        }
    }
}

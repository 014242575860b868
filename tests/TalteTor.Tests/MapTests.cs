/*
 * Covers the find-way, routes and stops screens, each reached from the Trips drawer once Launch
 * has synced the city from the test's transit server. Tests drive the map through its Polylines,
 * Markers and raised clicks, and lists and dialogs through posted UI actions followed by pumping.
 * Server data is changed under a lock on server.City before the next call. Tests that change
 * stored data put it back at the end, such as a stop name, a route colour or the update times, so
 * later tests in the collection start from the full city. Found records what a FindWay search
 * reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Gms.Maps;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using TalteTor.Client.Models;
using TalteTor.Fragments;
using TalteTor.Helpers;
using TalteTor.UIHelpers;
using Xunit;
using AddressPoint = TalteTor.Protocol.Thrift.AddressPoint;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using DialogButtonType = Android.Support.V7.App.DialogButtonType;

namespace TalteTor.Tests
{
    /// <summary>Find way, routes and stops, opened from the drawer of the Trips screen.</summary>
    [Collection("App")]
    public class MapTests : AppTest
    {
        /// <summary>Starts the launcher, waits for the synced Trips screen and chooses a drawer item.</summary>
        static T Open<T>(int drawerItem) where T : Activity
        {
            // Launch returns only once the data has synced, so the drawer screens have routes and
            // stops to show.
            var trips = Launch();
            Looper.MainLooper.Post(() => trips.NavigationView.PerformItemSelected(drawerItem));
            Assert.True(Looper.MainLooper.PumpUntil(() => Application.CurrentActivity is T));
            Looper.MainLooper.PumpUntilIdle();
            return (T)Application.CurrentActivity;
        }

        /// <summary>Pumps until the list shows an item with that route number.</summary>
        static View Item(RecyclerView list, string number)
        {
            View item = null;
            // The assignment inside the predicate keeps the matching view; the list is rescanned
            // on every pump until a row has that number.
            Assert.True(Looper.MainLooper.PumpUntil(() => (item = Enumerable.Range(0, list.ChildCount).Select(list.GetChildAt)
                .FirstOrDefault(v => Text(v, Resource.Id.routeNumber) == number)) != null), number);
            return item;
        }

        /// <summary>
        /// Single requires exactly one map fragment in that manager.
        /// </summary>
        static SupportMapFragment MapOf(Android.Support.V4.App.FragmentManager fragments) => fragments.Fragments.OfType<SupportMapFragment>().Single();

        static string Text(View view, int id) => view.FindViewById<TextView>(id).Text;

        [Fact]
        public void RoutesOpenRouteScreenWithInfoMapAndColour()
        {
            // route 2's two vehicles at one speed are half a round apart: one runs the shown direction at any time
            lock (server.City)
                foreach (var vehicle in server.City.Vehicles.Where(v => v.Route == 1))
                    vehicle.Speed = 20;
            var routes = Open<RoutesActivity>(Resource.Id.routes);
            // The first route list fragment is the bus tab's list.
            var busList = (RecyclerView)routes.SupportFragmentManager.Fragments.OfType<RouteRecyclerFragment>().First().View;
            // Clicking the row for route 2 opens its RouteActivity.
            Ui(() => Item(busList, "2").PerformClick());

            var screen = Assert.IsType<RouteActivity>(Application.CurrentActivity);
            var info = screen.SupportFragmentManager.Fragments.OfType<RouteInfoFragment>().Single().View;
            Assert.Equal(("2", "City Bus Park No. 1"), (Text(info, Resource.Id.routeNumber), Text(info, Resource.Id.provider)));
            Assert.Equal(("Central Stadium", "Abay – Dostyk", "06:00 - 23:00"),
                (Text(info, Resource.Id.endStopA), Text(info, Resource.Id.endStopB), Text(info, Resource.Id.workingHours)));
            // two numbers: a picker, the chosen one dialled
            Ui(() => info.FindViewById(Resource.Id.phoneButton).PerformClick());
            // Row 1 of the picker is the second number; dialling shows up as a tel: intent among
            // the external intents.
            Ui(() => Dialog.Open.OfType<AlertDialog>().Last().PerformItemClick(1));
            Assert.Equal("tel:+77273001020", Application.ExternalIntents.Last().Data.ToString());

            // the map: route, stops, live vehicles, the other direction
            var mapFragment = screen.SupportFragmentManager.Fragments.OfType<RouteMapFragment>().Single();
            var map = MapOf(mapFragment.ChildFragmentManager).Map;
            Assert.NotEmpty(map.Polylines);
            Assert.Contains(map.Markers, m => m.Tag is StopMarkerInfo);
            // Waits up to 15 s for a visible marker at ZIndex 23.
            Assert.True(Looper.MainLooper.PumpUntil(() => map.Markers.Any(m => m.ZIndex == 23 && m.Visible), 15000));
            // The selected end stop of the shown direction.
            var endStop = Text(mapFragment.View, Resource.Id.stopName);
            Assert.Equal("Abay – Dostyk", endStop);
            Ui(() => screen.OnOptionsItemSelected(screen.OptionsMenu.FindItem(Resource.Id.swap)));
            // Swapping the direction shows the other end stop.
            Assert.NotEqual(endStop, Text(mapFragment.View, Resource.Id.stopName));

            // a stop renamed on the map: an empty name saves nothing, a new one is shown and stored
            void Rename(string name)
            {
                // The edit action opens a dialog on the selected stop; its text is set directly
                // and then saved with the positive button.
                Ui(() => screen.OnOptionsItemSelected(screen.OptionsMenu.FindItem(Resource.Id.edit)));
                var editor = Dialog.Open.OfType<AlertDialog>().Last();
                editor.ContentView.FindViewById<EditText>(Resource.Id.editText).Text = name;
                Ui(() => editor.PerformButton(DialogButtonType.Positive));
            }
            // Selects stop 10 through its own marker, not its label marker.
            Ui(() => map.RaiseMarkerClick(map.Markers.First(m => m.Tag is StopMarkerInfo i && !i.IsLabel && i.StopId == 10)));
            Rename("");
            // The empty name changed nothing: the stored English name is still the original.
            Assert.Equal("Abay – Seifullin", DatabaseRepository.Instance.GetStop(10).NameEn);
            Rename("Seifullin Mall");
            Assert.Equal("Seifullin Mall", mapFragment.SelectedStop.Name);
            // A saved rename marks the stop as edited by the user.
            Assert.True(DatabaseRepository.Instance.GetStop(10).UserEdited);

            // a new colour is saved and comes back to the list
            var route = routes.Routes.Single(r => r.Name == "2");
            var old = route.Color;
            Ui(() => info.FindViewById(Resource.Id.colorButton).PerformClick());
            var picker = Dialog.Open.OfType<AlertDialog>().Last();
            // The first swatch that differs from the current colour, so the pick is a real change.
            var k = ColorSwatch.Instance.Colors.FindIndex(c => c.ToArgb() != old);
            Ui(() => picker.ContentView.FindViewById<RecyclerView>(Resource.Id.recyclerView).GetChildAt(k).PerformClick());
            Ui(() => picker.PerformButton(DialogButtonType.Positive));
            var colour = ColorSwatch.Instance.Colors[k].ToArgb();
            Assert.Equal(colour, DatabaseRepository.Instance.GetRoute(route.Id).Color);

            // add to trips: from the trips list, a new trip gets the route
            Ui(() => mapFragment.View.FindViewById(Resource.Id.addToTripButton).PerformClick());
            var trips = Assert.IsType<TripsActivity>(Application.CurrentActivity);
            Ui(() => trips.FindViewById(Resource.Id.addTripButton).PerformClick());
            var editor = Assert.IsType<TripActivity>(Application.CurrentActivity);
            Assert.Contains("2", Text(editor.ContentView, Resource.Id.buses));
            // Waits for any running update before both screens are finished.
            Assert.True(Looper.MainLooper.PumpUntil(() => !DataUpdater.Updating));
            Ui(() => { editor.Finish(); trips.Finish(); });

            // Up returns to the routes list, whose route object now carries the new colour.
            Ui(() => screen.PerformNavigateUp());
            Assert.Same(routes, Application.CurrentActivity);
            Assert.Equal(colour, route.Color);

            // the pulled full reload keeps the user's stop name and the route's colour
            Assert.True(Looper.MainLooper.PumpUntil(() => !DataUpdater.Updating));
            // Only toasts shown after this count are considered, so an older "Routes reloaded"
            // cannot satisfy the wait.
            var toasts = Toast.Shown.Count;
            Ui(() => routes.FindViewById<Android.Support.V4.Widget.SwipeRefreshLayout>(Resource.Id.refresher2).PerformRefresh());
            Assert.True(Looper.MainLooper.PumpUntil(() => Toast.Shown.Skip(toasts).Contains("Routes reloaded")));
            var stop = DatabaseRepository.Instance.GetStop(10);
            // The full reload kept the user's name, the edited flag and the colour.
            Assert.Equal(("Seifullin Mall", true, colour), (stop.NameEn, stop.UserEdited, DatabaseRepository.Instance.GetRoute(route.Id).Color));
            (stop.NameEn, stop.UserEdited) = ("Abay – Seifullin", false);
            DatabaseRepository.Instance.UpdateStop(stop);
            DatabaseRepository.Instance.UpdateRouteColor(route.Id, old);
        }

        [Fact]
        public void RoutesPulledAfterASearchShowTheServersChange()
        {
            var routes = Open<RoutesActivity>(Resource.Id.routes);
            var busList = (RecyclerView)routes.SupportFragmentManager.Fragments.OfType<RouteRecyclerFragment>().First().View;
            // Waits until the list is filled before searching.
            Item(busList, "2");
            var search = (Android.Support.V7.Widget.SearchView)routes.OptionsMenu.FindItem(Resource.Id.search).ActionView;
            Ui(() => search.SetQuery("3", false));
            // The query "3" leaves one row, route "32a".
            Assert.True(Looper.MainLooper.PumpUntil(() => busList.ChildCount == 1 && Text(busList.GetChildAt(0), Resource.Id.routeNumber) == "32a"));
            // the other tab clears the search
            var tabs = routes.FindViewById<Android.Support.Design.Widget.TabLayout>(Resource.Id.tabs);
            // Switching to the other tab and back clears the query and brings back the full list.
            Ui(() => { tabs.SelectTab(1); tabs.SelectTab(0); });
            Item(busList, "2");

            lock (server.City)
            {
                // Renaming on the server and stamping Changed with the current time lets the
                // reload pick up the route.
                var route = server.City.Routes.Single(r => r.Name == "2");
                route.Name = "2K";
                route.Changed = DateTime.UtcNow;
            }
            Ui(() => routes.FindViewById<Android.Support.V4.Widget.SwipeRefreshLayout>(Resource.Id.refresher2).PerformRefresh());
            // The reload reports itself with this toast.
            Assert.True(Looper.MainLooper.PumpUntil(() => Toast.Shown.LastOrDefault() == "Routes reloaded"));
            // The server's "2K" is listed as "2k".
            Item(busList, "2k");

            // the next start loads the whole city again, for the other tests
            for (var key = Setting.KEYS.ROUTES_UPDATE_TIME; key <= Setting.KEYS.PLANS_UPDATE_TIME; key++)
                DatabaseRepository.Instance.SetLastUpdateTime(key, 0);
        }

        [Fact]
        public void FindWayFromMapTapToSearchedAddressShowsChosenOption()
        {
            // The find-way screen is MainActivity.
            var main = Open<MainActivity>(Resource.Id.find_routes);
            var map = MapOf(main.SupportFragmentManager).Map;
            var top = main.FindViewById<TextView>(Resource.Id.panelTopLabel);

            // start: a tap, named by the server
            Ui(() => map.RaiseMapClick(new Android.Gms.Maps.Model.LatLng(43.2385, 76.918)));
            // The tapped point's name comes from the server, so this pumps until it arrives.
            Assert.True(Looper.MainLooper.PumpUntil(() => top.Text == "Central Stadium"));
            // Done confirms the start and moves on to the destination.
            Ui(() => main.FindViewById(Resource.Id.doneButton).PerformClick());

            // destination: an address search, which suggests the local stops and the server's places, each once
            var search = (Android.Support.V7.Widget.SearchView)main.OptionsMenu.FindItem(Resource.Id.search).ActionView;
            Ui(() => search.SetQuery("Baitursynov", false));
            // Suggestions arrive asynchronously.
            Assert.True(Looper.MainLooper.PumpUntil(() => search.SuggestionsAdapter.Count > 0));
            // Column 1 of each suggestion's cursor row holds its name.
            var names = Enumerable.Range(0, search.SuggestionsAdapter.Count).Select(i => ((Android.Database.ICursor)search.SuggestionsAdapter.GetItem(i)).GetString(1));
            // Sorted, because only the set of names is checked; each name appears once.
            Assert.Equal(new[] { "Abay – Baitursynov", "Raiymbek – Baitursynov", "Satpayev – Baitursynov", "Tole Bi – Baitursynov" }, names.OrderBy(n => n));
            Ui(() => search.SetQuery("Opera", false));
            // "Opera" matches one suggestion.
            Assert.True(Looper.MainLooper.PumpUntil(() => search.SuggestionsAdapter.Count == 1));

            // typed on before a search answers: only the last search is listed
            var found = new Found();
            // A second FindWay with its own listener, so its reports can be counted apart from the
            // screen's.
            var findWay = new FindWay(main, found);
            // Both searches start within one UI action, before either has answered.
            Ui(() => { findWay.SearchAddressPoints("Baitursynov", LANGUAGE.ENGLISH); findWay.SearchAddressPoints("Opera", LANGUAGE.ENGLISH); });
            // One list, from the last search, is reported; the earlier answer is dropped.
            Assert.Equal(new[] { "Abay Opera House" }, found.Lists.Single().Select(p => p.Name));

            Ui(() => search.PerformSuggestionClick(0));
            // The chosen suggestion becomes the destination.
            Assert.Equal("Abay Opera House", Text(main.ContentView, Resource.Id.panelBottomLabel));

            Ui(() => main.FindViewById(Resource.Id.doneButton).PerformClick());
            // Done searches for ways and shows the options dialog once results come in.
            Assert.True(Looper.MainLooper.PumpUntil(() => Dialog.Open.LastOrDefault()?.Title == "Way options"));
            var options = Dialog.Open.Last().ContentView.FindViewById<RecyclerView>(Resource.Id.recyclerView);
            // The first option rides route 2.
            Assert.Equal("2", Text(options.GetChildAt(0), Resource.Id.routeNumber));
            Ui(() => options.GetChildAt(0).PerformClick());
            // Choosing an option leaves one route button and draws the way on the map.
            Assert.Equal(1, main.FindViewById<RadioGroup>(Resource.Id.routesRadioGroup).ChildCount);
            Assert.NotEmpty(map.Polylines);
        }

        /// <summary>What a find way search reports.</summary>
        class Found : IFindWayListener
        {
            /// <summary>
            /// One entry per OnPointsRetrieved call, in the order received.
            /// </summary>
            public readonly List<List<AddressPoint>> Lists = new List<List<AddressPoint>>();
            public void OnPointsRetrieved(List<AddressPoint> points) => Lists.Add(points);
            /// <summary>
            /// Names and completion are ignored; only the lists of points are checked.
            /// </summary>
            public void OnWayPointNameRetrieved(string name, FindWay.STAGE stage) { }
            public void OnWayOptionsSearchComplete(bool optionsFound) { }
        }

        [Fact]
        public void FindWayFromMyLocationWithNoWaySaysNotFound()
        {
            var main = Open<MainActivity>(Resource.Id.find_routes);
            var top = main.FindViewById<TextView>(Resource.Id.panelTopLabel);
            // The location action sets the start from the device's position.
            Ui(() => main.OnOptionsItemSelected(main.OptionsMenu.FindItem(Resource.Id.location)));
            // Reported on the UI thread, as a GPS fix would be.
            Ui(() => Android.Locations.LocationManager.Device.ReportLocation(new Android.Locations.Location("gps") { Latitude = 43.30, Longitude = 77.00 }));
            Assert.Equal("My location", top.Text);
            Ui(() => main.FindViewById(Resource.Id.doneButton).PerformClick());

            // A map tap sets the destination.
            Ui(() => MapOf(main.SupportFragmentManager).Map.RaiseMapClick(new Android.Gms.Maps.Model.LatLng(43.24, 76.956)));
            Ui(() => main.FindViewById(Resource.Id.doneButton).PerformClick());
            // No route joins these two points, so the search ends in this dialog.
            Assert.True(Looper.MainLooper.PumpUntil(() => Dialog.Open.LastOrDefault()?.Title == "No way found"));
            // The negative button closes the dialog but keeps the destination, which the server
            // named.
            Ui(() => ((AlertDialog)Dialog.Open.Last()).PerformButton(DialogButtonType.Negative));
            Assert.Equal("Abay – Dostyk", Text(main.ContentView, Resource.Id.panelBottomLabel));

            // back drops the destination; back again resets and opens the drawer
            Ui(() => { main.OnBackPressed(); main.OnBackPressed(); });
            // Both presses together leave the screen empty, showing its starting prompt.
            Assert.Equal("Tap the map or search for the starting point", top.Text);
            Assert.True(main.DrawerIsOpen);
        }

        [Fact]
        public void StopsNearMapTapShowTheirRoutesWithVehicles()
        {
            var stops = Open<StopsActivity>(Resource.Id.stops);
            // Waits until the stop-to-route links have been rebuilt, since the stop lookup below
            // needs them.
            Assert.True(Looper.MainLooper.PumpUntil(() => !App.StopRouteLinksUpdateRequired));
            var map = MapOf(stops.SupportFragmentManager).Map;

            // within 500 m of the tap: one stop
            Ui(() => map.RaiseMapClick(new Android.Gms.Maps.Model.LatLng(43.24, 76.944)));
            // Found stops are drawn as StopInfoMarkerInfo markers once the search answers.
            Assert.True(Looper.MainLooper.PumpUntil(() => map.Markers.Any(m => m.Tag is StopInfoMarkerInfo)));
            var found = map.Markers.Where(m => m.Tag is StopInfoMarkerInfo).ToList();
            // Only stop 11 lies within 500 m of this tap.
            Assert.Equal(new[] { 11 }, found.Select(m => ((StopInfoMarkerInfo)m.Tag).Id));

            // Clicking the stop's marker lists the routes serving it.
            Ui(() => map.RaiseMarkerClick(found[0]));
            var buses = stops.FindViewById<RecyclerView>(Resource.Id.busRecyclerView);
            // Three bus routes serve this stop.
            Assert.True(Looper.MainLooper.PumpUntil(() => buses.ChildCount == 3));
            Assert.Equal("Abay – Zheltoksan", Text(stops.ContentView, Resource.Id.stopName));
            // No trolley route serves this stop, so that section stays hidden.
            Assert.Equal(ViewStates.Gone, stops.FindViewById(Resource.Id.trolleyLayout).Visibility);

            Ui(() => stops.FindViewById(Resource.Id.viewRoutesButton).PerformClick());
            // One radio button for each of the stop's three routes.
            Assert.Equal(3, stops.FindViewById<RadioGroup>(Resource.Id.routesRadioGroup).ChildCount);
            // Waits up to 15 s, as the route screen does, for a visible marker at ZIndex 23.
            Assert.True(Looper.MainLooper.PumpUntil(() => map.Markers.Any(m => m.ZIndex == 23 && m.Visible), 15000));
        }
    }
}

/*
 * Shows one route taken from the launching intent. Its full record is loaded from the database by
 * id and given stop names in the app's language and the start and end times of its plan. The route
 * is then shown in a two-tab pager with an info fragment and a map fragment. The map gets the
 * route only in OnMapReady, and routeOnMap records that, so colour changes reach the map only once
 * it holds the route. When vehicle display is on, the activity binds TripService, sets this route
 * as its reference route on connection and registers a TripStateReceiver with itself as listener;
 * OnStatesUpdated then pushes the reference vehicles to the map on the UI thread. OnDestroy
 * unregisters the receiver, clears the reference route and unbinds.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Gms.Maps;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Support.V4.View;
using Android.Support.Design.Widget;

using TalteTor.Fragments;
using TalteTor.Adapters;
using TalteTor.Interfaces;
using TalteTor.Helpers;
using TalteTor.Services;
using TalteTor.BroadcastReceivers;
using TalteTor.Client.Models;

namespace TalteTor
{
    /// <summary>
    /// Shows one route in two tabs: its info (tab 0) and its map (tab 1). The route comes in as
    /// the "Route" extra; a colour change goes back to the caller as the "ColorChanged" extra.
    /// </summary>
    [Activity(Label = "@string/route", Theme = "@style/TalteTorTheme")]
    public class RouteActivity : BaseActivity, IOnMapReadyCallback, IEditTextDialogListener, ITripServiceListener, IServiceConnection
    {
        private RouteInfoFragment infoFragment;
        private RouteMapFragment mapFragment;

        private IMenuItem editMenuItem;
        /// <summary>
        /// Becomes true only after OnMapReady has handed a non-null route to the map fragment;
        /// ChangeColor checks it so a map with no route is not recoloured.
        /// </summary>
        private bool routeOnMap;

        /// <summary>
        /// Stays null unless vehicle display was on in OnCreate, which is why OnDestroy and
        /// GetTripService test it before use.
        /// </summary>
        private TripServiceConnection tripServiceConnection;
        /// <summary>
        /// Created only in OnServiceConnected, so it is still null in OnDestroy if the binding
        /// never completed.
        /// </summary>
        private TripStateReceiver tripStateReceiver;

        /// <summary>
        /// The parcel from the intent: its Id selects the database route, and its Color is changed
        /// here and sent back to the caller.
        /// </summary>
        public RouteView RouteView { get; private set; }
        /// <summary>
        /// Null when the extra is missing or its id is not in the database; every use below checks
        /// for that.
        /// </summary>
        private Route Route { get; set; }

        #region Override Members
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.Route);

            RouteView = Intent.GetParcelableExtra("Route") as RouteView;
            Route = RouteView != null ? DatabaseRepository.Instance.GetRoute(RouteView.Id) : null;
            if (Route != null)
            {
                // End stops in the app's language, and working hours from the route's plan (stored
                // under the route id).
                Route.InitStopNames(DatabaseRepository.Instance.GetStopMap(App.Language));
                var plan = DatabaseRepository.Instance.GetRoutePlan(Route.Id);
                // With no plan, both times become null.
                Route.StartTime = plan?.StartTime;
                Route.EndTime = plan?.EndTime;
            }

            // Must run before SetRouteInfo below, because it creates infoFragment and mapFragment.
            InitUI();

            // The info fragment keeps the data until its views exist; the map gets its route only
            // once its map is ready (OnMapReady).
            infoFragment.SetRouteInfo(Route, Route != null ? DatabaseRepository.Instance.GetProvider(Route.ProviderId) : null);

            // Vehicles of the route are polled by the trip service as its reference route.
            if (App.ReferenceRouteDisplayVehicles && RouteView != null)
            {
                tripServiceConnection = new TripServiceConnection(this);
                // The connection callback arrives later on the main thread, so the reference route
                // and the receiver are set up in OnServiceConnected, not here.
                BindService(new Intent(this, typeof(TripService)), tripServiceConnection, Bind.AutoCreate);
            }
        }

        protected override void OnDestroy()
        {
            if (tripStateReceiver != null)
            {
                UnregisterReceiver(tripStateReceiver);
                // Clearing the field keeps a second pass from unregistering the same receiver
                // twice.
                tripStateReceiver = null;
            }

            if (tripServiceConnection != null)
            {
                // Binder is null if the connection never came up, and the call is then skipped;
                // unbinding still happens because the bind call was made.
                tripServiceConnection.Binder?.Service.SetReferenceRoute(null);
                UnbindService(tripServiceConnection);
            }

            base.OnDestroy();
        }
        #endregion
        #region Members
        /// <summary>
        /// Tab order follows AddFragment order, so info is tab 0 and the map is tab 1, matching the
        /// titles set at the end.
        /// </summary>
        void InitUI()
        {
            var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            infoFragment = new RouteInfoFragment();
            mapFragment = new RouteMapFragment();
            mapFragment.SetOnMapReadyListener(this);

            TabAdapter adapter = new TabAdapter(SupportFragmentManager);

            adapter.AddFragment(infoFragment);
            adapter.AddFragment(mapFragment);

            ViewPager viewPager = FindViewById<ViewPager>(Resource.Id.viewpager);
            viewPager.Adapter = adapter;

            TabLayout tabLayout = FindViewById<TabLayout>(Resource.Id.tabs);
            tabLayout.SetupWithViewPager(viewPager);

            // Guards the two GetTabAt calls in case the layout made fewer tabs than the fragments
            // added.
            if (tabLayout.TabCount >= 2)
            {
                tabLayout.GetTabAt(0).SetText(Resource.String.route);
                tabLayout.GetTabAt(1).SetText(Resource.String.map);
            }
        }

        public void OnMapReady(GoogleMap googleMap)
        {
            // With no route, the map stays empty and routeOnMap stays false.
            if (Route != null)
            {
                mapFragment.SetRoute(Route);
                routeOnMap = true;
            }
        }

        public void AddToTrips()
        {
            // Nothing starts without a RouteView; TripsActivity gets the route id, its current
            // direction and FromRoute set to true.
            if (RouteView != null)
            {
                // TripsActivity lets the user pick the trip the route is added to.
                var intent = new Intent(this, typeof(TripsActivity));
                intent.PutExtra("RouteId", RouteView.Id);
                intent.PutExtra("Direction", RouteView.Direction);
                intent.PutExtra("FromRoute", true);
                StartActivity(intent);
            }
        }

        public TripService GetTripService()
        {
            // Returns null until the binding completes, and always null when vehicle display was
            // off and no binding was made.
            if (tripServiceConnection != null && tripServiceConnection.IsConnected)
            {
                return tripServiceConnection.Binder.Service;
            }
            return null;
        }

        public void EnableStopNameEdit(bool enable)
        {
            // editMenuItem is null until OnCreateOptionsMenu runs, so a selection reported earlier
            // only changes the item once it exists.
            editMenuItem?.SetVisible(enable);
        }

        /// <summary>
        /// The colour is already saved by the info fragment; the map follows it, and the caller
        /// gets the route back as the result.
        /// </summary>
        public void ChangeColor(Color color)
        {
            if (RouteView != null)
            {
                // Stored as a packed ARGB int; for example, opaque red 0xFFFF0000 becomes -65536.
                RouteView.Color = color.ToArgb();

                var data = new Intent();
                data.PutExtra("ColorChanged", RouteView);
                // Each change replaces the previous result, so the caller receives only the last
                // colour, with Result.Ok, when this activity finishes.
                SetResult(Result.Ok, data);
            }

            if (routeOnMap)
            {
                mapFragment.ChangeColor(color);
            }
        }
        #endregion
        #region Menu
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.edit_swap_toolbar_menu, menu);

            // Renaming needs a selected stop, so the item shows only while one is selected.
            editMenuItem = menu.FindItem(Resource.Id.edit);
            // Selected stop ids of 0 or below count as no selection, so the item starts hidden.
            editMenuItem.SetVisible(mapFragment.SelectedStopId > 0);

            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case global::Android.Resource.Id.Home:
                    Finish();
                    return true;
                case Resource.Id.swap:
                    // RouteView may be null; the map fragment changes direction regardless.
                    RouteView?.ChangeDirection();
                    mapFragment.ChangeDirection();
                    return true;
                case Resource.Id.edit:
                    var stop = mapFragment.SelectedStop;
                    if (stop != null)
                    {
                        // Dialog id 0 is the only one this activity uses, which is why
                        // OnDialogPositiveResult ignores the id.
                        var dialog = new EditTextDialogFragment(0, Resource.String.edit_stop_name, stop.Name, Resource.String.save, Resource.String.cancel, this);
                        dialog.Show(SupportFragmentManager, "EditStopNameDialog");
                    }
                    // Returns true even when no stop is selected, so the tap is consumed and
                    // nothing opens.
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        /// <summary>
        /// The new name is kept in the current language and marked as the user's own.
        /// </summary>
        public void OnDialogPositiveResult(int id, string text)
        {
            // The stop is fetched again by the current selected id, so if the selection changed
            // while the dialog was open, the newly selected stop is renamed.
            var stop = DatabaseRepository.Instance.GetStop(mapFragment.SelectedStopId);
            // Blank or whitespace-only names are dropped, and the stop keeps its name.
            if (stop != null && !string.IsNullOrWhiteSpace(text))
            {
                stop.SetName(text, App.Language);
                stop.UserEdited = true;
                DatabaseRepository.Instance.UpdateStop(stop);

                // The map is told only after the database write, so its label matches what was
                // saved.
                mapFragment.OnSelectedStopNameChanged(text);
            }
        }
        #endregion
        #region TripService
        public void OnServiceConnected(ComponentName name, IBinder service)
        {
            // If Binder is null, no reference route is set, but the receiver is still registered
            // below.
            tripServiceConnection.Binder?.Service.SetReferenceRoute(RouteView);

            tripStateReceiver = new TripStateReceiver(this);
            var filter = new IntentFilter { Priority = (int)IntentFilterPriority.HighPriority };
            filter.AddAction(TripService.TripStateUpdatedAction);
            RegisterReceiver(tripStateReceiver, filter);
        }

        /// <summary>
        /// Nothing is cleared here; GetTripService relies on the connection's IsConnected instead.
        /// </summary>
        public void OnServiceDisconnected(ComponentName name)
        {
        }

        public void OnStatesUpdated()
        {
            // Null when the connection has dropped, in which case the update is ignored.
            var service = GetTripService();
            if (service != null)
            {
                List<VehicleView> vehicles = service.GetReferenceVehicles();
                // The vehicle list is read on the calling thread, and only the view update is
                // posted to the UI thread, where views must be touched.
                RunOnUiThread(() => mapFragment.UpdateVehicleLocations(vehicles));
            }
        }

        /// <summary>
        /// Trip changes and stop visits have no effect on this screen.
        /// </summary>
        public void OnTripChanged(int tripId)
        {
        }

        public void OnStopVisited(List<StopVisitView> visits)
        {
        }
        #endregion
    }
}

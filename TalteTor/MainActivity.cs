/*
 * Runs a map screen with two modes. In find-way mode (no active trip), the user picks a start
 * point and an end point, then browses route options. In trip mode, a stored trip's routes,
 * control stops and vehicle markers are drawn. OnCreate reads a trip id from the intent, OnStart
 * builds the map and registers a receiver for trip-service broadcasts, and OnMapReady either loads
 * route data or activates the pending trip. A bound TripService supplies vehicles and visit events
 * through listener callbacks. ActiveTrip decides the mode, RouteController holds all map state,
 * and every FindWay stage change is redrawn by RefreshFindWayUI.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Graphics;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Database;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using LiteDB;
using Com.Vellevio.Shaperipplelibrary;
using TalteTor.Adapters;
using TalteTor.BroadcastReceivers;
using TalteTor.Client.Models;
using TalteTor.Fragments;
using TalteTor.Helpers;
using TalteTor.Interfaces;
using TalteTor.Protocol.Thrift;
using TalteTor.Services;
using TalteTor.UIHelpers;
using ActionBar = Android.Support.V7.App.ActionBar;
using SearchView = Android.Support.V7.Widget.SearchView;
using Point = TalteTor.Client.Models.Point;

namespace TalteTor
{
    /// <summary>
    /// Declaring ScreenSize and Orientation as handled config changes keeps the activity alive on
    /// rotation, so the map, RouteController and bound service survive without a restart. SingleTop
    /// reuses a running instance instead of stacking a new one.
    /// </summary>
    [Activity(Label = "@string/app_name", Theme = "@style/TalteTorTheme",
        ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Orientation, LaunchMode = Android.Content.PM.LaunchMode.SingleTop)]
    public class MainActivity : NavigationDrawerActivity, IDialogListener, ITripServiceListener, IFindWayListener,
        ILocationUpdateListener, IOnMapReadyCallback, GoogleMap.IOnCameraIdleListener, GoogleMap.IOnCameraMoveListener,
        GoogleMap.IOnMarkerClickListener, GoogleMap.IOnMapClickListener, GoogleMap.IOnMapLongClickListener, RadioGroup.IOnCheckedChangeListener, ISingleChoiceDialogListener
    {
        /// <summary>
        /// Request codes matched in OnActivityResult. TRIP_ACTIVITY goes with the trip editor
        /// opened from the edit menu item. TRIPS_ACTIVITY goes with a trip chosen from a list.
        /// </summary>
        private const int TRIP_ACTIVITY = 1;
        private const int TRIPS_ACTIVITY = 2;
        private const int SETTINGS_ACTIVITY = 3;

        /// <summary>
        /// Dialog id given to ConfirmDialogFragment. Both dialog result handlers check it to tell
        /// this dialog apart from the ones the base class handles.
        /// </summary>
        private const int WAY_OPTIONS_NOT_FOUND_DIALOG = 5;

        // UI
        private CoordinatorLayout mapContainer;
        /// <summary>
        /// The action bar's home indicator is swapped between a menu icon and a back arrow as the
        /// find-way stage changes.
        /// </summary>
        private ActionBar actionBar;
        /// <summary>
        /// Used only as a progress spinner driven from code. InitUI disables its pull gesture.
        /// </summary>
        private SwipeRefreshLayout refresher;
        private SearchView searchView;
        /// <summary>
        /// Menu item references are filled in OnCreateOptionsMenu and stay null until then, which
        /// is why most uses go through ?. or a null check.
        /// </summary>
        private IMenuItem searchMenuItem;
        private IMenuItem colorMenuItem, editMenuItem, swapMenuItem;
        private TextView panelTopTextView, panelBottomTextView;
        private RadioGroup routesGroup;
        private View mainPanel;
        private FloatingActionButton doneButton;
        /// <summary>
        /// Null means find-way mode (see IsFindWayMode). It is set from the launching intent, an
        /// activity result, a service callback, or a displayed way option, which gives an unsaved
        /// trip with Id 0.
        /// </summary>
        private Trip ActiveTrip;
        /// <summary>
        /// True from OnCreate until ActivatePendingTrip runs once the map is ready.
        /// </summary>
        private bool ActiveTripPending;

        /// <summary>
        /// Created in BindToTripService. Binder.Service is used only after IsConnected or
        /// TripServiceIsBound has been checked.
        /// </summary>
        private TripServiceConnection tripServiceConnection;
        /// <summary>
        /// A new receiver is built in each OnStart and unregistered in each OnStop.
        /// </summary>
        private TripStateReceiver tripStateReceiver;

        /// <summary>
        /// Holds the way options dialog last shown by DisplayWayOptionsDialog.
        /// </summary>
        private WayOptionsDialogFragment wayOptionsDialog;

        /// <summary>
        /// Created lazily in OnCreateOptionsMenu and kept across menu recreations. Its cursor is
        /// replaced by OnPointsRetrieved and ClearSuggestions.
        /// </summary>
        private SuggestionAdapter SuggestionsAdapter;

        /// <summary>
        /// Null in trip mode and created by InitFindWay. It is not cleared when a trip is activated
        /// from find-way mode.
        /// </summary>
        private FindWay FindWay { get; set; }
        /// <summary>
        /// Never reset to null in this class, so the same instance survives stop and start cycles,
        /// and InitMap builds a new one only when none exists.
        /// </summary>
        private RouteMap RouteController { get; set; }

        /// <summary>
        /// Snapshot copies taken in OnStop while a trip is active. InitMap reads them back only
        /// when it has to build a new RouteController.
        /// </summary>
        private List<RouteMapView> Routes { get; set; }
        public Dictionary<int, string> ControlStops { get; set; }
        private Dictionary<int, Marker> Vehicles { get; set; }
        private List<int> CommonStops { get; set; }

        /// <summary>
        /// Rebuilt by InitMapOverlay on every start. Its LocationRequested flag marks a one-shot
        /// location request.
        /// </summary>
        private LocationObserver LocationObserver { get; set; }

        /// <summary>
        /// Recorded in OnCameraIdle and handed to RouteController.InitMap so the camera comes back
        /// where it was. It is null before the first idle event.
        /// </summary>
        private CameraPosition lastCameraPosition;
        /// <summary>
        /// Both start at 0, so the first idle event with a non-zero zoom always picks a detail
        /// level.
        /// </summary>
        private float lastZoomLevel, lastCameraBearing;

        /// <summary>
        /// True between OnResume and OnPause. OnStopVisited reads it to choose between a snackbar
        /// and a notification.
        /// </summary>
        private bool ActivityInForeground { get; set; }

        #region Life Cycle
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Main);

            // A trip id arrives with the launching intent, for example from a notification. Only
            // ids above zero are taken. The trip is marked pending, because it can only be
            // activated once the map is ready. Only the trips list's tap sends "TripName": that trip
            // the user chose manually.
            if (Intent != null && Intent.HasExtra("TripId"))
            {
                // GetIntExtra falls back to 0 when the extra is missing or not an int, and the
                // check below then ignores it.
                int tripId = Intent.GetIntExtra("TripId", 0);
                if (tripId > 0)
                {
                    ActiveTrip = new Trip { Id = tripId, Name = Intent.GetStringExtra("TripName") ?? string.Empty, ManuallyActivated = Intent.HasExtra("TripName") };
                    ActiveTripPending = true;
                }
            }

            // InitUI reads IsFindWayMode to choose the drawer item and the done-button icon, so
            // ActiveTrip has to be set from the intent first.
            InitUI();
            // Android binds services asynchronously, so the connection may not be ready yet. Code
            // that needs the service checks TripServiceIsBound or IsConnected first.
            BindToTripService();
            CheckLanguageSetting();
        }

        protected override void OnStart()
        {
            base.OnStart();

            // InitMap runs on every start, not only the first. It rebuilds the location overlay
            // and requests the map again, and OnMapReady then re-attaches the listeners.
            InitMap();

            // Because InitFindWay makes a new FindWay and clears the map, find-way progress does
            // not survive a stop and start while no trip is active.
            if (IsFindWayMode)
            {
                InitFindWay();
            }

            tripStateReceiver = new TripStateReceiver(this);
            // One receiver handles both the state-updated and the visited action of TripService.
            var intentFilter = new IntentFilter(TripService.TripStateUpdatedAction) { Priority = (int)IntentFilterPriority.HighPriority };
            intentFilter.AddAction(TripService.TripStateVisitedAction);
            RegisterReceiver(tripStateReceiver, intentFilter);
        }

        /// <summary>
        /// When a trip is active, the route views, control stops, vehicle markers and common stops
        /// are copied out before the route states are reset. InitMap later rebuilds a fresh
        /// RouteController from these copies when RouteController is null.
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();

            // OnStart registers it again.
            UnregisterReceiver(tripStateReceiver);

            // In find-way mode nothing is copied. The ad hoc trip made from a displayed way option
            // (Id 0) counts as active and is copied too.
            if (ActiveTrip != null)
            {
                // New collections are built rather than holding references, so resetting or
                // clearing RouteController afterwards does not empty the saved state.
                Routes = new List<RouteMapView>();
                Routes.AddRange(RouteController.Routes);

                ControlStops = new Dictionary<int, string>();
                foreach (int stopId in RouteController.ControlStops.Keys)
                {
                    ControlStops.Add(stopId, RouteController.ControlStops[stopId]);
                }

                // The copy constructor copies the dictionary, but the Marker objects themselves
                // are shared with RouteController.
                Vehicles = new Dictionary<int, Marker>(RouteController.Vehicles);

                CommonStops = new List<int>();
                CommonStops.AddRange(RouteController.CommonStops);

                RouteController.ResetRouteStates();
            }

            // OnResume starts location updates again.
            LocationObserver?.StopLocationUpdates();
        }

        protected override void OnPause()
        {
            base.OnPause();
            ActivityInForeground = false;
        }

        protected override void OnResume()
        {
            base.OnResume();
            ActivityInForeground = true;

            if (LocationObserver != null)
            {
                // The pending one-shot request flag is passed along so a request made before the
                // pause is still honoured.
                LocationObserver.StartLocationUpdates(LocationObserver.LocationRequested);
            }
        }

        /// <summary>
        /// Derived only from ActiveTrip. Once a way option is shown, ActiveTrip is set and this
        /// turns false even though FindWay still exists.
        /// </summary>
        public bool IsFindWayMode => ActiveTrip == null;

        /// <summary>
        /// False both before the asynchronous bind completes and after the connection drops.
        /// </summary>
        public bool TripServiceIsBound => tripServiceConnection != null && tripServiceConnection.IsConnected;

        private void BindToTripService()
        {
            // A new TripServiceConnection is created only when no connected one exists.
            if (!TripServiceIsBound)
            {
                tripServiceConnection = new TripServiceConnection(null);
                BindService(new Intent(this, typeof(TripService)), tripServiceConnection, Bind.AutoCreate);
            }
        }

        /// <summary>
        /// The service is left bound while a trip is active (the host unbinds it with the activity);
        /// it keeps tracking a running trip after the activity is gone. It is unbound here only in
        /// find-way mode.
        /// </summary>
        protected override void OnDestroy()
        {
            if (TripServiceIsBound && ActiveTrip == null)
            {
                UnbindService(tripServiceConnection);
            }

            base.OnDestroy();
        }
        #endregion

        #region UI
        private void InitUI()
        {
            // Highlights the drawer entry that matches the starting mode.
            if (IsFindWayMode)
            {
                InitDrawerUI(Resource.Id.find_routes);
            }
            else
            {
                InitDrawerUI(Resource.Id.trips);
            }

            mapContainer = FindViewById<CoordinatorLayout>(Resource.Id.mapContainer);
            actionBar = SupportActionBar;

            refresher = FindViewById<SwipeRefreshLayout>(Resource.Id.refresher);
            refresher.SetColorSchemeResources(Resource.Color.accent, Resource.Color.primaryDark, Resource.Color.primaryLight, Resource.Color.primary);
            // Only the gesture is disabled. Code still sets Refreshing to show the spinner during
            // loads and searches.
            refresher.Enabled = false;

            mainPanel = FindViewById<View>(Resource.Id.mainPanel);
            routesGroup = FindViewById<RadioGroup>(Resource.Id.routesRadioGroup);
            panelTopTextView = FindViewById<TextView>(Resource.Id.panelTopLabel);
            panelBottomTextView = FindViewById<TextView>(Resource.Id.panelBottomLabel);

            doneButton = FindViewById<FloatingActionButton>(Resource.Id.doneButton);
            // In find-way mode the button advances to the next stage. In trip mode
            // DoneButton_Click reverses all route directions instead.
            if (IsFindWayMode)
            {
                doneButton.SetImageResource(Resource.Drawable.arrow_forward_054);
            }
            else
            {
                doneButton.SetImageResource(Resource.Drawable.fullscreen_icon);
            }
            doneButton.Click += DoneButton_Click;
        }

        private void InitRouteSelectionPanel()
        {
            try
            {
                // The selection is reset to the first route each time the panel is rebuilt, so an
                // earlier choice is not kept.
                RouteController.SelectedRouteIndex = 0;
                RadioButtonParams radioButtonParams = RadioButtonParams.Get(this);

                routesGroup.RemoveAllViews();
                // Re-registering the listener makes radio taps reach OnCheckedChanged, which
                // treats the checked id as a route id.
                routesGroup.SetOnCheckedChangeListener(this);

                // With more than five routes, extra right padding is added.
                if (RouteController.Routes.Count > 5)
                {
                    // Only the right padding grows, to twice the button's top padding, and it is
                    // not removed when the count later drops to five or fewer.
                    routesGroup.SetPadding(0, radioButtonParams.PaddingTop, radioButtonParams.PaddingTop * 2, 0);
                }

                // SelectedRoute is read after the index reset, so the check mark goes to whatever
                // route the controller now reports as selected. Without one, 0 is used.
                int selectedRouteId = RouteController.SelectedRoute?.Id ?? 0;

                foreach (RouteView route in RouteController.Routes)
                {
                    // Elsewhere these buttons are found and checked by route id (FindViewById,
                    // Check), so each button's view id is expected to equal its route id.
                    routesGroup.AddView(GraphicsUtils.GetRouteRadioButton(route, radioButtonParams, route.Id == selectedRouteId));
                }

                if (mainPanel.Visibility != ViewStates.Visible)
                {
                    mainPanel.Visibility = ViewStates.Visible;
                }
                if (routesGroup.Visibility != ViewStates.Visible)
                {
                    routesGroup.Visibility = ViewStates.Visible;
                }
                if (panelTopTextView.Visibility != ViewStates.Gone)
                {
                    panelTopTextView.Visibility = ViewStates.Gone;
                }
                // In trip mode the bottom label shows the trip name. OnCheckedChanged leaves it
                // alone in that mode.
                panelBottomTextView.Text = ActiveTrip?.Name ?? string.Empty;
                panelBottomTextView.SetCompoundDrawables(null, null, null, null);
                panelBottomTextView.SetPadding(0, 0, 0, 0);
                if (panelBottomTextView.Visibility != ViewStates.Visible)
                {
                    panelBottomTextView.Visibility = ViewStates.Visible;
                }

                // The fullscreen icon marks the trip-mode meaning of the done button, which is to
                // reverse directions.
                doneButton.SetImageResource(Resource.Drawable.fullscreen_icon);
                doneButton.SetVisibility(ViewStates.Visible);
                swapMenuItem?.SetVisible(true);
            }
            catch (Exception ex)
            {
                // An exception is only logged, so the panel can be left partly built.
                App.Trace(ex.ToString());
            }
        }

        public TripService GetTripService()
        {
            // Returns null when the service is not bound, and callers such as
            // OnCameraBearingChange skip their work then.
            if (TripServiceIsBound)
            {
                return tripServiceConnection.Binder.Service;
            }
            return null;
        }

        public void OnCheckedChanged(RadioGroup group, int checkedId)
        {
            // The radio view id is used as the route id. SelectRoute returns null when no route
            // matches.
            var route = RouteController.SelectRoute(checkedId);
            if (route != null && MapMode != MAP_MODE.TRIP)
            {
                // Outside trip mode the label shows where the selected route ends.
                panelBottomTextView.Text = route.EndStopName;
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            try
            {
                MenuInflater.Inflate(Resource.Menu.main_toolbar_menu, menu);

                searchMenuItem = menu.FindItem(Resource.Id.search);
                // Search is offered only in find-way mode.
                searchMenuItem.SetVisible(ActiveTrip == null);

                editMenuItem = menu.FindItem(Resource.Id.edit);
                // Hidden at first. The MapMode setter shows it again when the mode becomes TRIP.
                editMenuItem.SetVisible(false);

                colorMenuItem = menu.FindItem(Resource.Id.color);
                // RefreshFindWayUI shows it only while a way option is on the map.
                colorMenuItem.SetVisible(false);

                swapMenuItem = menu.FindItem(Resource.Id.swap);
                swapMenuItem.SetVisible(MapMode == MAP_MODE.TRIP);

                // JavaCast converts the Java action view into the support SearchView wrapper so
                // its .NET events can be attached.
                searchView = searchMenuItem.ActionView.JavaCast<SearchView>();
                searchView.QueryHint = LocalizedContext.GetString(Resource.String.address_hint);
                searchView.QueryTextChange += SearchView_QueryTextChange;
                searchView.SuggestionClick += SearchView_SuggestionClick;

                // Reusing the adapter keeps the current suggestions when the menu is recreated.
                if (SuggestionsAdapter == null)
                {
                    SuggestionsAdapter = new SuggestionAdapter(SupportActionBar.ThemedContext, SuggestionAdapter.EmptyCursor);
                }
                searchView.SuggestionsAdapter = SuggestionsAdapter;
            }
            catch (Exception ex)
            {
                App.Trace(ex.ToString());
            }

            // True is returned even after an exception, so the menu is still shown with whatever
            // items were set up.
            return true;
        }

        private void DisplayColorDialog()
        {
            RouteMapView route = RouteController.SelectedRoute;
            // Nothing happens when no route is selected. The dialog opens preset to the route's
            // current color and shows its name as the title.
            if (route != null)
            {
                ColorPickerDialogFragment colorDialog = new ColorPickerDialogFragment(LocalizedContext, ColorSwatch.Instance.Colors, new Android.Graphics.Color(route.Color), route.Name);
                colorDialog.Dismissed += ColorDialog_Dismissed;

                colorDialog.Show(SupportFragmentManager, "ColorPickerDialog");
            }
        }

        private void ColorDialog_Dismissed(object sender, DialogEventArgs args)
        {
            var route = RouteController.SelectedRoute;

            // Colors are compared as ARGB ints, so picking the same color again changes nothing
            // and writes nothing.
            int color = args.Color.ToArgb();

            if (route != null && route.Color != color)
            {
                // The map, the database and the radio button tint are all updated, so the choice
                // also applies to later loads of the route.
                RouteController.ChangeColor(args.Color);

                DatabaseRepository.Instance.UpdateRouteColor(route.Id, color);

                var radioButton = routesGroup.FindViewById<RadioButton>(route.Id);
                if (radioButton != null)
                {
                    // Multiply mode tints the existing radio drawable with the new color.
                    radioButton.ButtonDrawable.SetColorFilter(args.Color, PorterDuff.Mode.Multiply);
                }

                // Vehicle bearings are applied again at the current camera bearing through the
                // service's vehicle map.
                OnCameraBearingChange(GetCameraBearing());
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    // The home button acts as back while a find-way search is past its first
                    // stage, which matches the back arrow RefreshFindWayUI shows there. Otherwise
                    // it opens the drawer.
                    if (FindWay != null && FindWay.Stage != FindWay.STAGE.START_POINT)
                    {
                        FindWay.Back();
                        RefreshFindWayUI(FindWay);
                        return true;
                    }
                    else
                    {
                        OpenDrawer();
                        return true;
                    }
                case Resource.Id.edit:
                    if (ActiveTrip != null)
                    {
                        // The editor gets the trip id and name. Its result comes back under
                        // TRIP_ACTIVITY.
                        var intent = new Intent(this, typeof(TripActivity));
                        intent.PutExtra("TripId", ActiveTrip.Id);
                        intent.PutExtra("TripName", ActiveTrip.Name);
                        StartActivityForResult(intent, TRIP_ACTIVITY);
                    }
                    return true;
                case Resource.Id.color:
                    DisplayColorDialog();
                    return true;
                case Resource.Id.swap:
                    if (RouteController != null)
                    {
                        // Reverses only the selected route, unlike the done button. Vehicles are
                        // then reloaded for that route (0 means all, through GetVehicles) and the
                        // directions are saved.
                        RouteController.ChangeDirection();
                        int routeId = RouteController.SelectedRoute?.Id ?? 0;
                        UpdateVehicleLocations(routeId);
                        SaveTripDirections();
                    }
                    return true;
                case Resource.Id.location:
                    if (RouteController != null)
                    {
                        // RequestLocation may return null when no fix is available, and then
                        // nothing moves.
                        var position = LocationObserver.RequestLocation(LocalizedContext);
                        if (position != null)
                        {
                            // During the start stage, the current position also becomes the start
                            // point and gets a source marker.
                            if (FindWay != null && FindWay.Stage == FindWay.STAGE.START_POINT)
                            {
                                FindWay.SetPoint(new Point(position.Longitude, position.Latitude), LocalizedContext.GetString(Resource.String.current_location), true);
                                RouteController.SetWayPoint(position, true);
                            }
                            RouteController.MoveCamera(position);
                        }
                    }
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        public void OnDialogPositiveResult(int dialogId, int choice, bool confirmed)
        {
            try
            {
                // A positive answer on the not-found dialog does nothing here. Other dialog ids go
                // to the base class with confirmed passed as true.
                if (dialogId == WAY_OPTIONS_NOT_FOUND_DIALOG)
                {

                }
                else
                {
                    base.OnDialogPositiveResult(dialogId, choice, true);
                }
            }
            catch (Exception ex)
            {
                App.Trace(ex.ToString());
            }
        }

        public void OnDialogNegativeResult(int dialogId)
        {
            if (dialogId == WAY_OPTIONS_NOT_FOUND_DIALOG)
            {
                // Back to the start to allow selecting new way points
                ResetFindWay();
            }
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Cancelled results are ignored for both request codes.
            if (resultCode == Result.Ok)
            {
                switch (requestCode)
                {
                    case TRIP_ACTIVITY:
                        if (ActiveTrip != null)
                        {
                            // The editor reports a deleted trip id under "Deleted". When it
                            // matches the active trip, the map is cleared and the drawer opens.
                            // Otherwise the trip is reloaded to pick up edits.
                            int deletedTripId = data.GetIntExtra("Deleted", 0);
                            if (deletedTripId > 0 && ActiveTrip.Id == deletedTripId)
                            {
                                DeactivateTrip();
                                OpenDrawer();
                            }
                            else
                            {
                                ActivateTrip(ActiveTrip.Id);
                            }
                        }
                        break;
                    case TRIPS_ACTIVITY:
                        // A trip chosen from the list is marked as manually activated, so a later
                        // service signal of 0 in OnTripChanged does not deactivate it.
                        int tripId = data.GetIntExtra("TripId", 0);
                        if (tripId > 0)
                        {
                            ActiveTrip = new Trip { Id = tripId, Name = data.GetStringExtra("TripName") ?? string.Empty, ManuallyActivated = true };
                            ActivateTrip(tripId);
                        }
                        break;
                }
            }
        }

        private void SetActiveTrip()
        {
            // When the service is not connected yet, nothing is sent and the call is not retried
            // here.
            if (ActiveTrip != null && tripServiceConnection.IsConnected)
            {
                tripServiceConnection.Binder.Service.SetTrip(ActiveTrip);
            }
        }

        private void ActivatePendingTrip()
        {
            // The flag is cleared even when ActiveTrip is null, so a pending activation runs at
            // most once.
            if (ActiveTripPending)
            {
                if (ActiveTrip != null)
                {
                    ActivateTrip(ActiveTrip.Id);
                }
                ActiveTripPending = false;
            }
        }

        /// <summary>
        /// This is async void, so exceptions are swallowed by the empty catch and callers cannot
        /// await it. The database work runs off the UI thread, and the map and panel updates run
        /// after the await, back on the UI thread.
        /// </summary>
        private async void ActivateTrip(int tripId)
        {
            try
            {
                // The spinner is turned off in the finally block, whatever the outcome.
                refresher.Refreshing = true;
                // The map is cleared before loading, so a trip with no loadable routes leaves an
                // empty map, not the previous trip's routes.
                RouteController.Clear(true);

                Trip trip = null;
                List<RouteMapView> tripRouteViews = new List<RouteMapView>();
                // The worker fills trip and tripRouteViews, which are captured locals, and they
                // are read only after the await.
                await Task.Run(() =>
                {
                    trip = DatabaseRepository.Instance.GetTrip(tripId);
                    if (trip != null && trip.RouteIds.Count > 0)
                    {
                        Dictionary<int, int> routeTripDirections = new Dictionary<int, int>();

                        // The ids are collected into a BsonArray for the LiteDB Query.In below.
                        // For example, route ids 4, 7, 4 give the query [4, 7, 4] and the
                        // direction map {4: first Dr, 7: Dr}.
                        BsonArray routeIds = new BsonArray();
                        foreach (var route in trip.RouteIds)
                        {
                            routeIds.Add(route.Id);
                            // When a route id repeats in the trip, only the first direction seen
                            // is kept. A duplicate would make Dictionary.Add throw.
                            if (!routeTripDirections.ContainsKey(route.Id))
                            {
                                routeTripDirections.Add(route.Id, route.Dr);
                            }
                        }
                        var routes = DatabaseRepository.Instance.GetRoutes(Query.In("_id", routeIds));
                        if (routes.Count > 0)
                        {
                            // Stop names come in the current app language and fill both the route
                            // end stops and the control stop names.
                            var stopMap = DatabaseRepository.Instance.GetStopMap(App.Language);

                            foreach (var route in routes)
                            {
                                // A stored color of 0 means none has been assigned yet, so the
                                // next swatch color is used. It is not written back here.
                                if (route.Color == 0)
                                {
                                    route.Color = ColorSwatch.Instance.Next();
                                }
                                RouteMapView routeMapView = new RouteMapView()
                                {
                                    Id = route.Id,
                                    Name = route.Name,
                                    Type = route.Type,
                                    Color = route.Color,
                                    Selected = false
                                };

                                // A route with no directions still gets a view, but its end stops
                                // and geometry stay uninitialised.
                                if (route.Directions.Count > 0)
                                {
                                    // Stop names must be set before StartStopName and EndStopName
                                    // are read below.
                                    route.InitStopNames(stopMap);

                                    // EndStops index 0 holds the route's start stop and index 1
                                    // its end stop.
                                    routeMapView.EndStops[0] = new StopView
                                    {
                                        Id = route.StartStopId,
                                        Name = route.StartStopName
                                    };
                                    routeMapView.EndStops[1] = new StopView
                                    {
                                        Id = route.EndStopId,
                                        Name = route.EndStopName
                                    };

                                    routeMapView.Init(route);
                                }

                                // Direction is set after Init(route), so the direction saved with
                                // the trip is the value the view ends up with.
                                if (routeTripDirections.ContainsKey(route.Id))
                                {
                                    routeMapView.Direction = routeTripDirections[route.Id];
                                }

                                trip.Routes.Add(routeMapView);
                                tripRouteViews.Add(routeMapView);
                            }

                            foreach (int stopId in trip.StopIds)
                            {
                                // Control stops are added only when at least one route loaded. A
                                // stop missing from the map gets an empty name.
                                trip.ControlStops.Add(new StopView { Id = stopId, Name = stopMap.GetValueOrDefault(stopId) ?? string.Empty });
                            }
                        }
                    }
                });

                // The map mode switches only when at least one route view was built. The service
                // still receives the loaded trip even when no routes were built, as long as it is
                // connected.
                if (tripRouteViews.Count > 0)
                {
                    // Setting MapMode also makes the edit menu item visible.
                    MapMode = MAP_MODE.TRIP;

                    // Control stops and routes are placed in RouteController before the panel is
                    // built and the routes are drawn, since both read RouteController.Routes.
                    SetControlStops(trip.ControlStops);
                    SetRoutes(tripRouteViews);

                    // ActiveTrip must be non-null here. The database name replaces the name passed
                    // in through the intent or activity result.
                    if (ActiveTrip.Name != trip.Name)
                    {
                        ActiveTrip.Name = trip.Name;
                    }

                    InitRouteSelectionPanel();
                    RouteController.DisplayRoutes();
                }
                if (trip != null && tripServiceConnection.IsConnected)
                {
                    // The loaded trip, with its route views and control stops filled in, is handed
                    // to the running service.
                    tripServiceConnection.Binder.Service.Trip = trip;
                }
            }
            catch (Exception ex)
            {
                App.Trace(ex.ToString());
            }
            finally
            {
                refresher.Refreshing = false;
            }
        }

        private void DeactivateTrip()
        {
            // Clearing ActiveTrip switches IsFindWayMode to true. No FindWay is created here and
            // the service is not told.
            ActiveTrip = null;
            RouteController.Clear(true);
            editMenuItem?.SetVisible(false);
            swapMenuItem?.SetVisible(false);

            doneButton.SetVisibility(ViewStates.Gone);
        }

        /// <summary>
        /// All vehicles are fetched with GetAllVehicles, unlike UpdateVehicleLocations.
        /// </summary>
        public void ReloadVehicleLocations()
        {
            if (TripServiceIsBound)
            {
                var vehicles = tripServiceConnection.Binder.Service.GetAllVehicles();
                // The service is queried on the calling thread, while the marker update is posted
                // to the UI thread, where map objects must be changed. This lets service callbacks
                // call in from any thread.
                RunOnUiThread(() =>
                {
                    RouteController.UpdateVehicleLocations(vehicles);
                });
            }
        }

        /// <summary>
        /// A routeId of 0 (the default) fetches vehicles through GetVehicles. A positive id fetches
        /// only that route's vehicles.
        /// </summary>
        public void UpdateVehicleLocations(int routeId = 0)
        {
            if (TripServiceIsBound)
            {
                var vehicles = routeId > 0 ? tripServiceConnection.Binder.Service.GetRouteVehicles(routeId) : tripServiceConnection.Binder.Service.GetVehicles();

                RunOnUiThread(() =>
                {
                    RouteController.UpdateVehicleLocations(vehicles);
                });
            }
        }

        public void OnStatesUpdated()
        {
            // Called from the service listener. It refreshes markers with GetVehicles, for no
            // particular route.
            UpdateVehicleLocations();
        }

        public void OnWayPointNameRetrieved(string name, FindWay.STAGE stage)
        {
            // The name and stage arguments are not used. The panel is redrawn from FindWay's
            // current state.
            if (FindWay != null)
            {
                RefreshFindWayUI(FindWay);
            }
        }

        /// <summary>
        /// A positive id from the service replaces the current trip. Zero deactivates it, but only
        /// when the service activated it. A trip the user chose manually stays until the user
        /// leaves it.
        /// </summary>
        public void OnTripChanged(int tripId)
        {
            // A missing trip counts as id 0, so a service signal of 0 with no active trip changes
            // nothing.
            int curTripId = ActiveTrip?.Id ?? 0;
            if (tripId != curTripId)
            {
                if (tripId > 0)
                {
                    // The name stays empty until ActivateTrip copies it from the database.
                    ActiveTrip = new Trip { Id = tripId, Name = string.Empty };
                    ActivateTrip(tripId);
                }
                else
                {
                    if (ActiveTrip != null && !ActiveTrip.ManuallyActivated)
                    {
                        DeactivateTrip();
                    }
                }
            }
        }

        /// <summary>
        /// In the foreground, each visit shows a 5000 ms snackbar whose action centres the stop. In
        /// the background, one notification covers all visits. The sound plays in both cases.
        /// </summary>
        public void OnStopVisited(List<StopVisitView> visits)
        {
            // An empty list does nothing, not even the sound.
            if (visits.Count > 0)
            {
                if (ActivityInForeground)
                {
                    foreach (var visit in visits)
                    {
                        // The message joins the stop name and the visit's route names with a
                        // colon.
                        string message = visit.Name + ": " + visit.RouteNames;
                        string actionLabel = LocalizedContext.GetString(Resource.String.view_on_map);
                        Snackbar.Make(mapContainer, message, 5000)
                            .SetAction(actionLabel, (v) => { RouteController.PinpointStop(visit.Id); })
                            .Show();
                    }
                }
                else
                {
                    // Id 0 is passed when no trip is active.
                    NotificationHelper.NotifyTripVisited(this, visits, ActiveTrip?.Id ?? 0);
                }
                SoundUtils.PlayNotification(this, App.NotificationType, App.NotificationUri, App.NotificationVolume, true);
            }
        }

        /// <summary>
        /// The stored trip is reloaded and only each route's Dr (direction) is overwritten from the
        /// on-screen routes. Routes missing from the map keep their saved direction.
        /// </summary>
        private async void SaveTripDirections()
        {
            // Nothing is saved without an active trip or with no routes on the map.
            if (ActiveTrip != null && RouteController != null && RouteController.Routes.Count > 0)
            {
                try
                {
                    await Task.Run(() =>
                    {
                        // ActiveTrip.Id is read on the worker thread. The trip is reloaded so only
                        // directions change and other stored fields are kept.
                        Trip trip = DatabaseRepository.Instance.GetTrip(ActiveTrip.Id);
                        if (trip != null && trip.RouteIds.Count > 0)
                        {
                            for (int i = 0; i < trip.RouteIds.Count; i++)
                            {
                                // Matched by route id. If a route id repeats in the trip, each
                                // entry gets the same direction from the one on-screen view.
                                var route = RouteController.Routes.FirstOrDefault(r => r.Id == trip.RouteIds[i].Id);
                                if (route != null)
                                {
                                    trip.RouteIds[i].Dr = route.Direction;
                                }
                            }
                            DatabaseRepository.Instance.UpdateTrip(trip);
                        }
                    });
                }
                catch (Exception ex)
                {
                    App.Trace(ex.ToString());
                }
            }
        }
        #endregion

        #region FindWay
        /// <summary>
        /// In the start stage, the first fix becomes the start point once, and the next fix centres
        /// the camera. In the end stage, a fix is used as the destination only if it lies more than
        /// MIN_WAY_POINT_DISTANCE_METERS from the start.
        /// </summary>
        public void OnLocationUpdated(Point location)
        {
            // Point keeps longitude in X and latitude in Y, so LatLng takes Y first.
            LatLng latLng = new LatLng(location.Y, location.X);
            if (FindWay != null)
            {
                if (FindWay.Stage == FindWay.STAGE.START_POINT)
                {
                    if (FindWay.StartPoint == null)
                    {
                        FindWay.SetPoint(location, LocalizedContext.Resources.GetString(Resource.String.current_location), true);
                        RefreshFindWayUI(FindWay);
                        SetWayPoint(latLng, true);

                        // Setting the flag here makes the block at the end of this same call move
                        // the camera to the fix and place the indicator.
                        LocationObserver.LocationRequested = true;
                    }
                }
                else
                {
                    if (FindWay.Stage == FindWay.STAGE.END_POINT && FindWay.EndPoint == null && FindWay.StartPoint != null)
                    {
                        // A fix too close to the start is ignored, so the user still has to pick
                        // the destination.
                        if (LocationManager.DistanceBetween(new LatLng(FindWay.StartPoint.Y, FindWay.StartPoint.X), latLng) > FindWay.MIN_WAY_POINT_DISTANCE_METERS)
                        {
                            FindWay.SetPoint(location, LocalizedContext.Resources.GetString(Resource.String.current_location), true);
                            RefreshFindWayUI(FindWay);
                            SetWayPoint(latLng, false);
                        }
                    }
                }
            }

            // A requested location is used once. The camera moves, the overlay indicator is placed
            // at the fix's screen position, and then the request is cleared.
            if (LocationObserver.LocationRequested)
            {
                RouteController.MoveCamera(latLng);
                // The indicator goes at the fix's screen position, taken from the map projection
                // after the camera move. OnCameraMove keeps it there while the camera moves.
                LocationObserver.UpdateLocation(RouteController.Map.Projection.ToScreenLocation(latLng));

                LocationObserver.LocationRequested = false;
            }
        }

        public void OnProviderDisabled()
        {
            // Forwarded to the observer, if one exists yet.
            LocationObserver?.OnProviderDisabled();
        }

        private void DoneButton_Click(object sender, EventArgs e)
        {
            if (FindWay != null)
            {
                // Advances the find-way stage, and RefreshFindWayUI draws the stage FindWay moved
                // to.
                FindWay.Next();
                RefreshFindWayUI(FindWay);
            }
            else
            {
                if (MapMode == MAP_MODE.TRIP)
                {
                    // Reverses every route, unlike the swap menu item, and then reloads every
                    // vehicle and saves the directions.
                    RouteController?.ChangeDirections();
                    ReloadVehicleLocations();
                    SaveTripDirections();
                }
            }
        }

        /// <summary>
        /// This refreshes panel, button and menu visibility for each find-way stage. A null findWay
        /// hides the find-way UI and clears the map. The color menu is shown only while a way
        /// option is displayed.
        /// </summary>
        private void RefreshFindWayUI(FindWay findWay)
        {
            if (findWay != null)
            {
                // Filled with a stored name or a generic label in the start and end stages.
                string name = string.Empty;
                Resources resources = LocalizedContext.Resources;

                switch (findWay.Stage)
                {
                    case FindWay.STAGE.START_POINT:
                        routesGroup.Visibility = ViewStates.Gone;
                        panelTopTextView.SetCompoundDrawables(null, null, null, null);
                        panelTopTextView.SetPadding(0, 0, 0, 0);

                        // With no start point the panel shows a hint in hint style and the done
                        // button is not shown.
                        if (findWay.StartPoint == null)
                        {
                            panelTopTextView.Text = resources.GetString(Resource.String.starting_point_desc);
                            TextViewCompat.SetTextAppearance(panelTopTextView, Resource.Style.PanelText_Hint);
                        }
                        else
                        {
                            name = string.IsNullOrEmpty(findWay.StartPoint.Name) ? resources.GetString(Resource.String.starting_point) : findWay.StartPoint.Name;
                            panelTopTextView.Text = name;
                            TextViewCompat.SetTextAppearance(panelTopTextView, Resource.Style.PanelText_Title);

                            // The done button appears only once a start point exists, so the user
                            // cannot advance without one.
                            doneButton.SetImageResource(Resource.Drawable.arrow_forward_054);

                            if (doneButton.Visibility != ViewStates.Visible)
                            {
                                doneButton.Visibility = ViewStates.Visible;
                            }
                        }

                        panelTopTextView.Visibility = ViewStates.Visible;
                        panelBottomTextView.Visibility = ViewStates.Invisible;

                        // The menu icon here matches the home button opening the drawer in this
                        // stage.
                        actionBar.SetHomeAsUpIndicator(Resource.Mipmap.ic_menu_white_24dp);

                        if (mainPanel.Visibility != ViewStates.Visible)
                        {
                            mainPanel.Visibility = ViewStates.Visible;
                        }
                        // Search is restored after a search stage hid it. The null check covers
                        // calls made before the menu exists.
                        if (searchMenuItem != null && !searchMenuItem.IsVisible)
                        {
                            DisplayFindWayControls();
                        }

                        swapMenuItem?.SetVisible(false);

                        // Returning to the start stage drops any destination and removes its
                        // marker from the map, so an old end point never pairs with a new start.
                        findWay.EndPoint = null;
                        SetWayPoint(null, false);
                        break;
                    case FindWay.STAGE.END_POINT:
                        if (routesGroup.Visibility != ViewStates.Gone)
                        {
                            routesGroup.Visibility = ViewStates.Gone;
                        }

                        // The top label now shows the start point with a source icon on its right,
                        // and is padded 12 dp on the left.
                        panelTopTextView.SetCompoundDrawablesWithIntrinsicBounds(0, 0, Resource.Mipmap.find_way_source, 0);
                        int left = GraphicsUtils.DpToPixels(this, 12);
                        panelTopTextView.SetPadding(left, 0, 0, 0);
                        if (panelTopTextView.Visibility != ViewStates.Visible)
                        {
                            panelTopTextView.Visibility = ViewStates.Visible;
                        }

                        panelBottomTextView.SetPadding(0, 0, left, 0);
                        panelBottomTextView.SetCompoundDrawables(null, null, null, null);

                        // The done button stays hidden until a destination exists, so the search
                        // can only start with both points set.
                        if (findWay.EndPoint == null)
                        {
                            panelBottomTextView.Text = resources.GetString(Resource.String.destination_point_desc);
                            TextViewCompat.SetTextAppearance(panelBottomTextView, Resource.Style.PanelText_Hint);
                            doneButton.Visibility = ViewStates.Gone;
                        }
                        else
                        {
                            name = string.IsNullOrEmpty(findWay.EndPoint.Name) ? resources.GetString(Resource.String.destination_point) : findWay.EndPoint.Name;
                            panelBottomTextView.Text = name;
                            TextViewCompat.SetTextAppearance(panelBottomTextView, Resource.Style.PanelText_Title);
                            doneButton.Visibility = ViewStates.Visible;
                        }

                        panelBottomTextView.Visibility = ViewStates.Visible;

                        // The back arrow matches the home button stepping back from this stage.
                        actionBar.SetHomeAsUpIndicator(Resource.Drawable.arrow_back_054);
                        // searchMenuItem is not null-checked here as it is in the start stage, so
                        // this needs the options menu to already be created.
                        if (!searchMenuItem.IsVisible)
                        {
                            DisplayFindWayControls();
                        }
                        break;
                    case FindWay.STAGE.WAY_OPTIONS_SEARCH:
                        // The spinner stays on until OnWayOptionsSearchComplete turns it off.
                        if (!refresher.Refreshing)
                        {
                            refresher.Refreshing = true;
                        }

                        // A clear icon on the destination label and 12 dp of left padding.
                        panelBottomTextView.SetCompoundDrawablesWithIntrinsicBounds(0, 0, Resource.Mipmap.ic_clear_black_24dp, 0);
                        panelBottomTextView.SetPadding(GraphicsUtils.DpToPixels(this, 12), 0, 0, 0);
                        if (doneButton.Visibility == ViewStates.Visible)
                        {
                            doneButton.Visibility = ViewStates.Gone;
                        }
                        // Search is hidden while options are being searched, so no new point can
                        // be picked during the search.
                        if (searchMenuItem.IsVisible)
                        {
                            DisplayFindWayControls(false);
                        }
                        break;
                    case FindWay.STAGE.WAY_OPTIONS_LIST:
                        if (doneButton.Visibility == ViewStates.Visible)
                        {
                            doneButton.Visibility = ViewStates.Gone;
                        }
                        // Routes from an earlier option are removed before the list dialog opens.
                        RouteController?.ClearRoutes(findWay);
                        DisplayWayOptionsDialog();
                        break;
                    case FindWay.STAGE.WAY_OPTION:
                        WayOption wayOption = findWay.SelectedWayOption;
                        if (wayOption != null)
                        {
                            // The chosen option's routes are built from the route info and stop
                            // maps the search collected, then drawn.
                            RouteController.SetWayOption(wayOption, findWay.RouteInfoMap, findWay.StopMap);
                            RouteController.DisplayRoutes();

                            var radioButtonParams = RadioButtonParams.Get(this);
                            routesGroup.RemoveAllViews();
                            routesGroup.SetOnCheckedChangeListener(this);
                            // The first route's button starts checked, matching the selection
                            // reset to the first route.
                            for (int i = 0; i < RouteController.Routes.Count; i++)
                            {
                                routesGroup.AddView(GraphicsUtils.GetRouteRadioButton(RouteController.Routes[i], radioButtonParams, i == 0));
                            }

                            if (routesGroup.Visibility != ViewStates.Visible)
                            {
                                routesGroup.Visibility = ViewStates.Visible;
                            }
                            if (panelTopTextView.Visibility != ViewStates.Gone)
                            {
                                panelTopTextView.Visibility = ViewStates.Gone;
                            }
                            // This assumes the selected option has at least one item. The first
                            // item's route gets checked and its end stop fills the panel.
                            var firstItem = wayOption.Items.FirstOrDefault();
                            // The radio group is checked by route id, which relies on radio ids
                            // matching route ids.
                            routesGroup.Check(firstItem.RouteId);

                            // The bottom label names the first item's end stop, or is empty when
                            // the stop is not in the map.
                            panelBottomTextView.Text = findWay.StopMap.GetValueOrDefault(firstItem.EndStopId) ?? string.Empty;
                            panelBottomTextView.SetCompoundDrawablesWithIntrinsicBounds(0, 0, Resource.Mipmap.ic_clear_black_24dp, 0);
                            // A wider 32 dp left padding is used here than in the search stage.
                            panelBottomTextView.SetPadding(GraphicsUtils.DpToPixels(this, 32), 0, 0, 0);

                            // The shown way option becomes an unsaved ad hoc trip, with Id 0 and
                            // no name, and is handed to the service so vehicles can be tracked for
                            // it. IsFindWayMode turns false from here on.
                            ActiveTrip = new Trip();
                            ActiveTrip.SetRoutes(RouteController.Routes.Select(r => (RouteView)r).ToList());
                            SetActiveTrip();
                        }
                        break;
                }
            }
            else
            {
                // With no FindWay, the menu icon returns, the map is cleared and the panel and
                // done button are hidden.
                actionBar.SetHomeAsUpIndicator(Resource.Mipmap.ic_menu_white_24dp);
                RouteController?.Clear(true);
                if (doneButton.Visibility == ViewStates.Visible)
                {
                    doneButton.Visibility = ViewStates.Gone;
                }
                if (mainPanel.Visibility == ViewStates.Visible)
                {
                    mainPanel.Visibility = ViewStates.Gone;
                }
            }

            // This runs for every stage and for a null findWay, so the color item is hidden as
            // soon as the stage leaves WAY_OPTION.
            if (colorMenuItem != null)
            {
                colorMenuItem.SetVisible(findWay != null && findWay.Stage == FindWay.STAGE.WAY_OPTION);
            }
        }

        /// <summary>
        /// Null when no FindWay exists.
        /// </summary>
        public List<WayOption> WayOptions => FindWay?.WayOptions;

        /// <summary>
        /// The search stage moves forward when options are found and steps back otherwise. The
        /// not-found dialog appears only after the UI has been refreshed for the earlier stage.
        /// </summary>
        public void OnWayOptionsSearchComplete(bool optionsFound)
        {
            // The spinner is turned off even when the stage check below fails.
            if (refresher.Refreshing)
            {
                refresher.Refreshing = false;
            }
            // The stage check ignores a result that arrives after the user has already moved away
            // from the search stage.
            if (FindWay != null && FindWay.Stage == FindWay.STAGE.WAY_OPTIONS_SEARCH)
            {
                if (optionsFound)
                {
                    FindWay.Next();
                }
                else
                {
                    FindWay.Back();
                }
                RefreshFindWayUI(FindWay);

                if (!optionsFound)
                {
                    DisplayWayOptionsNotFoundDialog();
                }
            }
        }

        /// <summary>
        /// The row layout must match SuggestionAdapter.Columns: an id, then name, latitude and
        /// longitude. SearchView_SuggestionClick reads them back by index 1, 2 and 3.
        /// </summary>
        public void OnPointsRetrieved(List<AddressPoint> points)
        {
            MatrixCursor mc = new MatrixCursor(SuggestionAdapter.Columns);
            if (points != null)
            {
                for (int i = 0; i < points.Count; i++)
                {
                    AddressPoint point = points[i];
                    // The row index serves as the cursor's id. For example, two points give the
                    // rows (0, name, lat, lng) and (1, name, lat, lng).
                    mc.AddRow(new Java.Lang.Object[] { i, point.Name, point.Latitude, point.Longitude });
                }
            }
            // CursorAdapter.ChangeCursor also closes the previous cursor.
            SuggestionsAdapter.ChangeCursor(mc);
        }

        /// <summary>
        /// From the start stage, back resets the search and opens the drawer. Pressing back again
        /// while the drawer is open finishes the activity.
        /// </summary>
        public override void OnBackPressed()
        {
            if (FindWay != null)
            {
                if (FindWay.Stage != FindWay.STAGE.START_POINT)
                {
                    FindWay.Back();
                    RefreshFindWayUI(FindWay);
                }
                else
                {
                    ResetFindWay();
                    if (!DrawerIsOpen)
                    {
                        OpenDrawer();
                    }
                    else
                    {
                        Finish();
                    }
                }
            }
            else
            {
                // In trip mode back never leaves the trip. The first press opens the drawer and
                // the next finishes the activity.
                if (!DrawerIsOpen)
                {
                    OpenDrawer();
                }
                else
                {
                    Finish();
                }
            }
        }

        /// <summary>
        /// The positive button restarts the search. A choice of -1 steps back from the list. Any
        /// other value is taken as a way option index.
        /// </summary>
        public void OnFinishSingleChoiceDialog(int dialogId, int choice)
        {
            if (dialogId == WayOptionsDialogFragment.WAY_OPTIONS_DIALOG && FindWay != null)
            {
                if (choice == WayOptionsDialogFragment.POSITIVE_BUTTON_VALUE)
                {
                    ResetFindWay();
                }
                else
                {
                    if (choice == -1)
                    {
                        FindWay.Back();
                    }
                    else
                    {
                        // The choice is passed as an index into the options, and the refresh then
                        // draws whatever stage FindWay is in afterwards.
                        FindWay.SelectWayOption(choice);
                    }
                    RefreshFindWayUI(FindWay);
                }
            }
        }

        private void DisplayWayOptionsDialog()
        {
            try
            {
                var wayOptions = FindWay.WayOptionViews;
                // The dialog needs both options and route info. Otherwise the not-found dialog is
                // shown in its place.
                if (wayOptions.Count > 0 && FindWay.RouteInfoMap.Count > 0)
                {
                    // This activity is the dialog's listener, so the result comes back through
                    // OnFinishSingleChoiceDialog.
                    wayOptionsDialog = new WayOptionsDialogFragment(LocalizedContext, wayOptions, this);
                    wayOptionsDialog.Show(SupportFragmentManager, "WayOptionsDialog");
                }
                else
                {
                    DisplayWayOptionsNotFoundDialog();
                }
            }
            catch (Exception ex)
            {
                App.Trace(ex.ToString());
            }
        }

        private void DisplayWayOptionsNotFoundDialog()
        {
            try
            {
                // The dialog uses WAY_OPTIONS_NOT_FOUND_DIALOG as its id, so its buttons come back
                // to OnDialogPositiveResult and OnDialogNegativeResult.
                ConfirmDialogFragment notFoundDialog = new ConfirmDialogFragment(WAY_OPTIONS_NOT_FOUND_DIALOG, Resource.String.way_options_not_found, Resource.String.try_again, 0, Resource.String.ok, this);
                notFoundDialog.LoadFromResources(LocalizedContext.Resources);
                notFoundDialog.Show(SupportFragmentManager, "WayOptionsNotFoundDialog");
            }
            catch { }
        }

        private void DisplayFindWayControls(bool display = true)
        {
            // Only the search item is toggled, and only once the menu exists.
            if (searchMenuItem != null)
            {
                searchMenuItem.SetVisible(display);
            }
        }

        private void ClearSuggestions()
        {
            // The cursor is swapped only when suggestions are showing.
            if (SuggestionsAdapter != null && SuggestionsAdapter.Count > 0)
            {
                SuggestionsAdapter.ChangeCursor(SuggestionAdapter.EmptyCursor);
            }
        }

        /// <summary>
        /// Address lookup starts only at three or more characters. Shorter or null text clears the
        /// suggestions.
        /// </summary>
        private void SearchView_QueryTextChange(object sender, SearchView.QueryTextChangeEventArgs e)
        {
            string request = e.NewText;
            // For example, "ab" clears the suggestions and "abc" starts a search. Results arrive
            // through OnPointsRetrieved.
            if (request != null && request.Length > 2)
            {
                if (FindWay != null)
                {
                    FindWay.SearchAddressPoints(request, App.Language);
                }
            }
            else
            {
                ClearSuggestions();
            }
        }

        private void SearchView_SuggestionClick(object sender, SearchView.SuggestionClickEventArgs e)
        {
            // Cursor columns follow the layout written in OnPointsRetrieved.
            ICursor selectedItem = (ICursor)SuggestionsAdapter.GetItem(e.Position);
            // Reads by index the name, latitude and longitude columns written in
            // OnPointsRetrieved.
            string name = selectedItem.GetString(1);
            double latitude = selectedItem.GetDouble(2);
            double longitude = selectedItem.GetDouble(3);

            // Collapses the search view once a suggestion is chosen.
            actionBar.CollapseActionView();

            var position = new LatLng(latitude, longitude);

            // findName is false because the suggestion already carries a name.
            PlaceFindWayPoint(position, name, false);
            // The camera moves even when the stage does not accept a way point.
            RouteController.MoveCamera(position);
        }

        public void InitFindWay()
        {
            // Leaving a trip clears it, and the drawer is re-initialised with the find-routes
            // entry.
            if (ActiveTrip != null)
            {
                DeactivateTrip();
                InitDrawerUI(Resource.Id.find_routes, true);
            }
            DisplayFindWayControls(true);
            
            // The mode is set before the map is cleared.
            MapMode = MAP_MODE.FIND_WAY;
            RouteController.Clear(true);

            // This activity is the listener for FindWay's callbacks, such as
            // OnWayOptionsSearchComplete and OnPointsRetrieved.
            FindWay = new FindWay(LocalizedContext, this);
            RefreshFindWayUI(FindWay);
        }

        public void ResetFindWay()
        {
            // The existing FindWay is kept. Only its points and stage are reset and the way-point
            // markers removed.
            if (FindWay != null)
            {
                FindWay.StartPoint = null;
                FindWay.EndPoint = null;
                FindWay.Stage = FindWay.STAGE.START_POINT;

                RouteController.ClearWayPoints();

                RefreshFindWayUI(FindWay);
            }
            else
            {
                // Without a FindWay, a full find-way start is done, which also leaves any active
                // trip.
                InitFindWay();
            }
        }
        #endregion

        #region MAPS
        private void InitMapOverlay()
        {
            LocationMapOverlayLayout locationOverlay = FindViewById<LocationMapOverlayLayout>(Resource.Id.mapOverlayLayout);
            ShapeRipple locationIndicator = FindViewById<ShapeRipple>(Resource.Id.ripple);
            // The ripple view becomes the overlay's location indicator.
            locationOverlay.InitLocationView(locationIndicator);

            // The overlay is rebuilt on every start, but a pending location request is carried
            // over to the new observer.
            bool locationRequested = LocationObserver != null ? LocationObserver.LocationRequested : false;
            LocationObserver = new LocationObserver(this, this, locationOverlay) { LocationRequested = locationRequested };
        }

        /// <summary>
        /// If RouteController survives from an earlier start, it is only told not to zoom to its
        /// contents, so the camera the user left stays in place. Otherwise it is built from scratch
        /// and, for an active trip, refilled from the snapshot taken in OnStop.
        /// </summary>
        private void InitMap()
        {
            InitMapOverlay();

            if (RouteController != null)
            {
                // Only this flag is changed on a surviving controller. Its routes and markers are
                // kept.
                RouteController.ZoomToContents = false;
            }
            else
            {
                // The starting mode follows whether a FindWay exists. ActivateTrip and InitFindWay
                // set MapMode later.
                RouteController = new RouteMap(this, FindWay != null ? MAP_MODE.FIND_WAY : MAP_MODE.TRIP);
                if (ActiveTrip != null && Routes != null && Routes.Count > 0)
                {
                    RouteController.Routes.Clear();
                    RouteController.Routes.AddRange(Routes);
                    RouteController.ControlStops.Clear();
                    foreach (int stopId in ControlStops.Keys)
                    {
                        RouteController.ControlStops.Add(stopId, ControlStops[stopId]);
                    }
                    // Setting RoutesInitialized here makes OnMapReady skip InitData and only
                    // activate a pending trip, so restored routes are not reloaded from the
                    // database.
                    RouteController.RoutesInitialized = true;

                    // The Vehicles snapshot is copied again, so later changes in RouteController
                    // do not alter the saved copy.
                    RouteController.Vehicles = new Dictionary<int, Marker>(Vehicles);
                    RouteController.CommonStops.Clear();
                    foreach (int stopId in CommonStops)
                    {
                        RouteController.CommonStops.Add(stopId);
                    }

                    RouteController.ResetRouteStates();

                    // Check if route colors were changed for an active trip
                    CheckForTripRouteColorChanges();
                }
            }

            // The map fragment comes from the layout. GetMapAsync calls back OnMapReady once the
            // map can be used.
            var mapFragment = SupportFragmentManager.FindFragmentById(Resource.Id.map) as SupportMapFragment;
            if (mapFragment != null)
            {
                mapFragment.GetMapAsync(this);
            }
        }

        /// <summary>
        /// The map is ready only after GetMapAsync calls back, so the listeners and the first data
        /// load must wait for this call.
        /// </summary>
        public void OnMapReady(GoogleMap googleMap)
        {
            // lastCameraPosition is null on the first start.
            RouteController.InitMap(googleMap, this, App.MapType, lastCameraPosition);
            RouteController.Map.SetOnCameraIdleListener(this);
            RouteController.Map.SetOnCameraMoveListener(this);
            RouteController.Map.SetOnMarkerClickListener(this);
            RouteController.Map.SetOnMapClickListener(this);
            RouteController.Map.SetOnMapLongClickListener(this);

            if (!RouteController.RoutesInitialized)
            {
                // InitData loads route data when routes were not restored, and handles a pending
                // trip when there are none.
                InitData();
            }
            else
            {
                if (ActiveTripPending)
                {
                    ActivatePendingTrip();
                }
            }
        }

        private async void InitData()
        {
            // Data is loaded only when RouteController already holds route entries. Their stored
            // routes are reloaded by id and passed to Init.
            if (RouteController.Routes.Count > 0)
            {
                await Task.Run(() =>
                {
                    var routes = DatabaseRepository.Instance.GetRoutes(Query.In("_id", RouteController.Routes.Select(r => r.Id).ToBsonArray()));
                    if (routes != null && routes.Count > 0)
                    {
                        var stopMap = DatabaseRepository.Instance.GetStopMap(App.Language);
                        foreach (var route in routes)
                        {
                            route.InitStopNames(stopMap);
                        }
                        RouteController.Init(routes);
                    }
                });

                // Drawing happens after the await, back on the UI thread. A pending trip is not
                // activated on this branch.
                RouteController.DisplayRoutes();
            }
            else
            {
                if (ActiveTripPending)
                {
                    ActivatePendingTrip();
                }
            }
            if (refresher != null)
            {
                // The spinner is turned off on both branches.
                refresher.Refreshing = false;
            }
        }

        /// <summary>
        /// Zoom thresholds pick the detail level. Above MINI_VIEW_ZOOM_LEVEL the view is normal.
        /// Above LINES_ONLY_ZOOM_LEVEL it is mini. Otherwise only lines are drawn. The level
        /// changes only when the zoom actually changed, and bearing changes turn the vehicle
        /// markers.
        /// </summary>
        public void OnCameraIdle()
        {
            try
            {
                CameraPosition cameraPosition = RouteController.Map?.CameraPosition;
                if (cameraPosition != null)
                {
                    float zoom = RouteController.Map.CameraPosition.Zoom;
                    float bearing = RouteController.Map.CameraPosition.Bearing;
                    if (lastZoomLevel != zoom)
                    {
                        // The checks use strict greater-than. A zoom equal to MINI_VIEW_ZOOM_LEVEL
                        // gives the mini view, and one equal to LINES_ONLY_ZOOM_LEVEL gives lines
                        // only.
                        if (zoom > RouteMap.MINI_VIEW_ZOOM_LEVEL)
                        {
                            if (RouteController.ZoomLevel != ZOOM_LEVEL_VIEW.ZOOM_VIEW_NORMAL)
                            {
                                RouteController.ChangeZoomLevel(ZOOM_LEVEL_VIEW.ZOOM_VIEW_NORMAL);
                            }
                        }
                        else
                        {
                            if (zoom > RouteMap.LINES_ONLY_ZOOM_LEVEL)
                            {
                                if (RouteController.ZoomLevel != ZOOM_LEVEL_VIEW.ZOOM_VIEW_MINI)
                                {
                                    RouteController.ChangeZoomLevel(ZOOM_LEVEL_VIEW.ZOOM_VIEW_MINI);
                                }
                            }
                            else
                            {
                                if (RouteController.ZoomLevel != ZOOM_LEVEL_VIEW.ZOOM_VIEW_LINES_ONLY)
                                {
                                    RouteController.ChangeZoomLevel(ZOOM_LEVEL_VIEW.ZOOM_VIEW_LINES_ONLY);
                                }
                            }
                        }
                        lastZoomLevel = zoom;
                    }
                    // Bearing changes are handled separately, so a pure rotation updates vehicles
                    // without touching the detail level.
                    if (lastCameraBearing != bearing)
                    {
                        OnCameraBearingChange(bearing);
                        lastCameraBearing = bearing;
                    }
                    // This position is passed to InitMap on the next OnMapReady so the view is
                    // restored after a restart.
                    lastCameraPosition = cameraPosition;
                }
            }
            catch (Exception ex)
            {
                App.Trace(ex.ToString());
            }
        }

        public void OnCameraBearingChange(float cameraBearing)
        {
            var tripService = GetTripService();
            // Nothing happens while the service is not bound.
            if (tripService != null)
            {
                RouteController.UpdateVehicleBearings(cameraBearing, tripService.GetVehicleMap(false));
            }
        }

        /// <summary>
        /// A marker without StopMarkerInfo, such as a vehicle, is mapped to the selected route's
        /// nearest stop within 100. The event is always consumed, which stops the map's default
        /// behaviour for every marker click.
        /// </summary>
        public bool OnMarkerClick(Marker marker)
        {
            int stopId = 0;
            // A marker without a StopMarkerInfo tag needs a selected route to find a stop. Without
            // one, stopId stays 0 and nothing is selected.
            if (!(marker.Tag is StopMarkerInfo))
            {
                var route = RouteController.SelectedRoute;
                if (route != null)
                {
                    stopId = route.GetNearestStopId(marker.Position, 100);
                }
            }
            else
            {
                stopId = ((StopMarkerInfo)marker.Tag).StopId;
            }

            if (stopId > 0)
            {
                // The old stop is deselected before the new one is selected, and the radio check
                // may change the selected route in between.
                RouteController.DeselectStop();

                int routeId = (marker.Tag is StopMarkerInfo) ? ((StopMarkerInfo)marker.Tag).RouteId : 0;
                var route = RouteController.SelectedRoute;
                // Clicking a stop that belongs to another route switches the radio selection
                // first, so the stop is selected on the right route.
                if (route != null && routeId > 0 && route.Id != routeId)
                {
                    routesGroup.Check(routeId);
                }

                RouteController.SelectStop(stopId);
            }

            return true;
        }

        public void SetMapType(MAP_TYPE mapType)
        {
            // The standard map type gets the silver style. Every other type gets the style without
            // stops.
            if (mapType == MAP_TYPE.GOOGLE_MAPS_STANDARD)
            {
                RouteController.Map.SetMapStyle(MapStyleOptions.LoadRawResourceStyle(this, Resource.Raw.Map_Style_Silver));
            }
            else
            {
                RouteController.Map.SetMapStyle(MapStyleOptions.LoadRawResourceStyle(this, Resource.Raw.Map_Style_No_Stops));
            }
        }

        public void OnCameraMove()
        {
            // The indicator follows the last known fix while the camera moves. Nothing happens
            // until a fix exists or before the map is ready.
            if (LocationObserver != null && LocationManager.Instance.LastLocation != null && RouteController.Map != null)
            {
                LocationObserver.UpdateLocation(RouteController.Map.Projection.ToScreenLocation(LocationManager.Instance.LastLocation));
            }
        }

        public void MoveCamera(LatLng position, float zoom = 0f)
        {
            // A zoom of 0 (the default) is passed on as is to RouteController.
            RouteController?.MoveCamera(position, zoom);
        }

        public void SetWayPoint(LatLng latLng, bool source)
        {
            RouteController?.SetWayPoint(latLng, source);
        }

        public void SetRoutes(List<RouteMapView> routeMapViews)
        {
            // Replaces the route list. A null list leaves it empty.
            if (RouteController != null)
            {
                RouteController.Routes.Clear();
                if (routeMapViews != null)
                {
                    RouteController.Routes.AddRange(routeMapViews);
                }
            }
        }

        public void SetControlStops(List<StopView> controlStops)
        {
            if (RouteController != null)
            {
                // Stop ids must be unique in the list, because Dictionary.Add throws on a repeated
                // id, and ActivateTrip's catch would then only log it.
                RouteController.ControlStops.Clear();
                if (controlStops != null)
                {
                    foreach (StopView stopView in controlStops)
                    {
                        RouteController.ControlStops.Add(stopView.Id, stopView.Name);
                    }
                }
            }
        }

        public MAP_MODE MapMode
        {
            // Both accessors need RouteController to exist. The setter also keeps the edit item's
            // visibility in step with the mode.
            get => RouteController.MapMode;
            set
            {
                RouteController.MapMode = value;
                if (editMenuItem != null)
                {
                    editMenuItem.SetVisible(RouteController.MapMode == MAP_MODE.TRIP);
                }
            }
        }

        public void OnMapLongClick(LatLng point)
        {
            // findName is true because a point pressed on the map has no name yet.
            PlaceFindWayPoint(point, null, true);
        }

        /// <summary>
        /// Points are placed only in the start and end stages. The map marker is set after
        /// SetPoint, using the stage as it stands after SetPoint.
        /// </summary>
        private void PlaceFindWayPoint(LatLng point, string name, bool findName)
        {
            // Outside FIND_WAY mode, or in later stages, presses are ignored.
            if (MapMode == MAP_MODE.FIND_WAY && FindWay != null)
            {
                if (FindWay.Stage == FindWay.STAGE.END_POINT || FindWay.Stage == FindWay.STAGE.START_POINT)
                {
                    FindWay.SetPoint(new Point(point.Longitude, point.Latitude), name, findName);
                    RefreshFindWayUI(FindWay);
                    // For example, if SetPoint moves the stage from START_POINT to END_POINT, the
                    // start marker is drawn with source set to false.
                    RouteController?.SetWayPoint(point, FindWay.Stage == FindWay.STAGE.START_POINT);
                }
            }
        }

        /// <summary>
        /// During the start and end stages, a tap places a way point just like a long press and
        /// does not clear the stop selection.
        /// </summary>
        public void OnMapClick(LatLng point)
        {
            if (FindWay != null)
            {
                if (FindWay.Stage == FindWay.STAGE.END_POINT || FindWay.Stage == FindWay.STAGE.START_POINT)
                {
                    OnMapLongClick(point);
                    return;
                }
            }
            // Outside the point stages, a tap only deselects the current stop.
            if (RouteController.SelectedStop != null)
            {
                RouteController.DeselectStop();
            }
        }

        public float GetCameraBearing()
        {
            if (RouteController.Map != null && RouteController.Map.CameraPosition != null)
            {
                return RouteController.Map.CameraPosition.Bearing;
            }
            // Returns 0 while the map or its camera position is not available.
            return 0f;
        }

        /// <summary>
        /// This runs after the restore in InitMap. Colors stored in the database that differ from
        /// the restored views are applied. A stored 0 is ignored as unset, and affected routes
        /// redraw their stops and vehicles.
        /// </summary>
        private async void CheckForTripRouteColorChanges()
        {
            Dictionary<int, int> changedColors = new Dictionary<int, int>();
            await Task.Run(() =>
            {
                // The color map gives each route id its stored color. A route missing from it
                // counts as 0 and is skipped.
                Dictionary<int, int> colorMap = DatabaseRepository.Instance.GetColorMap();
                foreach (RouteMapView route in RouteController.Routes)
                {
                    // Results are collected on the worker thread into a local dictionary, and the
                    // map objects are changed only after the await.
                    int color = colorMap.GetValueOrDefault(route.Id, 0);
                    if (color != 0 && color != route.Color)
                    {
                        changedColors.Add(route.Id, color);
                    }
                }
            });

            if (changedColors.Count > 0)
            {
                foreach (RouteMapView route in RouteController.Routes)
                {
                    if (changedColors.ContainsKey(route.Id))
                    {   
                        // The new color is applied, stop labels are redrawn, and the route's
                        // vehicles are reloaded so their markers take the color.
                        route.ChangeColor(changedColors[route.Id], this, 0);
                        route.DrawStops(RouteController, refreshLabels: true);
                        UpdateVehicleLocations(route.Id);
                    }
                }
                // The radio panel is rebuilt so the buttons show the new colors, which also resets
                // the selection to the first route.
                InitRouteSelectionPanel();
            }
        }
        #endregion
    }
}

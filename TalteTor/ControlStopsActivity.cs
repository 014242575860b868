/*
 * Lets the user mark control stops on a map for the routes passed in the starting intent, and
 * returns the routes and chosen stops to the caller as the activity result. OnCreate fills a
 * RouteMap from the "Routes" and "ControlStops" extras, builds the toolbar and the route radio
 * buttons, then requests the map. OnMapReady wires the map listeners and calls InitData, which
 * loads full route data from the database before the routes are drawn. Marker taps select and
 * toggle a control stop, the radio group picks the route, and the toolbar swaps direction or
 * recolours the route. The done button packs the controller's routes and control stops into the
 * result intent.
 */
namespace TalteTor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using global::Android.App;
    using global::Android.Content;
    using global::Android.Graphics;
    using global::Android.Gms.Maps;
    using global::Android.Gms.Maps.Model;
    using global::Android.OS;
    using global::Android.Support.Design.Widget;
    using global::Android.Support.V4.Content;
    using global::Android.Support.V4.Widget;
    using global::Android.Support.V7.Widget;
    using global::Android.Views;
    using global::Android.Widget;
    using TalteTor.BroadcastReceivers;
    using TalteTor.Client;
    using TalteTor.Client.Models;
    using TalteTor.Fragments;
    using TalteTor.Helpers;
    using TalteTor.UIHelpers;
    using FloatingActionButton = global::Android.Support.Design.Widget.FloatingActionButton;
    using PorterDuff = global::Android.Graphics.PorterDuff;
    using RadioButton = global::Android.Widget.RadioButton;
    using RadioGroup = global::Android.Widget.RadioGroup;

    [Activity(Label = "@string/control_stops", Theme = "@style/TalteTorTheme")]
    public class ControlStopsActivity : BaseActivity, IOnMapReadyCallback, GoogleMap.IOnCameraIdleListener, GoogleMap.IOnMarkerClickListener, GoogleMap.IOnMapClickListener, RadioGroup.IOnCheckedChangeListener
    {
        /// <summary>
        /// Shared state for every handler below: the routes, the selected route and stop, the
        /// control stops keyed by stop id, and the map itself.
        /// </summary>
        private RouteMap RouteController { get; set; }
        /// <summary>
        /// Zoom seen at the last camera idle. It starts at 0, so the first idle with any non-zero
        /// zoom picks a view mode.
        /// </summary>
        private float lastZoomLevel;
        private SwipeRefreshLayout refresher;
        private TextView stopNameTextView;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.ControlStops);

            if (this.Intent.HasExtra("Routes"))
            {
                RouteController = new RouteMap(Intent.GetParcelableArrayListExtra("Routes").Cast<RouteView>().ToList(), this, MAP_MODE.ROUTE);
            }
            else
                RouteController = new RouteMap(this, MAP_MODE.ROUTE);

            if (this.Intent.HasExtra("ControlStops"))
            {
                var controlStops = Intent.GetParcelableArrayListExtra("ControlStops").Cast<StopView>();
                // Clearing first makes the stops from the intent replace whatever the controller
                // started with.
                RouteController.ControlStops.Clear();
                foreach (var stop in controlStops)
                {
                    RouteController.ControlStops.Add(stop.Id, stop.Name);
                }
            }

            // InitUI must run before InitMap, because InitData (reached through OnMapReady) uses
            // refresher, which InitUI assigns.
            InitUI();
            InitMap();
        }

        private void InitUI()
        {
            try
            {
                var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
                SetSupportActionBar(toolbar);
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);

                InitRouteSelectionPanel();

                refresher = FindViewById<SwipeRefreshLayout>(Resource.Id.refresher);
                refresher.SetColorSchemeResources(
                    Resource.Color.dark_orange,
                    Resource.Color.pink,
                    Resource.Color.light_blue,
                    Resource.Color.light_green);
                // Pull-to-refresh is turned off, so the layout only works as a loading spinner,
                // which InitData switches on and off.
                refresher.Enabled = false;

                var doneButton = FindViewById<FloatingActionButton>(Resource.Id.doneButton);
                doneButton.Click += DoneButton_Click;
            }
            catch { }
        }

        private void InitRouteSelectionPanel()
        {
            try
            {
                // The first route is selected before the buttons exist, so SelectedRoute below has
                // a value to check.
                RouteController.SelectedRouteIndex = 0;

                var buttonParams = RadioButtonParams.Get(this);

                var routesPanel = FindViewById<RadioGroup>(Resource.Id.routesRadioGroup);
                routesPanel.RemoveAllViews();
                // The listener is set before buttons are added and checked, so the Check call
                // below also reaches OnCheckedChanged.
                routesPanel.SetOnCheckedChangeListener(this);

                if (RouteController.Routes.Count > 5)
                {
                    // With more than five routes, right padding of twice the top padding is added.
                    // For example, a PaddingTop of 8 gives a right padding of 16.
                    routesPanel.SetPadding(0, buttonParams.PaddingTop, buttonParams.PaddingTop * 2, 0);
                }

                foreach (var route in RouteController.Routes)
                {
                    // A button's id has to equal its route's id, because Check, OnCheckedChanged
                    // and ColorDialog_Dismissed all use route ids as button ids.
                    routesPanel.AddView(GraphicsUtils.GetRouteRadioButton(route, buttonParams, false));
                }

                // Assigned before Check so that OnCheckedChanged, which Check triggers, can write
                // the end stop name.
                stopNameTextView = FindViewById<TextView>(Resource.Id.endStopName);

                var selectedRoute = RouteController.SelectedRoute;
                if (selectedRoute != null)
                {
                    stopNameTextView.Text = selectedRoute.EndStopName;
                    routesPanel.Check(selectedRoute.Id);
                }
            }
            catch { }
        }

        private void DoneButton_Click(object sender, EventArgs e)
        {
            var routes = RouteController.Routes.ToArray();

            // With no routes, the activity finishes without setting a result, so the caller gets
            // the default canceled result.
            if (routes.Count() > 0)
            {
                var intent = new Intent(this, typeof(TripActivity));
                intent.PutParcelableArrayListExtra("Routes", routes);

                var stopViews = new List<StopView>();
                // Rebuilds StopView objects from the controller's id-to-name pairs, so the caller
                // receives the same "ControlStops" format that OnCreate reads.
                foreach (var controlStopId in RouteController.ControlStops.Keys)
                {
                    stopViews.Add(new StopView
                    {
                        Id = controlStopId,
                        Name = RouteController.ControlStops[controlStopId]
                    });
                }

                intent.PutParcelableArrayListExtra("ControlStops", stopViews.ToArray());

                SetResult(Result.Ok, intent);
            }

            Finish();
        }

        private void InitMap()
        {
            // Skips the async request once the controller already holds a map.
            if (RouteController.Map == null)
            {
                var mapFragment = SupportFragmentManager.FindFragmentById(Resource.Id.map) as SupportMapFragment;

                if (mapFragment != null)
                {
                    // The map fragment calls OnMapReady when the map is available.
                    mapFragment.GetMapAsync(this);
                }
            }
        }

        private void ChangeDirection()
        {
            var currentRoute = RouteController.SelectedRoute;
            if (currentRoute != null)
            {
                RouteController.ChangeDirection();

                // The end stop name is read again from the same route object after
                // ChangeDirection, on the basis that the controller updates it there.
                stopNameTextView.Text = currentRoute.EndStopName;
            }
        }

        private void ToggleControlStop()
        {
            var selectedStop = RouteController.SelectedStop;
            if (selectedStop != null)
            {
                // A false result means the stop could not be toggled in. It is shown as the stop
                // limit dialog.
                if (!RouteController.ToggleControlStop(selectedStop.Id, selectedStop.Name))
                {
                    DisplayTooManyStopsDialog();
                }
            }
        }

        #region IOnMapReadyCallback implementation
        public void OnMapReady(GoogleMap googleMap)
        {
            // Listeners and the controller's map are set only on the first callback, while
            // InitData runs on every callback.
            if (RouteController.Map == null)
            {
                RouteController.InitMap(googleMap, this, App.MapType, null);
                RouteController.Map.SetOnCameraIdleListener(this);
                RouteController.Map.SetOnMarkerClickListener(this);
                RouteController.Map.SetOnMapClickListener(this);
            }

            InitData();
        }
        #endregion

        /// <summary>
        /// The database work runs inside Task.Run. RouteController.Init, DisplayRoutes and the
        /// refresher run after the await on the UI thread, where map drawing has to happen.
        /// </summary>
        private async void InitData()
        {
            // With no routes, nothing is loaded or drawn and the spinner never shows.
            if (RouteController.Routes.Count > 0)
            {
                refresher.Refreshing = true;

                List<Client.Models.Route> routes = null;
                await Task.Run(() =>
                {
                    // Every route id goes into one BsonArray, so a single LiteDB Query.In on "_id"
                    // fetches all the routes at once.
                    var routeIds = new LiteDB.BsonArray();
                    foreach (var route in RouteController.Routes)
                    {
                        routeIds.Add(route.Id);
                    }

                    routes = DatabaseRepository.Instance.GetRoutes(LiteDB.Query.In("_id", routeIds));
                    if (routes != null && routes.Count > 0)
                    {
                        // The stop map is read for the current app language and lets each route
                        // fill in its stop names.
                        var stopMap = DatabaseRepository.Instance.GetStopMap(App.Language, null);
                        foreach (var route in routes)
                        {
                            route.InitStopNames(stopMap);
                        }
                    }
                });

                // The controller changes on the UI thread, where its taps are handled.
                if (routes != null && routes.Count > 0)
                    RouteController.Init(routes);

                // Runs even when the database returned nothing, drawing whatever routes the
                // controller already holds.
                RouteController.DisplayRoutes();

                refresher.Refreshing = false;
            }
        }

        #region IOnCameraIdleListener implementation
        public void OnCameraIdle()
        {
            try
            {
                var currentCameraPosition = RouteController.Map.CameraPosition;

                if (currentCameraPosition != null)
                {
                    var currentZoomLevel = currentCameraPosition.Zoom;
                    var currentBearing = currentCameraPosition.Bearing;

                    // Acts only when the zoom changed, so panning or rotating alone does not
                    // redraw.
                    if (lastZoomLevel != currentZoomLevel)
                    {
                        // Zoom above MINI_VIEW_ZOOM_LEVEL gives the normal view. Above
                        // LINES_ONLY_ZOOM_LEVEL, up to and including the mini threshold, gives the
                        // mini view. At or below LINES_ONLY_ZOOM_LEVEL, only lines are shown. Each
                        // branch calls ChangeZoomLevel only when the mode differs.
                        if (currentZoomLevel > RouteMap.MINI_VIEW_ZOOM_LEVEL)
                        {
                            if (RouteController.ZoomLevel != ZOOM_LEVEL_VIEW.ZOOM_VIEW_NORMAL)
                                RouteController.ChangeZoomLevel(ZOOM_LEVEL_VIEW.ZOOM_VIEW_NORMAL);
                        }
                        else if (currentZoomLevel > RouteMap.LINES_ONLY_ZOOM_LEVEL)
                        {
                            if (RouteController.ZoomLevel != ZOOM_LEVEL_VIEW.ZOOM_VIEW_MINI)
                                RouteController.ChangeZoomLevel(ZOOM_LEVEL_VIEW.ZOOM_VIEW_MINI);
                        }
                        else
                        {
                            if (RouteController.ZoomLevel != ZOOM_LEVEL_VIEW.ZOOM_VIEW_LINES_ONLY)
                                RouteController.ChangeZoomLevel(ZOOM_LEVEL_VIEW.ZOOM_VIEW_LINES_ONLY);
                        }

                        // Updated only when the zoom changed, so the next idle compares against
                        // the last handled zoom.
                        lastZoomLevel = currentZoomLevel;
                    }
                }
            }
            catch { }
        }
        #endregion

        #region IOnMarkerClickListener implementation
        public bool OnMarkerClick(Marker marker)
        {
            if (marker.Tag is StopMarkerInfo)
            {
                // The previous stop is deselected first, so only one stop stays selected. A tap
                // then both selects and toggles the stop in one step.
                RouteController.DeselectStop();

                RouteController.SelectStop((marker.Tag as StopMarkerInfo).StopId);
                ToggleControlStop();
            }

            // Returning true consumes the tap, so the map skips its default marker behaviour of
            // moving the camera and opening an info window.
            return true;
        }
        #endregion

        #region IOnMapClickListener implementation
        public void OnMapClick(LatLng point)
        {
            // A tap on empty map clears any stop selection.
            if (RouteController.SelectedStop != null)
            {
                RouteController.DeselectStop();
            }
        }
        #endregion

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.color_swap_toolbar_menu, menu);

            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case global::Android.Resource.Id.Home:
                    // The Up arrow finishes without setting a result, so control stop changes are
                    // only returned through the done button.
                    Finish();
                    return true;
                case Resource.Id.swap:
                    ChangeDirection();

                    return true;
                case Resource.Id.color:
                    DisplayColorDialog();

                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        #region IOnCheckedChangeListener implementation
        public void OnCheckedChanged(RadioGroup group, int checkedId)
        {
            // checkedId is a radio button id, which equals a route id.
            RouteController.SelectRoute(checkedId);

            var selectedRoute = RouteController.SelectedRoute;
            if (selectedRoute != null)
            {
                stopNameTextView.Text = selectedRoute.EndStopName;
            }
        }
        #endregion

        private void DisplayColorDialog()
        {
            var selectedRoute = RouteController.SelectedRoute;
            if (selectedRoute != null)
            {
                // The picker opens on the selected route's current colour, which is stored as an
                // ARGB int.
                var colorDialog = new ColorPickerDialogFragment(this, ColorSwatch.Instance.Colors, new Color(selectedRoute.Color), null);
                colorDialog.Dismissed += ColorDialog_Dismissed;
                colorDialog.Show(SupportFragmentManager, "ColorPickerDialog");
            }
        }

        private void ColorDialog_Dismissed(object sender, DialogEventArgs args)
        {
            // Finds the selected route's radio button by route id so its indicator can be
            // recoloured.
            var checkedButton = FindViewById<RadioGroup>(Resource.Id.routesRadioGroup).FindViewById<RadioButton>(RouteController.SelectedRoute.Id);
            if (checkedButton != null)
            {
                // Below API 23 a fresh radiobutton drawable is loaded, tinted and set on the
                // button. From API 23 on, the button's existing drawable is tinted in place.
                if (global::Android.OS.Build.VERSION.SdkInt < global::Android.OS.BuildVersionCodes.M)
                {
                    var drawable = ContextCompat.GetDrawable(this, Resource.Drawable.radiobutton);
                    drawable.SetColorFilter(args.Color, PorterDuff.Mode.Multiply);
                    checkedButton.SetButtonDrawable(drawable);
                }
                else
                {
                    checkedButton.ButtonDrawable.SetColorFilter(args.Color, PorterDuff.Mode.Multiply);
                }
            }

            // The map is recoloured first, then the ARGB value is saved so the colour persists for
            // this route.
            RouteController.ChangeColor(args.Color);

            DatabaseRepository.Instance.UpdateRouteColor(RouteController.SelectedRoute.Id, args.Color.ToArgb());
        }

        private void DisplayTooManyStopsDialog()
        {
            try
            {
                // A one-button notice showing the trip stop limit text.
                var fragment = new ConfirmDialogFragment(-1, 0, Resource.String.trip_stops_limit_desc,
                                                                  0, Resource.String.ok, null);
                fragment.Show(SupportFragmentManager, "TooManyStopsDialog");
            }
            catch { }
        }
    }
}

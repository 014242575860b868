/*
 * Hosts a Google map for one route inside RouteActivity and hands the drawing of lines, stops,
 * arrows and vehicles to a RouteMap controller built in InitUI. The map arrives asynchronously
 * through OnMapReady while the route arrives through SetRoute, and InitData runs from both so the
 * route is drawn once both exist. Camera-idle events switch between three levels of drawing detail
 * by zoom, and re-aim vehicle icons when the bearing changes. Marker and map taps select or clear
 * a stop and tell the activity whether stop-name editing is allowed, while the activity pushes
 * colors, direction changes, vehicle positions and stop names back in.
 */
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using TalteTor.UIHelpers;
using System;

using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using TalteTor.Client.Models;
using Android.Graphics;
using System.Collections.Generic;

using Client = TalteTor.Client.Models;
using TalteTor.Services;
using TalteTor.Helpers;
using Android.Support.V4.App;

namespace TalteTor.Fragments
{
    public class RouteMapFragment : Fragment, IOnMapReadyCallback, GoogleMap.IOnCameraIdleListener, GoogleMap.IOnMarkerClickListener, GoogleMap.IOnMapClickListener
    {
        #region Views

        private TextView routeNameTextView;
        private TextView stopNameTextView;

        #endregion Views

        #region Fields

        /// <summary>
        /// Zoom and bearing seen at the last idle event. Both start at 0, so the first idle event
        /// at any other value applies the matching view and bearings.
        /// </summary>
        private float lastZoomLevel;
        private float lastBearing;

        #endregion Fields

        #region Properties

        private RouteMap RouteController { get; set; }
        private Route Route { get; set; }

        /// <summary>
        /// Optional outside listeners: the idle one is notified only after zoom changes, and the
        /// ready one after every OnMapReady.
        /// </summary>
        private GoogleMap.IOnCameraIdleListener IdleListener { get; set; }
        private IOnMapReadyCallback MapReadyListener { get; set; }

        #endregion Properties

        #region Life Cycle

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            RetainInstance = true;
        }

        /// <summary>
        /// Currently selected stop id
        /// </summary>
        public int SelectedStopId => RouteController?.SelectedStopId ?? 0;
        /// <summary>
        /// Unlike SelectedStopId, this reads RouteController without a null check, so it requires
        /// OnCreateView to have run.
        /// </summary>
        public StopLocalized SelectedStop => RouteController.SelectedStop;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.route_map_fragment, container, false);

            InitUI(view);

            InitMap();

            return view;
        }

        private void InitUI(View view)
        {
            this.routeNameTextView = (TextView)view.FindViewById(Resource.Id.routeNameTextView);
            this.stopNameTextView = (TextView)view.FindViewById(Resource.Id.stopName);

            var addToTripsButton = view.FindViewById<Android.Support.Design.Widget.FloatingActionButton>(Resource.Id.addToTripButton);
            addToTripsButton.Click += AddToTripsButton_Click;

            // If the activity already holds a RouteView, it becomes the controller's initial route
            // list; otherwise the controller starts with none.
            RouteView routeView = ((RouteActivity)Activity).RouteView;
            if (routeView != null)
            {
                List<RouteView> routeViews = new List<RouteView>();
                routeViews.Add(routeView);

                RouteController = new RouteMap(routeViews, this.Activity, MAP_MODE.ROUTE);
            }
            else
            {
                RouteController = new RouteMap(this.Activity, MAP_MODE.ROUTE);
            }

            RefreshUI();
        }

        private void AddToTripsButton_Click(object sender, EventArgs e)
        {
            ((RouteActivity)this.Activity).AddToTrips();
        }

        private void InitMap()
        {
            // Requests the map only when the retained controller has none yet; GetMapAsync later
            // calls OnMapReady on this fragment.
            if (RouteController.Map == null)
            {
                if (this.ChildFragmentManager.FindFragmentById(Resource.Id.map) is SupportMapFragment mapFragment)
                    mapFragment.GetMapAsync(this);
            }
        }

        private void RefreshUI()
        {
            if (this.Route != null)
            {
                this.routeNameTextView.Text = this.Route.Name;
                this.stopNameTextView.Text = this.Route.EndStopName;

                // Tints the left compound drawable of the route name with the route color;
                // Multiply mode keeps the drawable's own shading.
                this.routeNameTextView.GetCompoundDrawables()[0].SetColorFilter(new Android.Graphics.Color(Route.Color), PorterDuff.Mode.Multiply);
            }
        }

        #endregion Life Cycle

        #region Public Methods

        public void SetRoute(Route route)
        {
            Route = route;
            RefreshUI();
            InitData();
        }

        #endregion Public Methods

        #region Helpers

        /// <summary>
        /// Needs RouteController.Map to be set, since the arrows read the camera position; it is
        /// therefore called both from SetRoute and again from OnMapReady, and waits for the map.
        /// </summary>
        private void InitData()
        {
            if (Route != null && RouteController.Map != null)
            {
                // Stop names are filled once from the database stop map for the current language,
                // and the route records that this has been done.
                if (!Route.StopNamesInitialized)
                    Route.InitStopNames(DatabaseRepository.Instance.GetStopMap(App.Language));

                // Resets the controller to just this route before drawing; the arrows follow the
                // camera's current zoom and bearing.
                RouteController.Init(new List<Client.Models.Route>() { Route });
                RouteController.DisplayRoutes();
                RouteController.DisplayDirectionArrows(RouteController.Map.CameraPosition.Zoom, RouteController.Map.CameraPosition.Bearing);
            }
        }

        #endregion Helpers

        #region IOnMapReadyCallback

        public void OnMapReady(GoogleMap googleMap)
        {
            // Listeners are registered only with the first map received; later calls just redraw
            // and notify.
            if (RouteController.Map == null)
            {
                RouteController.InitMap(googleMap, this.Activity, App.MapType);

                // Register a listener for camera move events.
                RouteController.Map.SetOnCameraIdleListener(this);
                RouteController.Map.SetOnMarkerClickListener(this);
                RouteController.Map.SetOnMapClickListener(this);
            }

            InitData();

            // Passes on the controller's map, which is the first map kept and not necessarily this
            // call's argument.
            MapReadyListener?.OnMapReady(RouteController.Map);
        }

        #endregion IOnMapReadyCallback

        #region External Interfaces

        public void SetOnMapReadyListener(IOnMapReadyCallback listener)
        {
            MapReadyListener = listener;
        }

        public void SetOnCameraIdleListener(GoogleMap.IOnCameraIdleListener listener)
        {
            IdleListener = listener;
        }

        #endregion External Interfaces

        #region IOnCameraIdleListener

        public void OnCameraIdle()
        {
            try
            {
                float zoom = RouteController.Map.CameraPosition.Zoom;
                float bearing = RouteController.Map.CameraPosition.Bearing;

                // Bands are checked from the most detailed view down, and ChangeZoomLevel runs
                // only when the controller's level actually differs, so zoom changes within one
                // band redraw nothing.
                if (this.lastZoomLevel != zoom)
                {
                    // Toggle different views depending on zoom level.
                    if (zoom > RouteMap.MINI_VIEW_ZOOM_LEVEL)
                    {
                        if (RouteController.ZoomLevel != ZOOM_LEVEL_VIEW.ZOOM_VIEW_NORMAL)
                            RouteController.ChangeZoomLevel(ZOOM_LEVEL_VIEW.ZOOM_VIEW_NORMAL);
                    }
                    else if (zoom > RouteMap.LINES_ONLY_ZOOM_LEVEL)
                    {
                        if (RouteController.ZoomLevel != ZOOM_LEVEL_VIEW.ZOOM_VIEW_MINI)
                            RouteController.ChangeZoomLevel(ZOOM_LEVEL_VIEW.ZOOM_VIEW_MINI);
                    }
                    else
                    {
                        if (RouteController.ZoomLevel != ZOOM_LEVEL_VIEW.ZOOM_VIEW_LINES_ONLY)
                            RouteController.ChangeZoomLevel(ZOOM_LEVEL_VIEW.ZOOM_VIEW_LINES_ONLY);
                    }

                    this.lastZoomLevel = zoom;

                    // The outside listener hears about zoom changes only, not about rotation
                    // alone.
                    if (this.IdleListener != null)
                        this.IdleListener.OnCameraIdle();
                }

                if (this.lastBearing != bearing)
                {
                    // Re-aims vehicle icons to the new bearing using the trip service's vehicle
                    // map; this is skipped when there is no service or no map.
                    var vehicleMap = ((RouteActivity)Activity).GetTripService()?.GetVehicleMap(true);
                    if (vehicleMap != null)
                    {
                        RouteController.UpdateVehicleBearings(bearing, vehicleMap, Route);
                    }

                    this.lastBearing = bearing;
                }
            }
            catch (Exception ex)
            {
                // Any error is traced and this idle event is dropped.
                App.Trace(ex.ToString());
            }
        }

        #endregion IOnCameraIdleListener

        #region IOnMarkerClickListener

        public bool OnMarkerClick(Marker marker)
        {
            // Only stop markers select a stop: the previous stop is cleared first, then the
            // activity is told to allow name editing.
            if (marker.Tag is StopMarkerInfo)
            {
                this.RouteController.DeselectStop();
                this.RouteController.SelectStop(((StopMarkerInfo)marker.Tag).StopId);
                this.EnableStopNameEdit(true);
            }

            // Returning true marks the click as handled for every marker, so the map skips its
            // default marker behaviour.
            return true;
        }

        #endregion IOnMarkerClickListener

        #region IOnMapClickListener

        public void OnMapClick(LatLng point)
        {
            // A tap on empty map clears any selected stop and turns name editing off.
            if (this.RouteController.SelectedStop != null)
            {
                this.RouteController.DeselectStop();
                this.EnableStopNameEdit(false);
            }
        }

        #endregion IOnMapClickListener

        #region Helpers

        private void EnableStopNameEdit(bool enable)
        {
            ((RouteActivity)Activity).EnableStopNameEdit(enable);
        }

        public void OnSelectedStopNameChanged(string text)
        {
            if (this.RouteController != null)
            {
                var stop = this.RouteController.SelectedStop;
                if (stop != null)
                {
                    // The new name goes onto the selected stop object and, when a route is
                    // selected, onto that stop's label, which is forced visible.
                    this.RouteController.SelectedStop.Name = text;

                    var route = this.RouteController.SelectedRoute;
                    if (route != null)
                    {
                        route.ChangeStopLabel(stop.Id, text, visible: true);
                    }
                }
            }
        }

        public void ChangeColor(Android.Graphics.Color color)
        {
            // Updates the stored route, the controller's drawing and the title tint, then
            // re-applies vehicle bearings at the current camera bearing.
            this.Route.Color = color;

            this.RouteController?.ChangeColor(color);
            this.routeNameTextView.GetCompoundDrawables()[0].SetColorFilter(color, PorterDuff.Mode.Multiply);

            UpdateVehicleBearings();
        }

        public void ChangeDirection()
        {
            if (this.RouteController != null)
            {
                this.RouteController.ChangeDirection();
                // After the flip, the end-stop label follows the newly selected route; name
                // editing is switched off even when there is no controller.
                stopNameTextView.Text = this.RouteController.SelectedRoute?.EndStopName;
            }
            this.EnableStopNameEdit(false);
        }

        public void UpdateVehicleLocations(List<VehicleView> vehicles)
        {
            if (this.RouteController != null)
            {
                // A null list clears all vehicle markers instead of leaving the old positions on
                // the map.
                if (vehicles != null)
                {
                    this.RouteController.UpdateVehicleLocations(vehicles);
                }
                else
                {
                    this.RouteController.ClearVehicleLocations();
                }
            }
        }

        public void UpdateVehicleBearings()
        {
            if (this.RouteController != null)
            {
                var vehicleMap = ((RouteActivity)Activity).GetTripService()?.GetVehicleMap(true);
                if (vehicleMap != null)
                {
                    this.RouteController.UpdateVehicleBearings(RouteController.Map.CameraPosition.Bearing, vehicleMap);
                }
            }
        }

        public ZOOM_LEVEL_VIEW GetZoomLevel()
        {
            if (RouteController != null)
            {
                return RouteController.ZoomLevel;
            }

            // With no controller, the least detailed view is reported.
            return ZOOM_LEVEL_VIEW.ZOOM_VIEW_LINES_ONLY;
        }

        public void SwitchStopLabels(bool on)
        {
            this.RouteController?.SwitchStopLabels(on);
        }

        #endregion Helpers
    }
}

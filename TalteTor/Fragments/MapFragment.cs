/*
 * Hosts the trip map. It finds the child map fragment, waits for the map, hands it to a RouteMap
 * controller, and wires the camera, marker and click callbacks back to this fragment. Routes and
 * control stops are set into the controller from outside, and once the map is ready their full
 * records are loaded from the local database on a worker thread and drawn. Camera idle switches
 * the route drawing between three detail levels by zoom and passes bearing changes to the
 * listener, while camera moves keep the location overlay on the last known position. The
 * controller is created in OnCreate, so any member that uses it needs that to have run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Com.Vellevio.Shaperipplelibrary;
using Android.Gms.Maps;
using TalteTor.Adapters;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.Util;
using TalteTor.UIHelpers;
using TalteTor.Helpers;
using TalteTor.Protocol;
using TalteTor.Interfaces;
using TalteTor.Client.Models;

namespace TalteTor.Fragments
{
    public class MapFragment : Fragment, IOnMapReadyCallback,
   GoogleMap.IOnCameraIdleListener, GoogleMap.IOnCameraMoveListener, 
        GoogleMap.IOnMarkerClickListener, GoogleMap.IOnMapClickListener
    {
        
        /// <summary>
        /// Both start at 0, so the first idle at any nonzero zoom sets a detail level, and any
        /// nonzero bearing is reported.
        /// </summary>
        float lastZoomLevel = 0;
        float lastCameraBearing = 0;
        public RouteMap RouteController { get; private set; }
        LocationMapOverlayLayout locationLayout;

        IMapListener listener;
        public MapFragment() : base()
        {
            
        }

        public MapFragment(IMapListener listener) : base()
        {
            this.listener = listener;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Starts in trip mode; MapMode can switch it later.
            RouteController = new RouteMap(Activity, MAP_MODE.TRIP);
        }

        public int SelectedStopId
        {
            get
            {
                return RouteController.SelectedStopId;
            }

            
        }

        public StopLocalized SelectedStop { get
            {
                return RouteController.SelectedStop;
            } }

        public MAP_MODE MapMode { get {
                return RouteController.MapMode;
            }
            set {
                 RouteController.MapMode = value; 
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.map_fragment, container, false);
            InitUI(view);
            InitMap();

            return view;
        }

        void InitUI(View view)
        {
            locationLayout = view.FindViewById<LocationMapOverlayLayout>(Resource.Id.mapOverlayLayout);
            if (locationLayout!=null)
            {
                var shapeRipple = view.FindViewById<ShapeRipple>(Resource.Id.ripple);
                locationLayout.InitLocationView(shapeRipple);
            }
        }

        void InitMap()
        {

            // The map is requested only while the controller holds none; if the layout has no
            // fragment with this id, OnMapReady never runs.
            if (RouteController.Map == null)
            {

                var mapFragment = ChildFragmentManager.FindFragmentById(Resource.Id.map) as SupportMapFragment;
                if (mapFragment != null)
                {
                    mapFragment.GetMapAsync(this);
                }
            }
        }

        public void OnMapReady(GoogleMap googleMap)
        {

            // Listeners are attached only the first time, but InitData runs on every ready call.
            if (RouteController.Map==null)
            {
                RouteController.InitMap(googleMap, Activity, App.MapType, null);
                RouteController.Map.SetOnCameraIdleListener(this);
                RouteController.Map.SetOnCameraMoveListener(this);

                RouteController.Map.SetOnMarkerClickListener(this);
                RouteController.Map.SetOnMapClickListener(this);
            }

            InitData();
        }

        async void InitData()
        {
            // With no routes set, nothing is loaded or drawn, but the listener is still told the
            // data is loaded.
            if (RouteController.Routes.Count>0)
            {
                await Task.Run(() =>
                {
                    // The routes set from outside supply only their ids. The matching records are
                    // read from the database, given stop names in the app language, and passed to
                    // RouteController.Init.
                    var ids = RouteController.Routes.Select(r => r.Id).ToBsonArray();
                    var routes = DatabaseRepository.Instance.GetRoutes(LiteDB.Query.In("_id", ids));

                    // If the query finds nothing, Init is skipped, but DisplayRoutes still runs
                    // with whatever the controller holds.
                    if (routes != null && routes.Count > 0)
                    {
                        var stopNamesMap = DatabaseRepository.Instance.GetStopMap(App.Language, null);

                        foreach (var item in routes)
                        {
                            item.InitStopNames(stopNamesMap);
                        }

                        RouteController.Init(routes);
                    }
                });

                // Runs after the await, back on the calling context, so drawing happens off the
                // worker thread.
                RouteController.DisplayRoutes();
            }

            if (listener!=null)
            {
                listener.OnMapDataLoaded();
            }
        }

        public void SetMapListener(IMapListener listener)
        {
            this.listener = listener;

        }

        public void OnCameraIdle()
        {
            try
            {
                if (RouteController.Map?.CameraPosition != null)
                {
                    var zoomLevel = RouteController.Map.CameraPosition.Zoom;
                    var cameraBearing = RouteController.Map.CameraPosition.Bearing;
                    // Zoom tiers: above MINI_VIEW_ZOOM_LEVEL is normal, above
                    // LINES_ONLY_ZOOM_LEVEL up to that point is mini, and anything lower is lines
                    // only. The comparisons are strict, so a zoom exactly at a threshold takes the
                    // lower tier, and the controller is asked to change only when its current tier
                    // differs.
                    if (lastZoomLevel != zoomLevel)
                    {
                        if (zoomLevel > RouteMap.MINI_VIEW_ZOOM_LEVEL)
                        {
                            if (RouteController.ZoomLevel != ZOOM_LEVEL_VIEW.ZOOM_VIEW_NORMAL)
                            {
                                RouteController.ChangeZoomLevel(ZOOM_LEVEL_VIEW.ZOOM_VIEW_NORMAL);
                            }
                        }
                        else if (zoomLevel > RouteMap.LINES_ONLY_ZOOM_LEVEL)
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

                        lastZoomLevel = zoomLevel;
                    }

                    // Bearing is tracked apart from zoom, so a pure rotation still reaches the
                    // listener.
                    if (lastCameraBearing != cameraBearing)
                    {
                        if (listener != null)
                        {
                            listener.OnCameraBearingChange(cameraBearing);
                        }
                        lastCameraBearing = cameraBearing;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are traced and swallowed so a failing redraw does not crash the camera
                // callback.
                App.Trace(ex.ToString());
            }

        }


        public bool OnMarkerClick(Marker marker)
        {
            int stopId = 0;
            // Stop markers carry StopMarkerInfo in their tag; any other marker is matched to the
            // nearest stop of the selected route, passing 100 to GetNearestStopId.
            if (marker.Tag is StopMarkerInfo)
            {
                stopId = ((StopMarkerInfo)marker.Tag).StopId;

            }
            else
            {
                var route = RouteController.SelectedRoute;
                if (route != null)
                {
                    stopId = route.GetNearestStopId(marker.Position, 100);
                }

            }

            // A result of 0 means no stop was found, and the current selection stays.
            if (stopId > 0)
            {
                RouteController.DeselectStop();
                RouteController.SelectStop(stopId);

            }

            // Returning true consumes the click, so the map skips its default marker behavior of
            // centering and opening an info window.
            return true;
        }

        public void OnMapClick(LatLng point)
        {
            // A map tap clears the stop selection before the listener sees the point.
            if (RouteController.SelectedStop != null)
            {
                RouteController.DeselectStop();
            }

            if (listener!=null)
            {
                listener.OnMapClick(point);
            }
        }

        public void SetMapType(MAP_TYPE mapType)
        {
            // Standard maps get the silver style; any other type gets the Map_Style_No_Stops
            // style.
            if (mapType == MAP_TYPE.GOOGLE_MAPS_STANDARD)
            {
                RouteController.Map.SetMapStyle(MapStyleOptions.LoadRawResourceStyle(this.Context, Resource.Raw.Map_Style_Silver));
            }
            else
            {
                RouteController.Map.SetMapStyle(MapStyleOptions.LoadRawResourceStyle(this.Context, Resource.Raw.Map_Style_No_Stops));
            }
        }

        public void MoveCamera(LatLng position, float zoom = 0)
        {

            if (RouteController != null)
            {
                RouteController.MoveCamera(position, zoom);
            }
        }

               

        public void OnCameraMove()
        {
            // The overlay is placed in screen pixels, so it is reprojected on each camera move;
            // with no location yet, it is not moved.
            if (LocationManager.Instance.LastLocation!=null)
            {
                locationLayout.UpdateLocation(RouteController.Map.Projection.ToScreenLocation(LocationManager.Instance.LastLocation));
            }
        }

        public void ClearLocationMark()
        {
            if (locationLayout != null)
            {
                locationLayout.Clear();
            }
        }


        public void Clear()
        {
        
            if (RouteController!=null)
            {
                RouteController.Clear(true);
            }
        }

        public void ClearRoutes()
        {
            if (RouteController != null)
            {
                RouteController.ClearRoutes((FindWay)null);
            }
        }

        public void SetWayPoint(LatLng latLng, bool source)
        {
            if (RouteController != null)
            {
                RouteController.SetWayPoint(latLng, source);
            }
        }

        /// <summary>
        /// Replaces the controller's route list, and a null list just empties it. These routes are
        /// loaded only by InitData, which runs when the map becomes ready.
        /// </summary>
        public void SetRoutes(List<RouteMapView> routeMapViews)
        {
            if (RouteController != null)
            {
                RouteController.Routes.Clear();
                if (routeMapViews!=null)
                {
                    RouteController.Routes.AddRange(routeMapViews);
                }
            }
        }

        /// <summary>
        /// Replaces the control stops with id-to-name entries from the given list; a null list
        /// empties them.
        /// </summary>
        public void SetControlStops(List<StopView> controlStops)
        {
            if (RouteController != null)
            {
                RouteController.ControlStops.Clear();
                if (controlStops!=null)
                {
                    foreach (var stop in controlStops)
                    {
                        RouteController.ControlStops.Add(stop.Id, stop.Name);
                    }
                }
              
            }
        }
    }
}

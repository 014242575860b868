/*
 * Runs the stops screen, where tapping the map, choosing a search suggestion or asking for the
 * current location sets a point, and stops within 500 m of it are loaded from the local database
 * and shown as markers. Tapping a stop marker looks up the routes serving that stop, splits them
 * into bus and trolleybus grids in a bottom sheet, and lets the user pick routes to draw on the
 * map. Showing routes builds a Trip, which is handed to a bound TripService. When vehicle display
 * is on, a broadcast receiver lets the service's state updates move vehicle markers for that trip.
 * The RouteMap controller holds the map, the selected stop, the drawn routes and the zoom mode,
 * and the activity's map and menu callbacks drive it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Database;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using TalteTor.Adapters;
using TalteTor.BroadcastReceivers;
using TalteTor.Client.Models;
using TalteTor.Helpers;
using TalteTor.Interfaces;
using TalteTor.Protocol.Thrift;
using TalteTor.Services;
using TalteTor.UIHelpers;
using Com.Vellevio.Shaperipplelibrary;
using LiteDB;
using ZXing.Net.Mobile.Android;
using Fragment = Android.Support.V4.App.Fragment;
using SearchView = Android.Support.V7.Widget.SearchView;
using Point = TalteTor.Client.Models.Point;
using Stop = TalteTor.Client.Models.Stop;
using Route = TalteTor.Client.Models.Route;

namespace TalteTor
{
	[Activity(Label = "@string/stops", Theme = "@style/TalteTorTheme", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
	public class StopsActivity : NavigationDrawerActivity,
	                             ILocationUpdateListener, IOnMapReadyCallback, GoogleMap.IOnCameraIdleListener, GoogleMap.IOnCameraMoveListener,
	                             GoogleMap.IOnMarkerClickListener, GoogleMap.IOnMapClickListener, RadioGroup.IOnCheckedChangeListener,
	                             IFindWayListener, ITripServiceListener
	{
		/// <summary>
		/// Radius for the nearest-stop query and for the search area passed to
		/// RouteController.SetStops.
		/// </summary>
		public readonly int StopSearchRangeInMeters = 500;

		/// <summary>
		/// Both start at 0, so the first OnCameraIdle call with a nonzero zoom or bearing always
		/// applies the zoom mode or vehicle bearings.
		/// </summary>
		private float lastZoomLevel;
		private float lastCameraBearing;

		private SwipeRefreshLayout refresher;
		private SearchView searchView;
		private IMenuItem searchMenuItem;
		private IMenuItem viewVehiclesItem, editMenuItem;

		private TextView stopNameTextView;
		private LinearLayout busLayout;
		private LinearLayout trolleyLayout;
		private Android.Support.Design.Widget.FloatingActionButton viewRoutesButton;

		private TextView infoTextView;
		private RadioGroup routesGroup;
		/// <summary>
		/// Stays true until the route info text gets its styled appearance, so that style is set
		/// only once.
		/// </summary>
		private bool hintAppearance = true;

		private TripServiceConnection tripServiceConnection;
		private TripStateReceiver tripStateReceiver;
		/// <summary>
		/// Guards against registering the trip state receiver twice, and against unregistering one
		/// that is not registered.
		/// </summary>
		private bool receiverRegistered;

		#region Properties

		private List<RouteView> Buses { get; set; }
		private List<RouteView> Trolleys { get; set; }

		private StopRouteRecyclerAdapter BusesAdapter { get; set; }
		private StopRouteRecyclerAdapter TrolleysAdapter { get; set; }

		private LocationObserver LocationObserver { get; set; }
		private RouteMap RouteController { get; set; }
		private FindWay FindWay { get; set; }
		private SuggestionAdapter SuggestionsAdapter { get; set; }
		private Point PointPicked { get; set; }
		private BottomSheetBehavior BottomSheet { get; set; }
		/// <summary>
		/// Stops from the last nearest-stop query, keyed by stop id; FindStopRouteInfo looks the
		/// tapped marker's stop up here.
		/// </summary>
		private Dictionary<int, Stop> StopsFound { get; set; }
		/// <summary>
		/// Cache of stop names for the current language, filled on first use by StopMap.
		/// </summary>
		private Dictionary<int, string> StopNameMap { get; set; }
		private Trip ActiveTrip { get; set; }

		#endregion

		#region Activity lifecycle

		protected override void OnCreate(Bundle savedInstanceState)
		{
			// The map, the search helper and the UI must exist before InitMap and any map
			// callbacks, because OnMapReady and the click handlers use RouteController.
			base.OnCreate(savedInstanceState);
			SetContentView(Resource.Layout.Stops);

			RouteController = new RouteMap(this, MAP_MODE.STOPS);
			FindWay = new FindWay(LocalizedContext, this);

			InitUI();
			InitMap();

			// Updates the stop-route links in the background; the required flag is cleared only
			// after it succeeds, so a failed run is tried again on a later create.
			if (App.StopRouteLinksUpdateRequired)
			{
				UpdateRouteStopLinks();
			}

			BindToTripService();
		}

		private void InitUI()
		{
			InitDrawerUI(Resource.Id.stops, false);

			refresher = FindViewById<SwipeRefreshLayout>(Resource.Id.refresher);
			refresher.SetColorSchemeResources(Resource.Color.accent_light_blue, Resource.Color.primary,
			                               Resource.Color.accent_orange, Resource.Color.primaryDark);
			// The refresher serves only as a busy spinner during queries, so swipe-to-refresh is
			// turned off.
			refresher.Enabled = false;

			infoTextView = FindViewById<TextView>(Resource.Id.info);
			routesGroup = FindViewById<RadioGroup>(Resource.Id.routesRadioGroup);

			LinearLayout stopsLayout = FindViewById<LinearLayout>(Resource.Id.bottomSheet);
			stopNameTextView = stopsLayout.FindViewById<TextView>(Resource.Id.stopName);

			busLayout = stopsLayout.FindViewById<LinearLayout>(Resource.Id.busLayout);
			busLayout.Touch += BusLayout_Touch;

			trolleyLayout = stopsLayout.FindViewById<LinearLayout>(Resource.Id.trolleyLayout);
			trolleyLayout.Touch += BusLayout_Touch;

			RecyclerView busRecyclerView = busLayout.FindViewById<RecyclerView>(Resource.Id.busRecyclerView);
			RecyclerView trolleysRecyclerView = trolleyLayout.FindViewById<RecyclerView>(Resource.Id.trolleyRecyclerView);

			SetupRecyclerView(busRecyclerView, RouteType.BUS);
			SetupRecyclerView(trolleysRecyclerView, RouteType.TROLLEYBUS);

			viewRoutesButton = FindViewById<Android.Support.Design.Widget.FloatingActionButton>(Resource.Id.viewRoutesButton);
			viewRoutesButton.Click += ViewRoutesButton_Click;

			// The sheet starts hidden and opens only once a stop with routes is chosen; the
			// callback hides the view-routes button whenever the sheet is hidden, including by a
			// swipe.
			BottomSheet = BottomSheetBehavior.From(stopsLayout);
			BottomSheet.Hideable = true;
			BottomSheet.State = BottomSheetBehavior.StateHidden;
			BottomSheet.SetBottomSheetCallback(new BottomSheetCallback(viewRoutesButton));
		}

		#region TripService

		public bool TripServiceIsBound
		{
			// True only when a connection object exists and it reports a live connection;
			// otherwise GetTripService returns null and vehicle calls are skipped.
			get { return (tripServiceConnection != null && tripServiceConnection.IsConnected); }
		}

		private void BindToTripService()
		{
			if (!TripServiceIsBound)
			{
				tripServiceConnection = new TripServiceConnection(null);
				var serviceIntent = new Intent(this, typeof(TripService));
				// AutoCreate starts the service if it is not running, so the binding works without
				// a separate start call.
				BindService(serviceIntent, tripServiceConnection, Bind.AutoCreate);
			}
		}

		public TripService GetTripService()
		{
			if (TripServiceIsBound)
			{
				return tripServiceConnection.Binder.Service;
			}
			return null;
		}

		private void RegisterReceiver()
		{
			try
			{
				if (!receiverRegistered)
				{
					tripStateReceiver = new TripStateReceiver(this);
					// Listens only for the service's trip state action; the receiver calls back
					// into this activity, which reloads vehicle locations.
					var updateIntentFilter = new IntentFilter {Priority = (int)IntentFilterPriority.HighPriority};
					updateIntentFilter.AddAction(TripService.TripStateUpdatedAction);
					RegisterReceiver(tripStateReceiver, updateIntentFilter);
					receiverRegistered = true;
				}
			}
			catch
			{
			}
		}

		private void UnregisterReceiver()
		{
			try
			{
				if (tripStateReceiver != null && receiverRegistered)
				{
					UnregisterReceiver(tripStateReceiver);
				}
			}
			catch
			{
			}
			// The flag is reset even if unregistering throws, so a later RegisterReceiver call
			// registers again.
			receiverRegistered = false;
		}

		protected override void OnDestroy()
		{
			UnregisterReceiver();

			// Unbound even before the connection arrives or after it is lost: the binding stands.
			if (tripServiceConnection != null)
			{
				UnbindService(tripServiceConnection);
			}

			base.OnDestroy();
		}

		#endregion

		private void ViewRoutesButton_Click(object sender, EventArgs e)
		{
			// Clears the drawn routes and the previous trip before building the new one. Only
			// routes the user left selected in the sheet become part of the trip.
			refresher.Refreshing = true;
			BottomSheet.State = BottomSheetBehavior.StateHidden;
			viewRoutesButton.Visibility = ViewStates.Gone;

			RouteController.ClearRoutes();
			ActiveTrip = null;

			if (RouteController.SelectedStopInfo.Routes != null && RouteController.SelectedStopInfo.Routes.Count > 0)
			{
				IEnumerable<RouteMapView> selectedRoutes = RouteController.SelectedStopInfo.Routes.Where(r => r.Selected);
				if (selectedRoutes.Count() > 0)
				{
					ActiveTrip = new Trip();
					ActiveTrip.SetRoutes(selectedRoutes.Select(r => (RouteView) r).ToList());
					foreach (RouteMapView route in selectedRoutes)
					{
						// Each selected route is copied into the controller's route list, so later
						// changes to the drawn copies do not change the entries in the stop's
						// route list.
						RouteController.Routes.Add(new RouteMapView(route));
					}
					InitRouteSelectionPanel();
					// Turning off ZoomToContents keeps the camera where it is when the routes are
					// drawn.
					RouteController.ZoomToContents = false;
					RouteController.DisplayRoutes();
				}
			}
			// The service receives ActiveTrip even when it is null, so showing with nothing
			// selected also clears the service's trip.
			if (tripServiceConnection.IsConnected)
			{
				tripServiceConnection.Binder.Service.Trip = ActiveTrip;
			}
			if (ActiveTrip != null)
			{
				// The vehicles menu item stays hidden from menu creation until a trip exists.
				if (!viewVehiclesItem.IsVisible)
				{
					viewVehiclesItem.SetVisible(true);
				}
				if (App.StopRouteDisplayVehicles)
				{
					SwitchVehicles(on: true);
				}
			}
			// Vehicle markers from before are removed; new ones come from the next service state
			// update.
			RouteController.ClearVehicleLocations();
			refresher.Refreshing = false;
		}

		private void BusLayout_Touch(object sender, View.TouchEventArgs e)
		{
		}

		private void SetupRecyclerView(RecyclerView recyclerView, RouteType type)
		{
			// Route badges are laid out six per row, so eight routes fill one row and two cells of
			// the next.
			recyclerView.SetLayoutManager(new GridLayoutManager(this, 6, GridLayoutManager.Vertical, false));
			switch (type)
			{
				case RouteType.BUS:
					Buses = new List<RouteView>();
					BusesAdapter = new StopRouteRecyclerAdapter(this, Buses);
					recyclerView.SetAdapter(BusesAdapter);
					// A tap flips the route's selection in the shared list, then the view-routes
					// button is shown or hidden to match.
					recyclerView.SetItemClickListener((rv, position, view) =>
					                                  {
					                                  	if (BusesAdapter != null)
					                                  	{
					                                  		BusesAdapter.ToggleSelected(position);
					                                  	}
					                                  	RefreshViewRoutesButton();
					                                  });
					break;
				case RouteType.TROLLEYBUS:
					Trolleys = new List<RouteView>();
					TrolleysAdapter = new StopRouteRecyclerAdapter(this, Trolleys);
					recyclerView.SetAdapter(TrolleysAdapter);
					recyclerView.SetItemClickListener((rv, position, view) =>
					                                  {
					                                  	if (TrolleysAdapter != null)
					                                  	{
					                                  		TrolleysAdapter.ToggleSelected(position);
					                                  	}
					                                  	RefreshViewRoutesButton();
					                                  });
					break;
			}
		}

		private void InitMapOverlay()
		{
			LocationMapOverlayLayout overlayLayout = FindViewById<LocationMapOverlayLayout>(Resource.Id.mapOverlayLayout);
			ShapeRipple shapeRipple = FindViewById<ShapeRipple>(Resource.Id.ripple);
			// LocationObserver moves this overlay's ripple view to the user's screen position. It
			// is created before the map is ready, so later uses check Map or guard with try.
			overlayLayout.InitLocationView(shapeRipple);
			LocationObserver = new LocationObserver(this, this, overlayLayout);
		}

		private void InitMap()
		{
			InitMapOverlay();
			// Skips the async request if the controller already has a map.
			if (RouteController.Map == null)
			{
				var mapFragment = SupportFragmentManager.FindFragmentById(Resource.Id.map) as SupportMapFragment;
				mapFragment?.GetMapAsync(this);
			}
		}

		public void OnMapReady(GoogleMap googleMap)
		{
			// Sets up the map and listeners only once, even if this callback fires again.
			if (RouteController.Map == null)
			{
				RouteController.InitMap(googleMap, this, App.MapType);
				RouteController.Map.SetOnCameraIdleListener(this);
				RouteController.Map.SetOnMarkerClickListener(this);
				RouteController.Map.SetOnMapClickListener(this);
				RouteController.Map.SetOnCameraMoveListener(this);
			}
		}

		private Dictionary<int, string> StopMap
		{
			get
			{
				if (StopNameMap == null)
				{
					// Loaded from the database on first access and reused afterwards; it is not
					// reloaded if App.Language changes later.
					StopNameMap = DatabaseRepository.Instance.GetStopMap(App.Language);
				}
				return StopNameMap;
			}
		}

		public void OnCameraMove()
		{
			if (LocationManager.Instance.LastLocation != null && RouteController.Map != null)
			{
				// The location overlay is drawn in screen pixels, so it is moved on each camera
				// change to stay over the last known location.
				LocationObserver.UpdateLocation(RouteController.Map.Projection.ToScreenLocation(LocationManager.Instance.LastLocation));
			}
		}

		private async void FindNearestStops()
		{
			if (PointPicked != null)
			{
				refresher.Refreshing = true;
				// The dictionary is replaced before the query runs, so a marker tap during the
				// search looks in an empty map rather than in stale results.
				StopsFound = new Dictionary<int, Stop>();
				await Task.Run(() =>
				               {
				               	var stops = DatabaseRepository.Instance.GetStops(PointPicked, StopSearchRangeInMeters);
				               	if (stops != null && stops.Count > 0)
				               	{
				               		// The query result is keyed by stop id; if nothing is within
				               		// range, StopsFound stays empty and no markers are set.
				               		StopsFound = stops.ToDictionary(s => s.Id, s => s);
				               	}
				               });
				if (StopsFound.Count > 0)
				{
					RouteController.SetStops(StopsFound.Values.Select(s => new StopInfoMarkerInfo
					                                                       {
					                                                       	Id = s.Id,
					                                                       	Name = s.GetName(App.Language),
					                                                       	Point = s
					                                                       }).ToList(),
					                         PointPicked, StopSearchRangeInMeters);
				}
				// When the map is zoomed out to mini view or further, the camera zooms to level 14
				// on the picked point so the stop markers can be seen.
				if (RouteController.Map.CameraPosition.Zoom <= RouteMap.MINI_VIEW_ZOOM_LEVEL)
				{
					RouteController.MoveCamera(PointPicked.ToLatLng(), 14);
				}
				refresher.Refreshing = false;
			}
		}

		private async void FindStopRouteInfo()
		{
			// Uses the stop chosen in OnMarkerClick; the lookup reads that stop's route ids from
			// the StopsFound entry.
			if (RouteController.SelectedStopInfo != null && StopsFound != null)
			{
				refresher.Refreshing = true;
				List<RouteMapView> routeMapViews = new List<RouteMapView>();
				await Task.Run(() =>
				               {
				               	StopInfoMarkerInfo markerInfo = RouteController.SelectedStopInfo;
				               	if (markerInfo != null)
				               	{
				               		var stop = StopsFound.GetValueOrDefault(markerInfo.Id);
				               		if (stop != null && stop.Routes != null && stop.Routes.Count > 0)
				               		{
				               			// Loads all routes whose _id is in the stop's route list
				               			// in one query.
				               			var routes = DatabaseRepository.Instance.GetRoutes(Query.In("_id", stop.Routes.ToBsonArray()));
				               			foreach (Route route in routes)
				               			{
				               				int direction = route.GetDirectionByStop(stop.Id);
				               				// A direction of -1 means the route does not pass this
				               				// stop, so that route is dropped. Every route kept
				               				// starts out selected.
				               				if (direction > -1)
				               				{
				               					var rmv = route.ToRouteMapView(StopMap);
				               					rmv.Init(route, StopMap);
				               					rmv.Direction = direction;
				               					rmv.Selected = true;
				               					routeMapViews.Add(rmv);
				               				}
				               			}
				               		}
				               	}
				               });
				if (routeMapViews.Count > 0)
				{
					// The routes are stored on the marker info, so tapping this marker again opens
					// the sheet from memory without querying.
					RouteController.SelectedStopInfo.Routes = new List<RouteMapView>(routeMapViews);
					OpenBottomSheet(RouteController.SelectedStopInfo);
				}
				else
				{
					// If no route serves the stop, the sheet lists are emptied and the sheet is
					// closed.
					Buses.Clear();
					Trolleys.Clear();
					RouteController.SelectedStopInfo.Routes?.Clear();
					CloseBottomSheet();
				}
				refresher.Refreshing = false;
			}
		}

		public void OnCameraIdle()
		{
			try
			{
				float zoomLevel = RouteController.Map.CameraPosition.Zoom;
				float cameraBearing = RouteController.Map.CameraPosition.Bearing;

				// Maps zoom to a display mode: above MINI_VIEW_ZOOM_LEVEL is normal, above
				// LINES_ONLY_ZOOM_LEVEL is mini, and anything else shows lines only.
				// ChangeZoomLevel runs only when the mode actually changes.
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

				// When the map is rotated, vehicle markers are redrawn with the new bearing using
				// the service's current vehicle map.
				if (lastCameraBearing != cameraBearing)
				{
					TripService service = GetTripService();
					if (service != null)
					{
						RouteController.UpdateVehicleBearings(cameraBearing, service.GetVehicleMap());
					}
					lastCameraBearing = cameraBearing;
				}
			}
			catch
			{
			}
		}

		public bool OnMarkerClick(Marker marker)
		{
			// Returning true handles the tap here and skips the map's default of centering on the
			// marker and showing its info window; returning false lets that default run.
			if (marker.Tag != null)
			{
				if (marker.Tag is StopInfoMarkerInfo markerInfo)
				{
					// Tapping the stop that is already selected only reopens a hidden sheet, and
					// only if it has routes to list.
					if (markerInfo != null && markerInfo.Id == RouteController.SelectedStopInfoId)
					{
						if (BottomSheet.State == BottomSheetBehavior.StateHidden && Buses.Count + Trolleys.Count > 0)
						{
							OpenBottomSheet();
						}
						return false;
					}
					RouteController.DeselectStopInfo();
					RouteController.SelectStopInfo(marker);
					// Routes cached from an earlier lookup open the sheet at once; otherwise they
					// are loaded in the background.
					if (markerInfo.Routes != null && markerInfo.Routes.Count > 0)
					{
						OpenBottomSheet(markerInfo);
					}
					else
					{
						FindStopRouteInfo();
					}
					return true;
				}
				
				int stopId = 0;
				// Markers that are not stop markers are turned into the nearest stop of the
				// selected route, using a limit of 100. A result of 0 means no stop, and then
				// nothing is selected.
				if (!(marker.Tag is StopMarkerInfo))
				{
					RouteMapView selectedRoute = RouteController.SelectedRoute;
					if (selectedRoute != null)
					{
						stopId = selectedRoute.GetNearestStopId(marker.Position, 100);
					}
				}
				else
				{
					stopId = ((StopMarkerInfo) marker.Tag).StopId;
				}
				if (stopId > 0)
				{
					if (RouteController.SelectedStopInfoId == stopId)
					{
						if (BottomSheet.State == BottomSheetBehavior.StateHidden && Buses.Count + Trolleys.Count > 0)
						{
							OpenBottomSheet();
						}
					}
					else
					{
						RouteController.DeselectStop();
						// If the tapped stop marker belongs to another drawn route, that route's
						// radio button is checked first, which selects it through OnCheckedChanged
						// before the stop is selected.
						int routeId = marker.Tag is StopMarkerInfo ? ((StopMarkerInfo) marker.Tag).RouteId : 0;
						RouteMapView currentRoute = RouteController.SelectedRoute;
						if (currentRoute != null && routeId > 0 && currentRoute.Id != routeId)
						{
							routesGroup.Check(routeId);
						}
						RouteController.SelectStop(stopId);
					}
				}
			}
			return false;
		}

		public void OnMapClick(LatLng point)
		{
			// Each tap clears one level of selection: the first clears a selected route stop, the
			// next clears the selected stop and its sheet, and only a tap with nothing selected
			// picks a new search point.
			if (RouteController.SelectedStop != null)
			{
				RouteController.DeselectStop();
				return;
			}
			if (RouteController.SelectedStopInfo != null)
			{
				RouteController.DeselectStopInfo();
				CloseBottomSheet();
				return;
			}
			// X holds longitude and Y latitude, the same convention OnLocationUpdated reads back.
			PointPicked = new Point {X = point.Longitude, Y = point.Latitude};
			FindNearestStops();
		}

		#endregion

		#region Options menu

		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			try
			{
				MenuInflater.Inflate(Resource.Menu.stops_toolbar_menu, menu);
				searchMenuItem = menu.FindItem(Resource.Id.search);
				viewVehiclesItem = menu.FindItem(Resource.Id.switch_view_vehicles);
				// Both items start hidden; the vehicles item appears once ViewRoutesButton_Click
				// builds a trip.
				viewVehiclesItem.SetVisible(false);
				editMenuItem = menu.FindItem(Resource.Id.edit);
				editMenuItem.SetVisible(false);

				searchView = searchMenuItem.ActionView.JavaCast<SearchView>();
				searchView.QueryHint = LocalizedContext.GetString(Resource.String.search);
				searchView.QueryTextChange += SearchView_QueryTextChange;
				searchView.SuggestionClick += SearchView_SuggestionClick;

				if (SuggestionsAdapter == null)
				{
					// The suggestions adapter is made once and kept when the menu is recreated.
					SuggestionsAdapter = new SuggestionAdapter(SupportActionBar.ThemedContext, SuggestionAdapter.EmptyCursor);
				}
				searchView.SuggestionsAdapter = SuggestionsAdapter;
				// The icon and title are set to match the saved vehicle display setting.
				ToggleViewVehiclesMenuItem(App.StopRouteDisplayVehicles);

				return true;
			}
			catch
			{
			}
			return true;
		}

		private void SearchView_SuggestionClick(object sender, SearchView.SuggestionClickEventArgs e)
		{
			// Column order matches the rows built in OnPointsRetrieved: 0 is the index, 1 the
			// name, 2 the latitude and 3 the longitude.
			ICursor cursor = (ICursor) SuggestionsAdapter.GetItem(e.Position);
			string text = cursor.GetString(1);
			var latitude = cursor.GetDouble(2);
			var longitude = cursor.GetDouble(3);
			SupportActionBar.CollapseActionView();

			var moveTo = new LatLng(latitude, longitude);
			RouteController.MoveCamera(moveTo);
			// The stop info selection is cleared first, so the OnMapClick call below runs a new
			// nearest-stop search at the suggested place instead of only deselecting.
			RouteController.DeselectStopInfo();

			OnMapClick(moveTo);
		}

		private void SearchView_QueryTextChange(object sender, SearchView.QueryTextChangeEventArgs e)
		{
			string query = e.NewText;
			// An address search starts only from three characters; a query such as "ab", or an
			// empty or null one, clears the suggestions instead.
			if (query != null && query.Length > 2)
			{
				FindWay?.SearchAddressPoints(query, App.Language, skipExisting: true);
			}
			else
			{
				ClearSuggestions();
			}
		}

		private void ClearSuggestions()
		{
			if (SuggestionsAdapter != null && SuggestionsAdapter.Count > 0)
			{
				SuggestionsAdapter.ChangeCursor(SuggestionAdapter.EmptyCursor);
			}
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			switch (item.ItemId)
			{
				case Resource.Id.search:
					CloseBottomSheet();
					return true;

				case Resource.Id.switch_view_vehicles:
					// The new value is saved as 1 or 0, then the menu item and the
					// receiver/vehicle display are updated to match.
					App.StopRouteDisplayVehicles = !App.StopRouteDisplayVehicles;
					App.SaveSetting((int) Setting.KEYS.STOP_ROUTE_DISPLAY_VEHICLES, App.StopRouteDisplayVehicles ? 1 : 0);
					ToggleViewVehiclesMenuItem(App.StopRouteDisplayVehicles);
					SwitchVehicles(on: App.StopRouteDisplayVehicles);
					return true;

				case Resource.Id.edit:
					return true;

				case Resource.Id.location:
					// RequestLocation may return null when no fix is known; then the position is
					// handled later in OnLocationUpdated, through the LocationRequested flag.
					LatLng location = LocationObserver.RequestLocation(LocalizedContext);
					if (location != null)
					{
						RouteController.MoveCamera(location);
						OnMapClick(location);
					}
					
					return true;

				default:
					return base.OnOptionsItemSelected(item);
			}
		}

		#endregion

		#region Route Selection

		public void OnCheckedChanged(RadioGroup group, int checkedId)
		{
			// The radio button ids are route ids, as set in InitRouteSelectionPanel, so the
			// checked id selects the route directly.
			RouteMapView routeMapView = RouteController.SelectRoute(checkedId);
			if (routeMapView != null)
			{
				infoTextView.Text = routeMapView.EndStopName;
			}
		}

		#endregion

		protected override void OnStart()
		{
			base.OnStart();
		}

		protected override void OnStop()
		{
			base.OnStop();
			// Location updates stop while the activity is not visible and start again in OnResume
			// with the pending request flag.
			LocationObserver?.StopLocationUpdates();
		}

		protected override void OnResume()
		{
			base.OnResume();
			LocationObserver?.StartLocationUpdates(LocationObserver.LocationRequested);
		}

		public void OnLocationUpdated(Point location)
		{
			if (location != null && LocationObserver != null)
			{
				// LatLng takes latitude first, so Y comes before X.
				LatLng latLng = new LatLng(location.Y, location.X);
				try
				{
					LocationObserver.UpdateLocation(RouteController.Map.Projection.ToScreenLocation(latLng));
					// A pending location request is served once: the camera moves, the flag is
					// cleared, and a stop search runs at that position.
					if (LocationObserver.LocationRequested)
					{
						RouteController.MoveCamera(latLng);
						LocationObserver.LocationRequested = false;
						OnMapClick(latLng);
					}
				}
				catch
				{
				}
			}
		}

		public void OnProviderDisabled()
		{
			LocationObserver?.OnProviderDisabled();
		}

		public void OnWayPointNameRetrieved(string name, FindWay.STAGE stage)
		{
			
		}

		public void OnWayOptionsSearchComplete(bool optionsFound)
		{
			
		}

		public void OnPointsRetrieved(List<AddressPoint> points)
		{
			// Builds a cursor whose columns are read by SearchView_SuggestionClick; a null list
			// gives an empty cursor, which clears the suggestions.
			MatrixCursor matrixCursor = new MatrixCursor(SuggestionAdapter.Columns);
			if (points != null)
			{
				for (int i = 0; i < points.Count; i++)
				{
					AddressPoint item = points[i];
					matrixCursor.AddRow(new Java.Lang.Object[]
					                    {
					                    	i,
					                    	item.Name,
					                    	item.Latitude,
					                    	item.Longitude
					                    });
				}
			}
			SuggestionsAdapter.ChangeCursor(matrixCursor);
		}
		
		private void OpenBottomSheet(StopInfoMarkerInfo stopInfo)
		{
			// Both lists are cleared first, so a stop with no name or no routes leaves empty
			// grids, and the sheet state is not changed.
			Buses.Clear();
			Trolleys.Clear();
			if (stopInfo != null && !String.IsNullOrEmpty(stopInfo.Name))
			{
				stopNameTextView.Text = stopInfo.Name;
				if (stopInfo.Routes != null && stopInfo.Routes.Count > 0)
				{
					// Routes are split by their numeric Type; a layout with no routes of its type
					// is hidden.
					List<RouteMapView> buses = stopInfo.Routes.Where(r => r.Type == (int)RouteType.BUS).ToList();
					if (buses.Count > 0)
					{
						Buses.Clear();
						Buses.AddRange(buses);
						BusesAdapter.NotifyDataSetChanged();
						busLayout.Visibility = ViewStates.Visible;
					}
					else
					{
						busLayout.Visibility = ViewStates.Gone;
					}

					List<RouteMapView> trolleys = stopInfo.Routes.Where(r => r.Type == (int)RouteType.TROLLEYBUS).ToList();
					if (trolleys.Count > 0)
					{
						Trolleys.Clear();
						Trolleys.AddRange(trolleys);
						TrolleysAdapter.NotifyDataSetChanged();
						trolleyLayout.Visibility = ViewStates.Visible;
					}
					else
					{
						trolleyLayout.Visibility = ViewStates.Gone;
					}

					// The sheet is expanded only when the stop has a name and at least one route.
					BottomSheet.State = BottomSheetBehavior.StateExpanded;
				}
			}
			RefreshViewRoutesButton();
		}

		private void OpenBottomSheet()
		{
			BottomSheet.State = BottomSheetBehavior.StateExpanded;
			RefreshViewRoutesButton();
		}

		private void CloseBottomSheet()
		{
			BottomSheet.State = BottomSheetBehavior.StateHidden;
			viewRoutesButton.Visibility = ViewStates.Gone;
		}

		private void RefreshViewRoutesButton()
		{
			// The button is shown only while a stop info is selected (id above 0) and at least one
			// bus or trolleybus route in the sheet is selected.
			if (RouteController.SelectedStopInfoId > 0)
			{
				if (Buses.Any(b => b.Selected) || Trolleys.Any(t => t.Selected))
				{
					viewRoutesButton.Visibility = ViewStates.Visible;
					return;
				}
			}
			viewRoutesButton.Visibility = ViewStates.Gone;
		}

		#region ITripServiceListener

		public void OnStatesUpdated()
		{
			UpdateVehicleLocations();
		}

		public void OnTripChanged(int tripId)
		{
		}

		public void OnStopVisited(List<StopVisitView> visits)
		{
		}

		#endregion

		private class BottomSheetCallback : BottomSheetBehavior.BottomSheetCallback
		{
			private readonly Android.Support.Design.Widget.FloatingActionButton button;

			public BottomSheetCallback(Android.Support.Design.Widget.FloatingActionButton actionButton)
			{
				button = actionButton;
			}

			public override void OnSlide(View bottomSheet, float slideOffset)
			{
			}

			public override void OnStateChanged(View bottomSheet, int newState)
			{
				// Keeps the view-routes button from staying visible after the user swipes the
				// sheet away.
				if (newState == BottomSheetBehavior.StateHidden && button != null && button.Visibility != ViewStates.Gone)
				{
					button.Visibility = ViewStates.Gone;
				}
			}
		}

		private void InitRouteSelectionPanel()
		{
			try
			{
				// Resets the selection to the first route; its id decides which radio button
				// starts checked.
				RouteController.SelectedRouteIndex = 0;
				RadioButtonParams radioParams = RadioButtonParams.Get(this);
				routesGroup.RemoveAllViews();
				routesGroup.SetOnCheckedChangeListener(this);
				// With more than five routes, right padding of twice the top padding is added to
				// the radio group.
				if (RouteController.Routes.Count > 5)
				{
					routesGroup.SetPadding(0, radioParams.PaddingTop, radioParams.PaddingTop * 2, 0);
				}
				// 0 means no route is selected; then no button starts checked and the info text is
				// left unchanged.
				int initiallySelected = RouteController.SelectedRoute?.Id ?? 0;
				foreach (RouteView route in RouteController.Routes)
				{
					routesGroup.AddView(GraphicsUtils.GetRouteRadioButton(route, radioParams, route.Id == initiallySelected));
				}
				if (routesGroup.Visibility != ViewStates.Visible)
				{
					routesGroup.Visibility = ViewStates.Visible;
				}
				if (initiallySelected > 0)
				{
					if (hintAppearance)
					{
						hintAppearance = false;
						TextViewCompat.SetTextAppearance(infoTextView, Resource.Style.AppTheme_RoutesArrival_Info);
					}
					infoTextView.SetCompoundDrawablesWithIntrinsicBounds(0, 0, Resource.Drawable.expand_arrow_down, 0);
					infoTextView.Text = RouteController.SelectedRoute.EndStopName;
				}
			}
			catch (Exception ex)
			{
				App.Trace(ex.ToString());
			}
		}

		/// <summary>
		/// A routeId above 0 loads only that route's vehicles; the default of 0 loads every vehicle
		/// the service tracks.
		/// </summary>
		public void UpdateVehicleLocations(int routeId = 0)
		{
			if (TripServiceIsBound)
			{
				List<VehicleView> vehicles;
				if (routeId > 0)
				{
					vehicles = tripServiceConnection.Binder.Service.GetRouteVehicles(routeId);
				}
				else
				{
					vehicles = tripServiceConnection.Binder.Service.GetVehicles();
				}
				// Marker updates are posted to the UI thread, so this method can be called from
				// receiver or service callbacks.
				RunOnUiThread(() => { RouteController.UpdateVehicleLocations(vehicles); });
			}
		}
		
		private void ToggleViewVehiclesMenuItem(bool on)
		{
			if (on)
			{
				// The item shows the action it will perform: hide when vehicles are shown, show
				// when they are hidden.
				viewVehiclesItem.SetIcon(Resource.Mipmap.ic_visibility_off_white_24dp);
				viewVehiclesItem.SetTitle(Resource.String.hide_vehicles);
			}
			else
			{
				viewVehiclesItem.SetIcon(Resource.Mipmap.ic_visibility_white_24dp);
				viewVehiclesItem.SetTitle(Resource.String.show_vehicles);
			}
		}

		private void SwitchVehicles(bool on)
		{
			if (on)
			{
				// Turning on registers for state broadcasts and gives the bound service the
				// current trip. Turning off unregisters and passes null to clear the vehicle
				// markers.
				RegisterReceiver();
				if (TripServiceIsBound && ActiveTrip != null)
				{
					tripServiceConnection.Binder.Service.Trip = ActiveTrip;
				}
			}
			else
			{
				UnregisterReceiver();
				RouteController?.UpdateVehicleLocations(null);
			}
		}

		private async void UpdateRouteStopLinks()
		{
			bool linksUpdated = false;
			// The update runs off the UI thread; linksUpdated is read only after the await, once
			// the task has finished.
			await Task.Run(() => { linksUpdated = DataUpdater.UpdateRouteStopLinks(); });

			if (linksUpdated)
			{
				App.StopRouteLinksUpdateRequired = false;
				App.SaveSettingAsync((int) Setting.KEYS.STOP_ROUTE_LINKS_UPDATE_REQUIRED, 0);
			}
		}
	}
}

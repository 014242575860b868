/*
 * Runs an Android foreground service that follows vehicles on the routes of one trip and,
 * separately, on one reference route. A start command loads the trip from the local database,
 * shows a notification and starts a single background thread. About every seven seconds, that
 * thread opens a session if needed, asks for vehicle locations newer than its time cursors and
 * merges them into a map. It then broadcasts an update, plus a visit broadcast when a vehicle is
 * at one of the trip's control stops. Bound clients read copies of both maps under their locks. A
 * static method finds the next scheduled trip start in the week and sets an alarm that broadcasts
 * to TripActivateReceiver.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;

using TalteTor.BroadcastReceivers;
using TalteTor.Client.Models;
using TalteTor.Protocol.Thrift;
using TalteTor.Helpers;

using Java.Lang;
using LiteDB;
using TalteTor.UIHelpers;
using TalteTor.PlatformSpecific;
using Android.Support.V4.App;
using Android.Media;
using Route = TalteTor.Client.Models.Route;
using Vehicle = TalteTor.Client.Models.Vehicle;
using Point = TalteTor.Client.Models.Point;

namespace TalteTor.Services
{
    [Service(Name="taltetor.almaty.ralritec.TripService")]
    public class TripService: Service
    {
        /// <summary>
        /// Keeps the poll loop going; the thread sets it when it starts and OnDestroy clears it, so
        /// the loop ends after its current wait. It is static, so it is shared by every instance.
        /// </summary>
        private static bool running = true;
        /// <summary>
        /// stateLock guards Vehicles and the Trip swap in SetTrip, while stateRefLock guards
        /// RefVehicles and RefRoute, so reading one map never waits on updates to the other.
        /// </summary>
        private static readonly object stateLock = new object();
        private static readonly object stateRefLock = new object();

        /// <summary>
        /// Serves as the single foreground notification id and as the request code of the trip
        /// alarm's pending intent.
        /// </summary>
        public static int SERVICE_ID = 10001;
        public static int STOP_VISITED_ID = 10002;
        public static int ROUTE_SCHEME_CHANGED_ID = 10003;

        /// <summary>
        /// Sent with a "TripId" extra when the trip changes (0 when it ends) and with no extra
        /// after each batch of vehicle updates.
        /// </summary>
        public static string TripStateUpdatedAction = "TripStateUpdatedAction";
        /// <summary>
        /// Carries the "Visits" array and "TripId"; the service registers its own
        /// TripVisitedReceiver for this action.
        /// </summary>
        public static string TripStateVisitedAction = "TripStateVisitedAction";

        /// <summary>
        /// Highest Since value already returned by GetVehicles, so the next call returns only newer
        /// states; it is one cursor for the whole service, not one per caller.
        /// </summary>
        private long statesRequestedSince = 0;
        private TripVisitedReceiver tripStateVisitedReceiver;

        /// <summary>
        /// Lets clients in the same process reach the service instance; TripServiceConnection casts
        /// the bound IBinder to this type.
        /// </summary>
        public class TripServiceBinder: Binder
        {
            public TripService Service { get; private set; }

            public TripServiceBinder(TripService service)
            {
                this.Service = service;
            }
        }

        /// <summary>
        /// Set on each bind and cleared on unbind.
        /// </summary>
        public IBinder Binder { get; private set; }

        /// <summary>
        /// Trip being polled; it is replaced by SetTrip, can be picked by LoadActiveTrip, and is
        /// cleared by the poll thread when IsOver reports true.
        /// </summary>
        public Trip Trip { get; set; }

        private RouteView RefRoute { get; set; }
        /// <summary>
        /// Vehicles on the reference route, keyed by vehicle id.
        /// </summary>
        private Dictionary<int, VehicleView> RefVehicles { get; set; }
        /// <summary>
        /// Vehicles on the trip's routes, keyed by vehicle id.
        /// </summary>
        private Dictionary<int, VehicleView> Vehicles { get; set; }

        /// <summary>
        /// The one poll thread; start commands and binds create a new one only when this is null or
        /// no longer alive.
        /// </summary>
        private System.Threading.Thread TripThread { get; set; }
        private NotificationCompat.Builder NotificationBuilder { get; set; }

        public TripService()
        {
            // Both maps exist from construction, so the getters work before the first poll.
            this.Vehicles = new Dictionary<int, VehicleView>();
            this.RefVehicles = new Dictionary<int, VehicleView>();
        }

        public override void OnCreate()
        {
            base.OnCreate();
        }

        void RegisterReceiver()
        {
            // A later start command replaces the receiver an earlier one registered.
            this.UnregisterReceiver();
            // Ordered visit broadcasts sent by the poll thread reach this receiver through the
            // service's own context.
            this.tripStateVisitedReceiver = new TripVisitedReceiver();
            IntentFilter filter = new IntentFilter(TripStateVisitedAction);
            this.RegisterReceiver(tripStateVisitedReceiver, filter);
        }

        void UnregisterReceiver()
        {
            // With nothing registered this does nothing, and clearing the field makes a second
            // call do nothing too.
            if (this.tripStateVisitedReceiver != null)
            {
                this.UnregisterReceiver(this.tripStateVisitedReceiver);
                this.tripStateVisitedReceiver = null;
            }
        }

        /// <summary>
        /// Takes one of three paths. A positive TripId that is found in the database shows that
        /// trip, resets the vehicle map, ensures the thread runs and broadcasts the id. A positive
        /// TripId that is not found shows the generic notification. In both of those cases the
        /// receiver is registered and the alarm rescheduled. A missing or zero TripId shows the
        /// notification and stops at once. Any exception is swallowed, and the fallback below still
        /// shows a notification if the exception came before a StartForeground call.
        /// </summary>
        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            bool foregroundStarted = false;

            try
            {
                // A null intent is treated the same as TripId 0.
                int tripId = (intent != null) ? intent.GetIntExtra("TripId", 0) : 0;
                if (tripId > 0)
                {
                    Trip trip = DatabaseRepository.Instance.GetTrip(tripId);
                    if (trip != null)
                    {
                        // The flag is set before the call, so the fallback covers only exceptions
                        // raised earlier, such as from the database lookup.
                        foregroundStarted = true;

                        StartForeground(trip.Id, trip.Name);

                        // SetTrip clears the old trip's vehicles; the thread's wait loop sees the
                        // new id and polls within about 100 ms.
                        this.SetTrip(trip);

                        if (this.TripThread == null || !this.TripThread.IsAlive)
                        {
                            this.TripThread = new System.Threading.Thread(TripServiceThread);
                            this.TripThread.Start();
                        }

                        this.SendTripChangedBroadcast(trip.Id);
                    }
                    else
                    {
                        foregroundStarted = true;
                        this.StartForeground(SERVICE_ID, NotificationHelper.GetTripServiceNotification(this));
                    }
                    RegisterReceiver();
                    // The alarm is recomputed on every start with a positive TripId, so it always
                    // points at the next scheduled trip.
                    this.RescheduleTrip();
                }
                else
                {
                    foregroundStarted = true;

                    // With no trip id the notification is posted and then removed at once by Stop.
                    this.StartForeground(SERVICE_ID, NotificationHelper.GetTripServiceNotification(this));
                    this.Stop();
                }
            }
            catch
            {
            }
            if (!foregroundStarted)
            {
                try
                {
                    this.StartForeground(SERVICE_ID, NotificationHelper.GetTripServiceNotification(this));
                }
                catch
                {
                }
            }
            return base.OnStartCommand(intent, flags, startId);
        }

        private async void RescheduleTrip()
        {
            // Runs the static overload on the thread pool with this service as context; the caller
            // does not wait for it.
            await Task.Run(() => TripService.RescheduleTrip(this));
        }

        private void Stop()
        {
            // Removes the notification and asks the system to stop; OnDestroy then clears the
            // running flag.
            this.StopForeground(true);
            this.StopSelf();
        }

        /// <summary>
        /// Rebuilds Trip.Routes and Trip.ControlStops from the database. It loads every route in
        /// RouteIds and gives a colour to any whose Color is 0. For routes with directions it fills
        /// the end stops and calls Init, then applies the stored direction. Control stops are named
        /// from the stop map in App.Language. If no route is found, both lists stay empty, and
        /// exceptions are swallowed, leaving them partly filled.
        /// </summary>
        private void LoadTrip()
        {
            try
            {
                if (this.Trip != null)
                {
                    this.Trip.Routes.Clear();
                    this.Trip.ControlStops.Clear();

                    // Only the first direction per route id is kept; e.g. RouteIds (5,1),(5,0)
                    // queries id 5 twice but gives direction 1.
                    Dictionary<int, int> routeDirection = new Dictionary<int, int>();
                    BsonArray routeIds = new BsonArray();
                    foreach (TripRoute tripRoute in this.Trip.RouteIds)
                    {
                        routeIds.Add(tripRoute.Id);
                        if (!routeDirection.ContainsKey(tripRoute.Id))
                        {
                            routeDirection.Add(tripRoute.Id, tripRoute.Dr);
                        }
                    }

                    List<Route> routes = DatabaseRepository.Instance.GetRoutes(Query.In("_id", routeIds));
                    if (routes.Count > 0)
                    {
                        Dictionary<int, string> stops = DatabaseRepository.Instance.GetStopMap(App.Language);
                        foreach (Route route in routes)
                        {
                            // Color 0 counts as unset, and the next colour from ColorSwatch is
                            // written onto the loaded route object.
                            if (route.Color == 0)
                            {
                                route.Color = ColorSwatch.Instance.Next();
                            }

                            RouteMapView rv = new RouteMapView
                            {
                                Id = route.Id,
                                Name = route.Name,
                                Type = route.Type,
                                Color = route.Color,
                                Selected = false,
                            };
                            if (route.Directions.Count > 0)
                            {
                                // Stop names are resolved first, so StartStopName and EndStopName
                                // are filled for the end stop views.
                                route.InitStopNames(stops);

                                rv.EndStops[0] = new StopView
                                {
                                    Id = route.StartStopId,
                                    Name = route.StartStopName
                                };
                                rv.EndStops[1] = new StopView
                                {
                                    Id = route.EndStopId,
                                    Name = route.EndStopName
                                };
                                rv.Init(route);
                            }

                            if (routeDirection.ContainsKey(route.Id))
                                rv.Direction = routeDirection[route.Id];

                            this.Trip.Routes.Add(rv);
                        }

                        // Control stops are built only when at least one route loaded; a stop id
                        // missing from the map gets an empty name.
                        foreach (int stopId in this.Trip.StopIds)
                        {
                            this.Trip.ControlStops.Add(new StopView
                            {
                                Id = stopId,
                                Name = stops.GetValueOrDefault(stopId) ?? string.Empty
                            });
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void StartForeground(int id, string name)
        {
            // The notification id is always SERVICE_ID, so a new trip replaces the one
            // notification; the id and name only shape its content.
            this.StartForeground(SERVICE_ID, NotificationHelper.GetTripServiceNotification(this, id, name));
        }

        public override IBinder OnBind(Intent intent)
        {
            // A bind starts a poll thread only if none is alive, as a start command does.
            if (this.TripThread == null || !this.TripThread.IsAlive)
            {
                this.TripThread = new System.Threading.Thread(TripServiceThread);
                this.TripThread.Start();
            }

            // Each bind hands out a new binder wrapping the same service.
            this.Binder = new TripServiceBinder(this);
            return this.Binder;
        }

        public override bool OnUnbind(Intent intent)
        {
            this.Binder = null;

            // A running trip is tracked on after its map is gone, until it is over or the user ends
            // it; with no trip the service stops.
            if (this.Trip == null)
                this.Stop();

            // Returning false means Android will not call OnRebind for later binds.
            return false;
        }

        public override void OnTaskRemoved(Intent rootIntent)
        {
            // Swiping the app's task away stops the service even while a trip is running.
            this.Stop();

            base.OnTaskRemoved(rootIntent);
        }

        public override void OnDestroy()
        {
            // Signals the poll loop to end; the thread itself closes the session once it leaves
            // the loop.
            running = false;

            base.OnDestroy();

            this.UnregisterReceiver();
        }

        #region EXPOSED

        /// <summary>
        /// Returns a new list filled under the lock, so callers can enumerate it while the thread
        /// keeps merging.
        /// </summary>
        public List<VehicleView> GetAllVehicles()
        {
            List<VehicleView> states = new List<VehicleView>();
            lock (TripService.stateLock)
            {
                states.AddRange(this.Vehicles.Values);
            }
            return states;
        }

        /// <summary>
        /// Returns only states newer than the cursor and moves the cursor to the newest one
        /// returned; e.g. after a call whose newest Since was 1000, the next call returns only
        /// entries with Since above 1000.
        /// </summary>
        public List<VehicleView> GetVehicles()
        {
            List<VehicleView> states = new List<VehicleView>();
            lock (TripService.stateLock)
            {
                states.AddRange(this.Vehicles.Values.Where(v => v.Since > this.statesRequestedSince));
            }
            if (states.Count > 0)
            {
                this.statesRequestedSince = states.Max(v => v.Since);
            }

            return states;
        }

        /// <summary>
        /// Filters the copy to vehicles whose current RouteId matches.
        /// </summary>
        public List<VehicleView> GetRouteVehicles(int routeId)
        {
            List<VehicleView> states = new List<VehicleView>();
            lock (TripService.stateLock)
            {
                states.AddRange(this.Vehicles.Values.Where(v => v.RouteId == routeId));
            }
            return states;
        }

        /// <summary>
        /// Copies either map into a new dictionary, taking the lock that guards it; refVehicles
        /// chooses the reference map.
        /// </summary>
        public Dictionary<int, VehicleView> GetVehicleMap(bool refVehicles = false)
        {
            Dictionary<int, VehicleView> states = new Dictionary<int, VehicleView>();
            if (refVehicles)
            {
                lock (TripService.stateRefLock)
                {
                    foreach (int vehicleId in this.RefVehicles.Keys)
                    {
                        states.Add(vehicleId, this.RefVehicles[vehicleId]);
                    }
                }
            }
            else
            {
                lock (TripService.stateLock)
                {
                    foreach (int vehicleId in this.Vehicles.Keys)
                    {
                        states.Add(vehicleId, this.Vehicles[vehicleId]);
                    }
                }
            }

            return states;
        }

        public List<VehicleView> GetReferenceVehicles()
        {
            List<VehicleView> states = new List<VehicleView>();
            lock (TripService.stateRefLock)
            {
                states.AddRange(this.RefVehicles.Values);
            }
            return states;
        }

        /// <summary>
        /// Clears the vehicles and swaps the trip under one lock, so a reader never sees the old
        /// trip's vehicles with the new trip. Exceptions are swallowed.
        /// </summary>
        public void SetTrip(Trip trip)
        {
            try
            {
                lock (TripService.stateLock)
                {
                    this.Vehicles.Clear();

                    this.Trip = trip;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clears reference vehicles together with the swap; passing null stops reference polling
        /// on the next loop.
        /// </summary>
        public void SetReferenceRoute(RouteView route)
        {
            try
            {
                lock (TripService.stateRefLock)
                {
                    this.RefVehicles.Clear();

                    this.RefRoute = route;
                }
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// Fetches states for the given routes since the two cursors. It moves locationSince
        /// forward to the largest server time that is not later than the current UTC ticks, so
        /// future-stamped entries cannot push it ahead. Only states with a location and an OnRoute
        /// status become VehicleViews. routeStatusSince is passed on but not changed here. Errors
        /// are traced, and whatever was built before the error is returned.
        /// </summary>
        private List<VehicleView> GetLocationsSince(CommunicationManager commManager, List<int> routeIds, ref long locationSince, ref long routeStatusSince)
        {
            List<VehicleView> vehicles = new List<VehicleView>();
            if (commManager != null)
            {
                try
                {
                    string error;
                    List<State> states = commManager.GetLocations(routeIds, locationSince, routeStatusSince, out error);
                    if (states != null)
                    {
                        // Example: cursor 100, with states at 150, 120 and one after now, ends at
                        // 150; the future one is still turned into a vehicle.
                        long maxTime = DateTime.UtcNow.Ticks;
                        foreach (State state in states.Where(x => x.Location != null))
                        {
                            if (state.Location.ServerTime > locationSince && state.Location.ServerTime <= maxTime)
                            {
                                locationSince = state.Location.ServerTime;
                            }

                            if (state.RouteStatus != null && state.RouteStatus.OnRoute != null)
                            {
                                VehicleView vehicle = new VehicleView
                                {
                                    Id = state.VehicleId,
                                    Azimuth = state.Location.Azimuth,
                                    Speed = state.Location.Speed,
                                    Location = new Point(state.Location.Longitude, state.Location.Latitude),
                                    Since = state.Location.ServerTime,
                                };

                                vehicle.RouteId = state.RouteStatus.OnRoute.RouteId;
                                // Each stop field falls back to 0 when the matching radius is
                                // absent, e.g. a vehicle between stops has StopId 0.
                                vehicle.StopId = state.RouteStatus.OnStopRadius?.StopId ?? 0;
                                vehicle.LastStopId = state.RouteStatus.LastStopRadius?.StopId ?? 0;
                                vehicle.LastEndStopId = state.RouteStatus.LastEndStopRadius?.StopId ?? 0;
                                vehicle.LastEndStopTime = state.RouteStatus.LastEndStopRadius?.EndTime ?? 0;

                                vehicles.Add(vehicle);
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    this.Trace(ex.ToString());
                }
            }

            return vehicles;
        }

        /// <summary>
        /// Poll loop. Each pass first handles the trip (loading its routes, polling and
        /// broadcasting, or ending it when over), then handles the reference route, and then waits
        /// out the rest of a seven second period.
        /// </summary>
        private void TripServiceThread()
        {
            // Set again here so a thread started after an earlier OnDestroy still runs.
            running = true;
            App.LoadSettings();

            CommunicationManager commManager = new CommunicationManager();
            // When the thread starts without a trip, such as after a bind, it tries to pick one
            // from the schedule.
            if (this.Trip == null)
            {
                this.LoadActiveTrip();
            }

            // Cursors are local to the thread and reset whenever a session has to be opened, so
            // the first poll after reconnecting asks from time 0.
            long locationSince = 0;
            long routeStatusSince = 0;
            long refLocationSince = 0;
            long refRouteStatusSince = 0;

            while (running)
            {
                int tick = System.Environment.TickCount;

                int tripId = 0;
                int refRouteId = 0;

                try
                {
                    if (this.Trip != null)
                    {
                        tripId = this.Trip.Id;

                        // Routes are polled only once they are loaded; otherwise the else branch
                        // loads them and the next pass polls.
                        if (this.Trip.Routes.Count > 0)
                        {
                            if (!commManager.SessionIsOpen)
                            {
                                DateTime dt = DateTime.Now;
                                locationSince = 0;
                                routeStatusSince = 0;

                                commManager.OpenSession(CertificateManager.Instance(this));
                                if (commManager.SessionIsOpen)
                                {
                                    this.Trace($"Session open: {(DateTime.Now - dt).TotalSeconds}");
                                }
                                else
                                {
                                    this.Trace($"Session failed to open: {(DateTime.Now - dt).TotalSeconds}");
                                }
                            }

                            if (commManager.SessionIsOpen)
                            {
                                // The route ids come from Trip.RouteIds, not from the loaded
                                // Routes.
                                List<VehicleView> vehicles = this.GetLocationsSince(commManager, this.Trip.RouteIds.Select(x => x.Id).ToList(), ref locationSince, ref routeStatusSince);
                                if (vehicles.Count > 0)
                                {
                                    foreach (VehicleView vehicle in vehicles)
                                    {
                                        // Only vehicles not yet in the map get their plate from
                                        // the database.
                                        if (!this.Vehicles.ContainsKey(vehicle.Id))
                                        {
                                            Vehicle v = DatabaseRepository.Instance.GetVehicle(vehicle.Id);
                                            if (v != null)
                                            {
                                                vehicle.Name = v.LicencePlate;
                                            }
                                        }
                                    }

                                    Dictionary<int, StopVisitView> visits = new Dictionary<int, StopVisitView>();
                                    lock (TripService.stateLock)
                                    {
                                        foreach (VehicleView vehicle in vehicles)
                                        {
                                            int stopId = 0;
                                            // Update's return value is the stop id used for visit
                                            // checks, while a new vehicle uses its own StopId.
                                            if (this.Vehicles.ContainsKey(vehicle.Id))
                                            {
                                                stopId = this.Vehicles[vehicle.Id].Update(vehicle);
                                            }
                                            else
                                            {
                                                this.Vehicles.Add(vehicle.Id, vehicle);
                                                stopId = vehicle.StopId;
                                            }

                                            // Vehicles at the same control stop share one visit,
                                            // e.g. two vehicles on routes 12 and 34 at stop 7 give
                                            // one visit for 7 with both routes.
                                            if (stopId > 0 && vehicle.RouteId > 0 && Trip.StopIds.Contains(stopId))
                                            {
                                                if (!visits.ContainsKey(stopId))
                                                {
                                                    visits.Add(stopId, new StopVisitView
                                                    {
                                                        Id = stopId
                                                    });
                                                }
                                                visits[stopId].AddRoute(vehicle.RouteId);
                                            }
                                        }
                                    }

                                    // Sent whenever any vehicle came back, with no TripId extra.
                                    Intent stateIntent = new Intent(TripStateUpdatedAction);
                                    this.SendOrderedBroadcast(stateIntent, null);

                                    if (visits.Count > 0 && this.Trip != null)
                                    {
                                        foreach (int stopId in visits.Keys)
                                        {
                                            // Names are filled outside the lock from the trip's
                                            // control stops and loaded routes.
                                            StopView stop = this.Trip.ControlStops.FirstOrDefault(s => s.Id == stopId);
                                            if (stop != null)
                                            {
                                                visits[stopId].Name = stop.Name;
                                            }

                                            foreach (int routeId in visits[stopId].RouteIds)
                                            {
                                                RouteView route = this.Trip.Routes.FirstOrDefault(r => r.Id == routeId);
                                                if (route != null && !string.IsNullOrEmpty(route.Name))
                                                {
                                                    // The first name goes in bare and later ones after a
                                                    // comma, e.g. "12, 34".
                                                    if (string.IsNullOrEmpty(visits[stopId].RouteNames))
                                                    {
                                                        visits[stopId].RouteNames += route.Name;
                                                    }
                                                    else
                                                    {
                                                        visits[stopId].RouteNames += ", " + route.Name;
                                                    }
                                                }
                                            }
                                        }

                                        Intent visitIntent = new Intent(TripStateVisitedAction);
                                        visitIntent.PutParcelableArrayListExtra("Visits", visits.Values.ToArray());
                                        visitIntent.PutExtra("TripId", this.Trip.Id);

                                        this.SendOrderedBroadcast(visitIntent, null);
                                    }
                                }
                            }
                        }
                        else if (!this.Trip.IsInitialized())
                        {
                            this.LoadTrip();
                        }

                        // Checked on every pass, even while routes are still loading; an ended
                        // trip broadcasts id 0, stops the service and clears Trip, so trip polling
                        // stops.
                        if (this.Trip.IsOver())
                        {
                            this.SendTripChangedBroadcast(0);
                            this.Stop();

                            this.Trip = null;
                        }
                    }
                    else
                    {
                        tripId = 0;
                    }

                    // The reference route is polled independently of the trip. It shares the
                    // session with the trip poll, but keeps time cursors of its own.
                    if (this.RefRoute != null)
                    {
                        refRouteId = this.RefRoute.Id;

                        // These cursors reset only when this branch finds the session closed; if
                        // the trip branch just opened it, they keep their values.
                        if (!commManager.SessionIsOpen)
                        {
                            refLocationSince = 0;
                            refRouteStatusSince = 0;

                            commManager.OpenSession(CertificateManager.Instance(this));
                        }

                        if (commManager.SessionIsOpen)
                        {
                            List<VehicleView> vehicles = this.GetLocationsSince(commManager, new List<int> { this.RefRoute.Id }, ref refLocationSince, ref refRouteStatusSince);
                            if (vehicles.Count > 0)
                            {
                                foreach (VehicleView vehicle in vehicles)
                                {
                                    if (!this.RefVehicles.ContainsKey(vehicle.Id))
                                    {
                                        Vehicle v = DatabaseRepository.Instance.GetVehicle(vehicle.Id);
                                        if (v != null)
                                        {
                                            vehicle.Name = v.LicencePlate;
                                        }
                                    }
                                }

                                lock (TripService.stateRefLock)
                                {
                                    foreach (VehicleView vehicle in vehicles)
                                    {
                                        if (this.RefVehicles.ContainsKey(vehicle.Id))
                                        {
                                            // Update's return value is not used here, so the
                                            // reference route produces no visits.
                                            this.RefVehicles[vehicle.Id].Update(vehicle);
                                        }
                                        else
                                        {
                                            this.RefVehicles.Add(vehicle.Id, vehicle);
                                        }
                                    }
                                }

                                Intent stateIntent = new Intent(TripStateUpdatedAction);
                                this.SendOrderedBroadcast(stateIntent, null);
                            }
                        }
                    }
                    else
                    {
                        refRouteId = 0;
                    }
                }
                catch (System.Exception ex)
                {
                    App.Trace(ex.ToString());
                }

                // Waits out the rest of seven seconds, e.g. a 2500 ms pass waits 4500 ms in 100 ms
                // steps. The wait ends early if the trip or reference route id changes, so a new
                // selection is polled almost at once. A pass longer than seven seconds sleeps only
                // 100 ms.
                int delay = 1000 * 7 - (System.Environment.TickCount - tick);
                if (delay > 0)
                {
                    int waiting = 0;
                    while (waiting < delay)
                    {
                        int curTripId = this.Trip?.Id ?? 0;
                        int curRefRouteId = this.RefRoute?.Id ?? 0;

                        if (tripId != curTripId || refRouteId != curRefRouteId)
                            break;

                        waiting += 100;
                        System.Threading.Thread.Sleep(100);
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(100);
                }
            }

            // The session is closed only after the loop ends.
            commManager.CloseSession();
        }

        /// <summary>
        /// Picks the earliest trip (by start minute) set for today whose start is in the current
        /// hour and 1 to 5 minutes ago. Example: at 08:03 a trip starting 08:00 has diff 3 and is
        /// taken, while one starting 08:03 has diff 0 and is not. A trip from 07:58 is not
        /// considered at 08:02, because the hours differ.
        /// </summary>
        private bool LoadActiveTrip()
        {
            DateTime now = DateTime.Now;
            foreach (Trip trip in DatabaseRepository.Instance.GetTrips(null)
                .Where(t => t.DayIsSet(now.DayOfWeek) && t.HourStart == now.Hour)
                .OrderBy(t => t.MinuteStart))
            {
                int diff = now.Minute - trip.MinuteStart;
                if (diff > 0 && diff <= 5)
                {
                    // True when no end is set, or when the current hour is before HourEnd, or when
                    // the current minute is before MinuteEnd.
                    if (!trip.EndTimeIsSet() || now.Hour < trip.HourEnd || now.Minute < trip.MinuteEnd)
                    {
                        this.Trip = trip;
                        this.SendTripChangedBroadcast(trip.Id);

                        break;
                    }
                }
            }

            return this.Trip != null;
        }

        private void SendTripChangedBroadcast(int tripId)
        {
            Intent tripIntent = new Intent(TripStateUpdatedAction);
            // TripId 0 tells receivers there is no active trip.
            tripIntent.PutExtra("TripId", tripId);

            this.SendOrderedBroadcast(tripIntent, null);
        }

        public void ChangeDirection(int routeId = 0)
        {
            // Does nothing when no trip is set; routeId defaults to 0.
            this.Trip?.ChangeDirection(routeId);
        }

        #region STATIC METHODS

        /// <summary>
        /// Finds the next scheduled start and sets the alarm for it. The first pass walks from
        /// today through Saturday over trips sorted by start time; today only counts starts later
        /// than now, and the first match on a day wins. If none is found, a second pass wraps into
        /// next week from Sunday through today. The old alarm is always cancelled, and with no trip
        /// found no new one is set.
        /// </summary>
        public static void RescheduleTrip(Context context)
        {
            if (context == null)
                return;
            DateTime now = DateTime.Now;
            DateTime alarmDate = DateTime.MinValue;
            int tripId = 0;

            var trips = DatabaseRepository.Instance.GetTrips(null)
                .Where(t => t.ScheduleIsSet())
                .OrderBy(t => t.HourStart)
                .ThenBy(t => t.MinuteStart);
            if (trips != null && trips.Count() > 0)
            {
                for(DayOfWeek dayOfWeek = now.DayOfWeek; dayOfWeek <= DayOfWeek.Saturday; dayOfWeek++)
                {
                    foreach (Trip trip in trips)
                    {
                        if (trip.DayIsSet(dayOfWeek))
                        {
                            if (dayOfWeek == now.DayOfWeek)
                            {
                                if (trip.HourStart > now.Hour || (trip.HourStart == now.Hour && trip.MinuteStart > now.Minute))
                                {
                                    tripId = trip.Id;
                                    alarmDate = new DateTime(now.Year, now.Month, now.Day, trip.HourStart, trip.MinuteStart, 0, DateTimeKind.Local);
                                    break;
                                }
                            }
                            else
                            {
                                tripId = trip.Id;
                                alarmDate = new DateTime(now.Year, now.Month, now.Day, trip.HourStart, trip.MinuteStart, 0, DateTimeKind.Local);
                                // Same-week offset, e.g. today Tuesday (2) and trip Thursday (4)
                                // adds 2 days.
                                alarmDate = alarmDate.AddDays((int)dayOfWeek - (int)now.DayOfWeek);
                                break;
                            }
                        }
                    }
                    if (tripId > 0)
                    {
                        break;
                    }
                }

                if (tripId == 0)
                {
                    for(DayOfWeek dayOfWeek = DayOfWeek.Sunday; dayOfWeek <= now.DayOfWeek; dayOfWeek++)
                    {
                        foreach (Trip trip in trips)
                        {
                            if (trip.DayIsSet(dayOfWeek))
                            {
                                tripId = trip.Id;
                                alarmDate = new DateTime(now.Year, now.Month, now.Day, trip.HourStart, trip.MinuteStart, 0, DateTimeKind.Local);
                                // Adds the days to reach the same weekday next week, e.g. today
                                // Friday (5) and trip Monday (1) gives 6-5+1+1 = 3 days, while a
                                // Friday trip already past today gives 7.
                                int delta = 6 - (int)now.DayOfWeek + (int)dayOfWeek + 1;
                                alarmDate = alarmDate.AddDays(delta);
                                break;
                            }
                        }
                        if (tripId > 0)
                        {
                            break;
                        }
                    }
                }
            }

            // The intent is built even without a trip, so Cancel can match the earlier pending
            // intent; Android ignores extras when matching intents.
            Intent tripIntent = new Intent(context, typeof(TripActivateReceiver));
            if (tripId > 0)
                tripIntent.PutExtra("TripId", tripId);

            PendingIntent tripPendingIntent = PendingIntent.GetBroadcast(context, TripService.SERVICE_ID, tripIntent, PendingIntentFlags.UpdateCurrent);

            AlarmManager alarmManager = (AlarmManager)context.GetSystemService(Context.AlarmService);
            alarmManager.Cancel(tripPendingIntent);

            if (tripId > 0)
            {
                // Converts the local-time gap into an absolute epoch time in milliseconds for
                // AlarmManager.
                long milliseconds = (long)(alarmDate - now).TotalMilliseconds;
                long time = JavaSystem.CurrentTimeMillis() + milliseconds;

                if (time > 0)
                {
                    // On Marshmallow and later, SetAndAllowWhileIdle lets the alarm fire in Doze;
                    // older releases use SetExact or Set.
                    if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
                    {
                        alarmManager.SetAndAllowWhileIdle(AlarmType.RtcWakeup, time, tripPendingIntent);
                    }
                    else if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                    {
                        alarmManager.SetExact(AlarmType.RtcWakeup, time, tripPendingIntent);
                    }
                    else
                    {
                        alarmManager.Set(AlarmType.RtcWakeup, time, tripPendingIntent);
                    }
                }
            }
        }

        #endregion

        private void Trace(string message)
        {
            // Traces through ActivityHelper with this service as context.
            ActivityHelper.Trace(this, message);
        }
    }

    /// <summary>
    /// Holds the binder from a bind and passes connect and disconnect events to an optional
    /// listener; IsConnected is true between the two events.
    /// </summary>
    public class TripServiceConnection: Java.Lang.Object, IServiceConnection
    {
        public TripService.TripServiceBinder Binder { get; private set; }

        public bool IsConnected
        {
            get
            {
                return this.Binder != null;
            }
        }
        IServiceConnection Listener { get; set; }

        public TripServiceConnection(IServiceConnection listener = null)
        {
            this.Listener = listener;
        }

        public void OnServiceConnected(ComponentName name, IBinder service)
        {
            // The "as" cast gives null if the binder is not a TripServiceBinder, and IsConnected
            // then stays false.
            this.Binder = service as TripService.TripServiceBinder;

            if (this.Listener != null)
                this.Listener.OnServiceConnected(name, this.Binder);
        }

        public void OnServiceDisconnected(ComponentName name)
        {
            // Cleared on disconnect so IsConnected turns false before the listener is told.
            this.Binder = null;

            if (this.Listener != null)
                this.Listener.OnServiceDisconnected(name);
        }
    }
}

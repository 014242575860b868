/*
 * Brings a local LiteDB store up to date with a server over one CommunicationManager session. It
 * pulls routes, stops, providers, vehicles and route plans in that order, each as changes since
 * its own stored timestamp, or with timestamp 0 when reload is set. Deleted records are removed by
 * id and the rest are converted to models and upserted, keeping stored route colours and
 * user-renamed stop names. The static Updating and RoutesChanged properties expose progress and
 * the names of trip routes whose scheme changed. UpdateDataAsync runs Update off the calling
 * thread and reports to a listener, while UpdateRouteStopLinks rebuilds each stop's route list
 * from stored routes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TalteTor.Client.Models;
using TalteTor.Interfaces;
using LiteDB;

namespace TalteTor.Helpers
{
    public static class DataUpdater
    {
        /// <summary>
        /// Set true on entry to Update and back to false in its finally block, so it reads false
        /// again after success, failure or an exception.
        /// </summary>
        public static bool Updating { get; private set; }
        /// <summary>
        /// Reset to an empty list at the start of every Update, so a listener never gets null after
        /// a run; it is filled only when trip routes come back with a different scheme.
        /// </summary>
        public static List<string> RoutesChanged { get; private set; }

        /// <summary>
        /// Returns true only when the session opens and all five steps finish without throwing. A
        /// failed OpenSession or any exception gives false, and CloseSession runs in both cases.
        /// </summary>
        public static bool Update(ICertificateManager certManager, bool reload = false)
        {
            Updating = true;
            RoutesChanged = new List<string>();

            var manager = new CommunicationManager();

            try
            {
                if (manager.OpenSession(certManager))
                {
                    // With reload, 0 is passed; a timestamp of 0 also skips the snapshot of trip
                    // routes, so the final comparison does not run.
                    var timestamp = reload ? 0 : DatabaseRepository.Instance.GetLastUpdateTime(Setting.KEYS.ROUTES_UPDATE_TIME);
                    // Captured before GetRoutes is called, so the saved time is no later than the
                    // start of the request.
                    var updateTime = DateTime.UtcNow.Ticks;

                    // get routes
                    var routes = new List<Route>();
                    // Stays empty unless an incremental update brings changed routes that trips
                    // use; an empty list skips the comparison at the end.
                    var oldRoutes = new List<Route>();
                    // Shared by all five kinds; each block clears it after deleting, so ids of one
                    // kind never reach the next kind's delete call.
                    var deletedIds = new List<int>();

                    var tRoutes = manager.GetRoutes(timestamp);
                    if (tRoutes != null)
                    {
                        foreach (var route in tRoutes)
                        {
                            if (route.Deleted)
                            {
                                deletedIds.Add(route.Id);
                            }
                            else
                            {
                                routes.Add(route.ToModel());
                            }
                        }
                    }

                    if (deletedIds.Count > 0)
                    {
                        // remove deleted routes
                        DatabaseRepository.Instance.DeleteRoutes(deletedIds);
                        // Route stubs share the route ids, so the same id list removes both
                        // records.
                        DatabaseRepository.Instance.DeleteRouteStubs(deletedIds);

                        // reset list
                        deletedIds.Clear();
                    }


                    // Read before the upsert, so a route that already has a colour keeps it
                    // instead of drawing a new one.
                    var routeColorMap = DatabaseRepository.Instance.GetColorMap();
                    if (routes.Count > 0)
                    {
                        // Any incoming route marks the stop-route links stale; the flag is held on
                        // App and also saved as setting value 1.
                        App.StopRouteLinksUpdateRequired = true;
                        App.SaveSetting((int)Setting.KEYS.STOP_ROUTE_LINKS_UPDATE_REQUIRED, 1);

                        // Only an incremental update, with timestamp above 0, snapshots the stored
                        // routes for later comparison.
                        if (timestamp > 0)
                        {
                            // get all trip route ids
                            var trips = DatabaseRepository.Instance.GetTrips();
                            if (trips != null && trips.Count > 0)
                            {
                                // Collects each route id once, even when several trips use the
                                // same route.
                                var tripRouteIds = new HashSet<int>();

                                foreach (var trip in trips)
                                {
                                    foreach (var tripRoute in trip.RouteIds)
                                    {
                                        if (!tripRouteIds.Contains(tripRoute.Id))
                                        {
                                            tripRouteIds.Add(tripRoute.Id);
                                        }
                                    }
                                }

                                if (tripRouteIds.Count > 0)
                                {
                                    // Loads the stored versions before UpsertRoutes overwrites
                                    // them; the comparison at the end needs these pre-update
                                    // copies.
                                    oldRoutes = DatabaseRepository.Instance.GetRoutes(Query.In("_id", tripRouteIds.ToBsonArray()));
                                }
                            }
                        }

                        var routeStubs = new List<RouteStub>();

                        var counter = 0;
                        // Sorting by Type then OrderBy fixes the order in which new colours are
                        // drawn. The counter advances only for routes without a stored colour, so
                        // if the first and third sorted routes are new they get NextHarm(0) and
                        // NextHarm(1).
                        foreach (var route in routes.OrderBy(r => r.Type).ThenBy(r => r.OrderBy))
                        {
                            var stub = route.ToRouteStub();

                            if (!routeColorMap.ContainsKey(route.Id))
                            {
                                route.Color = ColorSwatch.Instance.NextHarm(counter);
                                counter++;
                            }
                            else
                            {
                                route.Color = routeColorMap[route.Id];
                            }

                            // The stub was built before the colour was chosen, so it is copied
                            // across to keep stub and route alike.
                            stub.Color = route.Color;
                            routeStubs.Add(stub);
                        }

                        DatabaseRepository.Instance.UpsertRouteStubs(routeStubs);
                        DatabaseRepository.Instance.UpsertRoutes(routes);
                    }
                    else
                    {
                        // update color swatch occupancy
                        foreach (var id in routeColorMap.Keys)
                        {
                            // Only this branch calls Occupy; when routes did arrive, the stored
                            // colours are applied from the map instead.
                            ColorSwatch.Instance.Occupy(routeColorMap[id]);
                        }
                    }

                    // Saved even when GetRoutes returned null, so the route timestamp still
                    // advances on an empty response.
                    DatabaseRepository.Instance.SetLastUpdateTime(Setting.KEYS.ROUTES_UPDATE_TIME, updateTime);

                    // get stops
                    timestamp = reload ? 0 : DatabaseRepository.Instance.GetLastUpdateTime(Setting.KEYS.STOPS_UPDATE_TIME);
                    // Each kind keeps its own timestamp, so a failure in a later step leaves the
                    // earlier kinds' times already saved.
                    updateTime = DateTime.UtcNow.Ticks;

                    var rStops = manager.GetStops(timestamp);
                    if (rStops != null)
                    {
                        var stops = new List<Stop>();
                        foreach (var stop in rStops)
                        {
                            if (stop.Deleted)
                            {
                                // The list is empty here, because the route block clears it after
                                // deleting.
                                deletedIds.Add(stop.Id);
                            }
                            else
                            {
                                stops.Add(stop.ToModel());
                            }
                        }

                        if (deletedIds.Count > 0)
                        {
                            DatabaseRepository.Instance.DeleteStops(deletedIds);
                            deletedIds.Clear();
                        }

                        if (stops.Count > 0)
                        {
                            // Like the route colours, stops the user renamed keep their stored
                            // names and mark; the rest of each stop comes from the server.
                            var userStops = DatabaseRepository.Instance.GetStops(Query.EQ("Ue", true)).ToDictionary(s => s.Id);
                            // Only incoming stops that already exist as user-edited records get
                            // the stored names; an edited stop the server did not send stays
                            // untouched in storage.
                            foreach (var stop in stops.Where(s => userStops.ContainsKey(s.Id)))
                            {
                                var userStop = userStops[stop.Id];
                                stop.NameKz = userStop.NameKz;
                                stop.NameRu = userStop.NameRu;
                                stop.NameEn = userStop.NameEn;
                                stop.UserEdited = true;
                            }
                            DatabaseRepository.Instance.UpsertStops(stops);
                        }
                    }

                    // Saved even when GetStops returned null, as with routes.
                    DatabaseRepository.Instance.SetLastUpdateTime(Setting.KEYS.STOPS_UPDATE_TIME, updateTime);


                    // get providers
                    timestamp = reload ? 0 : DatabaseRepository.Instance.GetLastUpdateTime(Setting.KEYS.PROVIDERS_UPDATE_TIME);
                    updateTime = DateTime.UtcNow.Ticks;

                    var rProviders = manager.GetProviders(timestamp);
                    if (rProviders != null)
                    {
                        var providers = new List<Provider>();
                        foreach (var provider in rProviders)
                        {
                            if (provider.Deleted)
                            {
                                // Provider deletions use the provider Id, the same way as routes
                                // and stops.
                                deletedIds.Add(provider.Id);
                            }
                            else
                            {
                                providers.Add(provider.ToModel());
                            }
                        }

                        if (deletedIds.Count > 0)
                        {
                            DatabaseRepository.Instance.DeleteProviders(deletedIds);
                            deletedIds.Clear();
                        }

                        if (providers.Count > 0)
                        {
                            // Providers need no merging with local data, so the server version
                            // replaces the stored one.
                            DatabaseRepository.Instance.UpsertProviders(providers);
                        }
                    }

                    DatabaseRepository.Instance.SetLastUpdateTime(Setting.KEYS.PROVIDERS_UPDATE_TIME, updateTime);

                    // get vehicles
                    timestamp = reload ? 0 : DatabaseRepository.Instance.GetLastUpdateTime(Setting.KEYS.VEHICLES_UPDATE_TIME);
                    updateTime = DateTime.UtcNow.Ticks;

                    var rVehicles = manager.GetVehicles(timestamp);
                    if (rVehicles != null)
                    {
                        var vehicles = new List<Vehicle>();
                        foreach (var vehicle in rVehicles)
                        {
                            if (vehicle.Deleted)
                            {
                                // Vehicle deletions also go through the shared list, which the
                                // stop and provider blocks left empty.
                                deletedIds.Add(vehicle.Id);
                            }
                            else
                            {
                                vehicles.Add(vehicle.ToModel());
                            }
                        }

                        if (deletedIds.Count > 0)
                        {
                            DatabaseRepository.Instance.DeleteVehicles(deletedIds);
                            deletedIds.Clear();
                        }

                        if (vehicles.Count > 0)
                        {
                            DatabaseRepository.Instance.UpsertVehicles(vehicles);
                        }
                    }

                    DatabaseRepository.Instance.SetLastUpdateTime(Setting.KEYS.VEHICLES_UPDATE_TIME, updateTime);


                    // get route plan
                    timestamp = reload ? 0 : DatabaseRepository.Instance.GetLastUpdateTime(Setting.KEYS.PLANS_UPDATE_TIME);
                    updateTime = DateTime.UtcNow.Ticks;

                    var rPlans = manager.GetRoutePlans(timestamp);
                    if (rPlans != null)
                    {
                        var plans = new List<RoutePlan>();
                        foreach (var plan in rPlans)
                        {
                            if (plan.Deleted)
                            {
                                // Plans are removed by their RouteId, not by an id of their own.
                                deletedIds.Add(plan.RouteId);
                            }
                            else
                            {
                                plans.Add(plan.ToModel());
                            }
                        }

                        if (deletedIds.Count > 0)
                        {
                            // The list is not cleared here, because no later step reads it.
                            DatabaseRepository.Instance.DeleteRoutePlans(deletedIds);
                        }

                        if (plans.Count > 0)
                        {
                            DatabaseRepository.Instance.UpsertRoutePlans(plans);
                        }
                    }

                    DatabaseRepository.Instance.SetLastUpdateTime(Setting.KEYS.PLANS_UPDATE_TIME, updateTime);

                    // Runs only on an incremental update where trips referenced routes that the
                    // server sent again.
                    if (oldRoutes.Count > 0)
                    {
                        RoutesChanged = new List<string>();

                        foreach (var route in routes)
                        {
                            // New routes have no stored copy and are skipped, and so are trip
                            // routes absent from this update.
                            var oldRoute = oldRoutes.FirstOrDefault(r => r.Id == route.Id); 
                            if (oldRoute != null)
                            {
                                if (!oldRoute.MatchScheme(route))
                                {
                                    // The stored name is reported, not the incoming one.
                                    RoutesChanged.Add(oldRoute.Name);
                                }
                            }
                        }
                    }

                    // Reached only after all five kinds have been stored and their timestamps
                    // saved.
                    return true;
                }
            }
            catch (Exception e)
            {
                // The exception is only traced and false is returned; data and timestamps saved by
                // earlier steps stay in place.
                App.Trace(e.ToString());
            }
            finally
            {
                Updating = false;
                // Runs even when OpenSession returned false, so a session is closed after every
                // attempt.
                manager.CloseSession();
            }

            return false;
        }

        /// <summary>
        /// Builds a map from stop id to route ids out of each direction's segment start stops plus
        /// its end stop, then writes it to every stored stop. A route is added once per occurrence,
        /// so route 5 passing stop 12 in both directions gives [5, 5]. Any exception is swallowed
        /// and false is returned.
        /// </summary>
        public static bool UpdateRouteStopLinks()
        {
            try
            {
                var map = new Dictionary<int, List<int>>();

                var routes = DatabaseRepository.Instance.GetRoutes();
                foreach (var route in routes)
                {
                    foreach (var direction in route.Directions)
                    {
                        foreach (var segment in direction.Segments)
                        {
                            if (map.ContainsKey(segment.StartStopId))
                            {
                                map[segment.StartStopId].Add(route.Id);
                            }
                            else
                            {
                                map.Add(segment.StartStopId, new List<int>( new [] { route.Id }));
                            }
                        }

                        // Segments contribute only their start stops, so each direction's final
                        // stop is added here or it would be missing.
                        if (map.ContainsKey(direction.EndStopId))
                        {
                            map[direction.EndStopId].Add(route.Id);
                        }
                        else
                        {
                            map.Add(direction.EndStopId, new List<int>(new [] { route.Id }));
                        }
                    }
                }

                var stops = DatabaseRepository.Instance.GetStops();
                foreach (var stop in stops)
                {
                    // Null for a stop that no route passes; it then gets an empty list, clearing
                    // any old links.
                    var routeList = map.GetValueOrDefault(stop.Id);
                    if (routeList != null)
                    {
                        stop.Routes = routeList;
                    }
                    else
                    {
                        stop.Routes = new List<int>();
                    }

                    // Every stop is written back, one UpdateStop call per stop.
                    DatabaseRepository.Instance.UpdateStop(stop);
                }

                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Being async void, it cannot be awaited by the caller. Update runs on a thread-pool
        /// thread, and after the await the code resumes on the caller's synchronization context
        /// when one exists.
        /// </summary>
        public static async void UpdateDataAsync(IRouteUpdateListener listener, ICertificateManager certManager)
        {
            var success = false;

            try
            {
                // success stays false if Update throws or Task.Run fails, because the assignment
                // never runs.
                await System.Threading.Tasks.Task.Run(() => success = Update(certManager));
            }
            catch { }

            // A null listener is allowed; it gets the RoutesChanged list from this run.
            listener?.OnUpdateComplete(success, RoutesChanged);
        }
    }
}

/*
 * Wraps one LiteDB file in the user's personal folder and exposes typed load, insert, update,
 * upsert and delete calls for cards, trips, providers, routes, route stubs, stops, vehicles, route
 * plans and settings. A single instance is built lazily through Instance, and its constructor
 * opens the connection into a static field that every method uses. Most calls catch every
 * exception and return null, false, 0 or nothing, so a failure looks the same as "not found". A
 * few calls trace the exception first, and a few have no handler and let it reach the caller.
 * Initialized and WaitForInit let callers poll until the expected collections exist before
 * reading.
 */
using TalteTor.Client.Models;
using LiteDB;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace TalteTor.Helpers
{
    public sealed class DatabaseRepository
    {
        /// <summary>
        /// Lazy's default mode is thread-safe, so the private constructor runs once even if several
        /// threads read Instance first at the same time.
        /// </summary>
        static readonly Lazy<DatabaseRepository> lazy = new Lazy<DatabaseRepository>(() => new DatabaseRepository());
        /// <summary>
        /// Assigned only by the instance constructor, so every method depends on Instance having
        /// been read at least once; the private constructor means Instance is the only way to get
        /// an object.
        /// </summary>
        static LiteRepository db;

        /// <summary>
        /// Private, so it runs only through the lazy field; the file is "taltetor.db" under the
        /// Personal special folder, created on first open.
        /// </summary>
        DatabaseRepository()
        {
            // Open database (or create if not exits)
            // Shared: one operation at a time, as in LiteDB 4 (v5 closes itself when a collection is read while being created)
            db = new LiteRepository(new ConnectionString { Filename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "taltetor.db"), Connection = ConnectionType.Shared });
        }

        public static DatabaseRepository Instance
        {
            get
            {
                return lazy.Value;
            }
        }

        #region CARD

        /// <summary>
        /// A missing id and an exception both come back as null, because the catch swallows
        /// everything.
        /// </summary>
        public TalteTor.Client.Models.Card GetCard(int id)
        {
            try
            {
                return db.SingleById<Card>(id);
            }
            catch { }
            return null;
        }

        /// <summary>
        /// A null query returns null without touching the database; any exception raised while
        /// evaluating the query also gives null, so null does not by itself mean "no match".
        /// </summary>
        public TalteTor.Client.Models.Card GetCard(BsonExpression query)
        {
            try
            {
                if (query != null)
                {
                    return db.SingleOrDefault<Card>(query);
                }
            }
            catch { }
            return null;
        }

        /// <summary>
        /// With no query, every card is loaded; otherwise Fetch applies the expression. On error
        /// the exception is traced and null is returned, so callers must check for null rather than
        /// an empty list.
        /// </summary>
        public List<TalteTor.Client.Models.Card> GetCards(BsonExpression query = null)
        {
            try
            {
                return query == null ? db.Query<Card>().ToList() : db.Fetch<Card>(query);
            }
            catch (Exception e)
            {
                App.Trace(e.ToString());
            }
            return null;
        }

        public void DeleteCard(int id)
        {
            try
            {
                db.Delete<Card>(id);
            }
            catch { }
        }

        /// <summary>
        /// The id list is captured by the lambda that LiteDB turns into the delete filter; failures
        /// are swallowed and nothing reports how many records were removed.
        /// </summary>
        public void DeleteCards(List<int> ids)
        {
            try
            {
                db.DeleteMany<Card>(t => ids.Contains(t.Id));
            }
            catch { }
        }

        /// <summary>
        /// False covers both LiteDB returning false and any exception.
        /// </summary>
        public bool UpdateCard(TalteTor.Client.Models.Card card)
        {
            try
            {
                return db.Update<Card>(card);
            }
            catch { }
            return false;
        }

        /// <summary>
        /// The generated id is cast to int; zero means the insert or the cast failed.
        /// </summary>
        public int InsertCard(TalteTor.Client.Models.Card card)
        {
            try
            {
                return (int)db.Insert<Card>(card);
            }
            catch { }
            return 0;
        }

        /// <summary>
        /// Returns LiteDB's own result, or false when the call throws, so a false result alone does
        /// not show whether the record was written.
        /// </summary>
        public bool UpsertCard(TalteTor.Client.Models.Card card)
        {
            try
            {
                return db.Upsert<Card>(card);
            }
            catch { }
            return false;
        }

        #endregion CARD

        #region TRIP

        /// <summary>
        /// Same pattern as the card calls: null for a missing id or any exception.
        /// </summary>
        public TalteTor.Client.Models.Trip GetTrip(int id)
        {
            try
            {
                return db.SingleById<Trip>(id);
            }
            catch { }
            return null;
        }

        public TalteTor.Client.Models.Trip GetTrip(BsonExpression query)
        {
            try
            {
                if (query != null)
                {
                    return db.SingleOrDefault<Trip>(query);
                }
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Unlike GetCards, errors here are not traced; null is returned silently.
        /// </summary>
        public List<TalteTor.Client.Models.Trip> GetTrips(BsonExpression query = null)
        {
            try
            {
                return query == null ? db.Query<Trip>().ToList() : db.Fetch<Trip>(query);
            }
            catch { }
            return null;
        }

        public void DeleteTrip(int id)
        {
            try
            {
                db.Delete<Trip>(id);
            }
            catch { }
        }

        public void DeleteTrips(List<int> ids)
        {
            try
            {
                db.DeleteMany<Trip>(t => ids.Contains(t.Id));
            }
            catch { }
        }

        public bool UpdateTrip(TalteTor.Client.Models.Trip trip)
        {
            try
            {
                return db.Update<Trip>(trip);
            }
            catch { }
            return false;
        }

        public int InsertTrip(TalteTor.Client.Models.Trip trip)
        {
            try
            {
                return (int)db.Insert<Trip>(trip);
            }
            catch { }
            return 0;
        }

        public bool UpsertTrip(TalteTor.Client.Models.Trip trip)
        {
            try
            {
                return db.Upsert<Trip>(trip);
            }
            catch { }
            return false;
        }

        #endregion TRIP

        #region PROVIDER

        public TalteTor.Client.Models.Provider GetProvider(int id)
        {
            try
            {
                return db.SingleById<Provider>(id);
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Writes the whole list in one call; an exception is swallowed, so the caller gets no
        /// signal that the batch failed.
        /// </summary>
        public void UpsertProviders(List<TalteTor.Client.Models.Provider> providers)
        {
            try
            {
                db.Upsert<Provider>(providers);
            }
            catch { }
        }

        public void DeleteProviders(List<int> ids)
        {
            try
            {
                db.DeleteMany<Provider>(r => ids.Contains(r.Id));
            }
            catch { }
        }

        #endregion PROVIDER

        #region ROUTE

        public TalteTor.Client.Models.Route GetRoute(int id)
        {
            try
            {
                return db.SingleById<Route>(id);
            }
            catch { }
            return null;
        }

        public TalteTor.Client.Models.Route GetRoute(BsonExpression query)
        {
            try
            {
                if (query != null)
                {
                    return db.SingleOrDefault<Route>(query);
                }
            }
            catch { }
            return null;
        }

        public List<TalteTor.Client.Models.Route> GetRoutes(BsonExpression query = null)
        {
            try
            {
                return query == null ? db.Query<Route>().ToList() : db.Fetch<Route>(query);
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Route stubs live in their own collection but share ids with routes, as UpdateRouteColor
        /// relies on.
        /// </summary>
        public RouteStub GetRouteStub(int id)
        {
            try
            {
                return db.SingleById<RouteStub>(id);
            }
            catch { }
            return null;
        }

        public List<TalteTor.Client.Models.RouteStub> GetRouteStubs(BsonExpression query = null)
        {
            try
            {
                return query == null ? db.Query<RouteStub>().ToList() : db.Fetch<RouteStub>(query);
            }
            catch { }
            return null;
        }

        public void DeleteRoute(int id)
        {
            try
            {
                db.Delete<Route>(id);
            }
            catch { }
        }

        public bool UpdateRoute(TalteTor.Client.Models.Route Route)
        {
            try
            {
                return db.Update<Route>(Route);
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Recolors a route and then its stub with the same id. The stub is touched only when the
        /// route exists, so a stub without a route keeps its color. The two updates are separate
        /// calls: if the second throws, the route keeps the new color while the stub keeps the old
        /// one.
        /// </summary>
        public void UpdateRouteColor(int id, int color)
        {
            try
            {
                var route = db.SingleById<Route>(id);
                if (route != null)
                {
                    route.Color = color;
                    db.Update(route);
                    var stub = db.SingleById<RouteStub>(id);
                    if (stub != null)
                    {
                        stub.Color = color;
                        db.Update(stub);
                    }
                }
            }
            catch { }
        }

        public int InsertRoute(TalteTor.Client.Models.Route Route)
        {
            try
            {
                return (int)db.Insert<Route>(Route);
            }
            catch { }
            return 0;
        }

        public bool UpsertRoute(TalteTor.Client.Models.Route Route)
        {
            try
            {
                return db.Upsert<Route>(Route);
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Bulk upsert of routes only; matching stubs are written separately through
        /// UpsertRouteStubs.
        /// </summary>
        public void UpsertRoutes(List<TalteTor.Client.Models.Route> routes)
        {
            try
            {
                db.Upsert<Route>(routes);
            }
            catch { }
        }

        public void DeleteRoutes(List<int> ids)
        {
            try
            {
                db.DeleteMany<Route>(r => ids.Contains(r.Id));
            }
            catch { }
        }

        public void UpsertRouteStubs(List<TalteTor.Client.Models.RouteStub> routeStubs)
        {
            try
            {
                db.Upsert<RouteStub>(routeStubs);
            }
            catch { }
        }

        public bool UpdateRouteStub(TalteTor.Client.Models.RouteStub routeStub)
        {
            try
            {
                return db.Update<RouteStub>(routeStub);
            }
            catch { }
            return false;
        }

        public void DeleteRouteStubs(List<int> ids)
        {
            try
            {
                db.DeleteMany<RouteStub>(r => ids.Contains(r.Id));
            }
            catch { }
        }

        #endregion ROUTE

        #region STOP

        public TalteTor.Client.Models.Stop GetStop(int id)
        {
            try
            {
                return db.SingleById<Stop>(id);
            }
            catch { }
            return null;
        }

        public TalteTor.Client.Models.Stop GetStop(BsonExpression query)
        {
            try
            {
                if (query != null)
                {
                    return db.SingleOrDefault<Stop>(query);
                }
            }
            catch { }
            return null;
        }

        public List<TalteTor.Client.Models.Stop> GetStops(BsonExpression query = null)
        {
            try
            {
                return query == null ? db.Query<Stop>().ToList() : db.Fetch<Stop>(query);
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Loads every stop into memory and filters there, comparing against NameKz for Kazakh,
        /// NameRu for Russian and NameEn for any other language, ignoring case and skipping stops
        /// whose name in that language is null. For example, "ab" matches "Abay". An empty name
        /// matches every stop whose name in that language is not null. A null name makes Contains
        /// throw, which is traced and gives null.
        /// </summary>
        public List<TalteTor.Client.Models.Stop> GetStops(string name, LANGUAGE lang)
        {
            try
            {
                if (lang == LANGUAGE.KAZAKH)
                    return db.Query<Stop>().ToEnumerable().Where(s => s.NameKz != null && s.NameKz.Contains(name, StringComparison.OrdinalIgnoreCase)).ToList();
                else if (lang == LANGUAGE.RUSSIAN)
                    return db.Query<Stop>().ToEnumerable().Where(s => s.NameRu != null && s.NameRu.Contains(name, StringComparison.OrdinalIgnoreCase)).ToList();
                else
                    return db.Query<Stop>().ToEnumerable().Where(s => s.NameEn != null && s.NameEn.Contains(name, StringComparison.OrdinalIgnoreCase)).ToList();
            }
            catch (Exception e)
            {
                App.Trace(e.ToString());
            }
            return null;
        }

        /// <summary>
        /// Has no try/catch, so database or distance errors reach the caller. Every stop is read
        /// and compared in memory, and a stop exactly at the given distance is included because the
        /// test is &lt;=.
        /// </summary>
        public List<TalteTor.Client.Models.Stop> GetStops(Point point, double distance)
        {
            return db.Query<Stop>().ToEnumerable().Where(s => LocationManager.DistanceBetween(s, point) <= distance).ToList();
        }

        public void DeleteStop(int id)
        {
            try
            {
                db.Delete<Stop>(id);
            }
            catch { }
        }

        public bool UpdateStop(TalteTor.Client.Models.Stop Stop)
        {
            try
            {
                return db.Update<Stop>(Stop);
            }
            catch { }
            return false;
        }

        public int InsertStop(TalteTor.Client.Models.Stop Stop)
        {
            try
            {
                return (int)db.Insert<Stop>(Stop);
            }
            catch { }
            return 0;
        }

        public bool UpsertStop(TalteTor.Client.Models.Stop Stop)
        {
            try
            {
                return db.Upsert<Stop>(Stop);
            }
            catch { }
            return false;
        }

        /// <summary>
        /// One of the few writers that traces its exception instead of dropping it silently.
        /// </summary>
        public void UpsertStops(List<TalteTor.Client.Models.Stop> stops)
        {
            try
            {
                db.Upsert<Stop>(stops);
            }
            catch (Exception e)
            {
                App.Trace(e.ToString());
            }
        }

        public void DeleteStops(List<int> ids)
        {
            try
            {
                db.DeleteMany<Stop>(s => ids.Contains(s.Id));
            }
            catch { }
        }

        #endregion STOP

        #region VEHICLE

        /// <summary>
        /// Vehicles, like providers and route plans, have only get-by-id, bulk upsert and bulk
        /// delete.
        /// </summary>
        public TalteTor.Client.Models.Vehicle GetVehicle(int id)
        {
            try
            {
                return db.SingleById<Vehicle>(id);
            }
            catch { }
            return null;
        }

        public void UpsertVehicles(List<TalteTor.Client.Models.Vehicle> vehicles)
        {
            try
            {
                db.Upsert<Vehicle>(vehicles);
            }
            catch { }
        }

        public void DeleteVehicles(List<int> ids)
        {
            try
            {
                db.DeleteMany<Vehicle>(r => ids.Contains(r.Id));
            }
            catch { }
        }

        #endregion VEHICLE

        #region ROUTEPLAN

        public RoutePlan GetRoutePlan(int id)
        {
            try
            {
                return db.SingleById<RoutePlan>(id);
            }
            catch { }
            return null;
        }

        public void UpsertRoutePlans(List<RoutePlan> plans)
        {
            try
            {
                db.Upsert<RoutePlan>(plans);
            }
            catch { }
        }

        public void DeleteRoutePlans(List<int> ids)
        {
            try
            {
                db.DeleteMany<RoutePlan>(r => ids.Contains(r.Id));
            }
            catch { }
        }

        #endregion ROUTEPLAN

        /// <summary>
        /// Reports ready only when all six named collections exist; card, trip and vehicle
        /// collections are not checked. The names must match the collections the typed calls write
        /// to.
        /// </summary>
        public bool Initialized()
        {
            if (!db.Database.CollectionExists("RouteStub"))
            {
                return false;
            }
            if (!db.Database.CollectionExists("Route"))
            {
                return false;
            }
            if (!db.Database.CollectionExists("Provider"))
            {
                return false;
            }
            if (!db.Database.CollectionExists("Stop"))
            {
                return false;
            }
            if (!db.Database.CollectionExists("RoutePlan"))
            {
                return false;
            }
            if (!db.Database.CollectionExists("Setting"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Blocks the calling thread, checking about once a second. Waits are counted in whole
        /// seconds: for millisec 2500, it checks at 0, 1000 and 2000, sleeps to 3000, stops because
        /// 3000 &gt;= 2500, and makes a final check. Even with millisec 0 it sleeps one second if
        /// the first check fails.
        /// </summary>
        public bool WaitForInit(int millisec)
        {
            var wait = 0;
            while (true)
            {
                if (Initialized())
                {
                    return true;
                }
                else
                {
                    wait += 1000;
                    Thread.Sleep(1000);
                    if (wait >= millisec)
                    {
                        break;
                    }
                }
            }
            return Initialized();
        }

        /// <summary>
        /// Takes a raw collection name rather than a type and has no try/catch, so errors
        /// propagate.
        /// </summary>
        public long Count(string name)
        {
            return db.Database.GetCollection(name).LongCount();
        }

        /// <summary>
        /// Defaults to the overall data timestamp and returns 0 when the key is not a timestamp
        /// key, the record is missing, or the read fails.
        /// </summary>
        public long GetLastUpdateTime(Setting.KEYS key = Setting.KEYS.DATA_UPDATE_TIME)
        {
            long ticks = 0;
            try
            {
                // The range test depends on the declared order of the Setting.KEYS members: only
                // keys from ROUTES_UPDATE_TIME through PLANS_UPDATE_TIME, plus
                // DATA_UPDATE_TIME, are timestamps. Any other key gives 0.
                if (key >= Setting.KEYS.ROUTES_UPDATE_TIME && key <= Setting.KEYS.PLANS_UPDATE_TIME || key == Setting.KEYS.DATA_UPDATE_TIME)
                {
                    // The enum value itself is the Setting record's id, so each timestamp key maps
                    // to exactly one record holding ticks in LongValue.
                    var time = db.SingleById<Setting>((int)key);
                    if (time != null)
                    {
                        ticks = time.LongValue;
                    }
                }
            }
            catch { }
            return ticks;
        }

        /// <summary>
        /// No try/catch, unlike the other setting calls; errors reach the caller.
        /// </summary>
        public List<Setting> GetSettings()
        {
            return db.Query<Setting>().ToList();
        }

        /// <summary>
        /// Upsert replaces the whole record with a new Setting, so a StringValue or LongValue
        /// previously stored under the same key is not carried over.
        /// </summary>
        public void SaveSetting(int key, int value)
        {
            try
            {
                db.Upsert(new Setting { Id = key, IntValue = value });
            }
            catch { }
        }

        /// <summary>
        /// As with the int overload, only StringValue survives the replacement of the record.
        /// </summary>
        public void SaveSetting(int key, string value)
        {
            try
            {
                db.Upsert(new Setting { Id = key, StringValue = value });
            }
            catch { }
        }

        /// <summary>
        /// Uses the same key range as GetLastUpdateTime; any other key is ignored without error, so
        /// a write under such a key silently does nothing.
        /// </summary>
        public void SetLastUpdateTime(Setting.KEYS key, long ticks)
        {
            try
            {
                if (key >= Setting.KEYS.ROUTES_UPDATE_TIME && key <= Setting.KEYS.PLANS_UPDATE_TIME || key == Setting.KEYS.DATA_UPDATE_TIME)
                {
                    db.Upsert(new Setting { Id = (int)key, LongValue = ticks });
                }
            }
            catch { }
        }

        public Dictionary<int, string> GetStopMap(LANGUAGE lang, BsonExpression query = null)
        {
            var stopMap = new Dictionary<int, string>();
            try
            {
                // Loads every stop; if GetStops failed and returned null, the loop throws, the
                // exception is traced, and an empty map is returned.
                var stops = GetStops();
                foreach (var s in stops)
                {
                    // If an id repeats, the first stop's name is kept and later ones are skipped
                    // rather than throwing.
                    if (!stopMap.ContainsKey(s.Id))
                    {
                        stopMap.Add(s.Id, s.GetName(lang));
                    }
                }
            }
            catch (Exception e)
            {
                App.Trace(e.ToString());
            }
            return stopMap;
        }

        /// <summary>
        /// Maps route stub id to color for stubs whose stored "Cl" field is not 0. There is no
        /// try/catch: a null result from GetRouteStubs makes the loop throw to the caller, and
        /// unlike GetStopMap, Add throws on a repeated id.
        /// </summary>
        public Dictionary<int, int> GetColorMap()
        {
            var map = new Dictionary<int, int>();
            var routeStubs = GetRouteStubs(Query.Not("Cl", 0));
            foreach (var rs in routeStubs)
            {
                map.Add(rs.Id, rs.Color);
            }
            return map;
        }
    }
}

// Stands in for the transit server's services (DataService, OnayService, RoutingService): each answer is
// computed from the city data and the arguments; vehicles move along their routes by the clock.
using System;
using System.Collections.Generic;
using System.Linq;
using TalteTor.Protocol.Thrift;

namespace TalteTor.Server
{
    public class TransitHandler : DataService.Iface, OnayService.Iface, RoutingService.Iface
    {
        // seconds a vehicle stands at each stop
        const int Dwell = 20;
        // seconds added for a change of vehicles
        const int TransferWait = 300;
        // metres from a point to the stops a rider walks to
        const int NearStop = 800;
        // metres from a point to the stop or place that names it
        const int NearPlace = 300;
        // metres from a stop within which a vehicle is at it
        const int StopRadius = 30;
        static readonly DateTime Epoch = new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        readonly City city;

        public TransitHandler(City city)
        {
            this.city = city;
        }

        #region DataService
        public List<Stop> GetStops(long since)
        {
            lock (city)
                return city.Stops.Where(s => s.Changed.Ticks > since).Select(s => new Stop
                {
                    Id = s.Id, NameEn = s.En, NameKz = s.Kz, NameRu = s.Ru, Deleted = s.Deleted,
                    Point = new Point { Latitude = s.Lat, Longitude = s.Lon }
                }).ToList();
        }

        public List<Route> GetRoutes(long since)
        {
            lock (city)
                return city.Routes.Where(r => r.Changed.Ticks > since).Select(r => new Route
                {
                    Id = r.Id, ProviderId = r.Provider, Name = r.Name, Type = (RouteType)r.Type, Deleted = r.Deleted,
                    Directions = r.Directions.Where(d => d.Count > 0).Select(d => new Direction
                    {
                        StartStopId = d[0].From,
                        EndStopId = d[d.Count - 1].To,
                        Length = d.Sum(city.Length),
                        Segments = d.Select(s => new Segment
                        {
                            StartStopId = s.From, EndStopId = s.To, Length = city.Length(s),
                            Points = city.Points(s).Select(p => new Point { Latitude = p[0], Longitude = p[1] }).ToList()
                        }).ToList()
                    }).ToList()
                }).ToList();
        }

        public List<RoutePlan> GetRoutePlans(long since)
        {
            lock (city)
                return city.Plans.Where(p => p.Changed.Ticks > since).Select(p => new RoutePlan
                {
                    Id = p.Id, RouteId = p.Route, StartTime = p.Start, EndTime = p.End, Deleted = p.Deleted
                }).ToList();
        }

        public List<Provider> GetProviders(long since)
        {
            lock (city)
                return city.Providers.Where(p => p.Changed.Ticks > since).Select(p => new Provider
                {
                    Id = p.Id, NameEn = p.En, NameKz = p.Kz, NameRu = p.Ru, Email = p.Email, Phone = p.Phone, Deleted = p.Deleted
                }).ToList();
        }

        public List<Vehicle> GetVehicles(long since)
        {
            lock (city)
                return city.Vehicles.Where(v => v.Changed.Ticks > since).Select(v => new Vehicle
                {
                    Id = v.Id, Number = v.Number, LicencePlate = v.Plate, Model = v.Model, ProviderId = v.Provider,
                    RouteId = v.Route, ChangeTime = v.Changed.Ticks, Deleted = v.Deleted
                }).ToList();
        }

        public List<State> GetStatesByRoutes(List<int> routeIds, long locationSince, long routeStatusSince)
        {
            var now = DateTime.UtcNow;
            var states = new List<State>();
            lock (city)
            {
                foreach (var route in city.Routes.Where(r => !r.Deleted && routeIds != null && routeIds.Contains(r.Id)))
                {
                    var vehicles = city.Vehicles.Where(v => !v.Deleted && v.Route == route.Id).OrderBy(v => v.Id).ToList();
                    for (int k = 0; k < vehicles.Count; k++)
                    {
                        var state = StateOf(vehicles[k], route, (double)k / vehicles.Count, now, locationSince, routeStatusSince);
                        if (state != null)
                            states.Add(state);
                    }
                }
            }
            return states;
        }

        // The vehicle runs its route's directions in turn, standing Dwell seconds at each segment's start
        // stop and driving its points at its speed; vehicles of one route are spread evenly over the round.
        State StateOf(CityVehicle vehicle, CityRoute route, double share, DateTime now, long locationSince, long routeStatusSince)
        {
            var speed = Math.Max(vehicle.Speed, 1) / 3.6;
            var legs = route.Directions.SelectMany((d, i) => d.Select(s => (dir: i, seg: s, drive: city.Length(s) / speed))).ToList();
            var round = legs.Sum(l => Dwell + l.drive);
            if (round <= 0)
                return null;
            var t = ((now - Epoch).TotalSeconds + round * share) % round;
            double at = 0, dirAt = 0;
            int dir = -1;
            foreach (var leg in legs)
            {
                if (leg.dir != dir)
                {
                    dir = leg.dir;
                    dirAt = at;
                }
                if (t < at + Dwell + leg.drive)
                {
                    var points = city.Points(leg.seg);
                    var driven = t - at - Dwell;
                    var p = Along(points, Math.Max(driven, 0) * speed, out int azimuth);
                    var onStop = driven < 0 ? leg.seg.From
                        : City.Distance(p[0], p[1], points[0][0], points[0][1]) < StopRadius ? leg.seg.From
                        : City.Distance(p[0], p[1], points[^1][0], points[^1][1]) < StopRadius ? leg.seg.To : 0;
                    // the last change: arrival at the stop, or leaving it
                    var changed = now.AddSeconds(-(driven < 0 ? t - at : driven));
                    var state = new State { VehicleId = vehicle.Id };
                    if (now.Ticks > locationSince)
                        state.Location = new Location
                        {
                            Latitude = p[0], Longitude = p[1], Azimuth = azimuth, Speed = driven < 0 ? 0 : vehicle.Speed, ServerTime = now.Ticks
                        };
                    if (changed.Ticks > routeStatusSince)
                    {
                        state.RouteStatus = new RouteStatus
                        {
                            OnRoute = new OnRoute { RouteId = route.Id },
                            LastStopRadius = new LastStopRadius { StopId = leg.seg.From },
                            LastEndStopRadius = new LastEndStopRadius
                            {
                                StopId = route.Directions[dir][0].From,
                                EndTime = now.AddSeconds(-Math.Max(t - dirAt - Dwell, 0)).Ticks
                            }
                        };
                        if (onStop > 0)
                            state.RouteStatus.OnStopRadius = new OnStopRadius { StopId = onStop };
                    }
                    return state;
                }
                at += Dwell + leg.drive;
            }
            return null;
        }

        // The point the given metres along the points, and the heading there.
        static double[] Along(List<double[]> points, double metres, out int azimuth)
        {
            azimuth = 0;
            for (int i = 1; i < points.Count; i++)
            {
                var a = points[i - 1];
                var b = points[i];
                var piece = City.Distance(a[0], a[1], b[0], b[1]);
                if (piece <= 0)
                    continue;
                azimuth = City.Azimuth(a[0], a[1], b[0], b[1]);
                if (metres <= piece || i == points.Count - 1)
                {
                    var f = Math.Min(metres / piece, 1);
                    return new[] { a[0] + (b[0] - a[0]) * f, a[1] + (b[1] - a[1]) * f };
                }
                metres -= piece;
            }
            return points[0];
        }
        #endregion

        #region OnayService
        public CardInfo GetCardInfo(string pan)
        {
            var digits = new string((pan ?? string.Empty).Where(char.IsDigit).ToArray());
            lock (city)
            {
                var card = city.Cards.FirstOrDefault(c => !c.Deleted && c.Pan == digits);
                if (card == null)
                    return new CardInfo { Success = false };
                return new CardInfo
                {
                    Success = true, Type = card.Type, Balance = card.Balance, RidePrice = card.Price,
                    PassBeginTime = card.PassBegin.Ticks, PassEndTime = card.PassEnd.Ticks
                };
            }
        }
        #endregion

        #region RoutingService
        public List<RouteOption> RouteBySites(int startSiteId, int endSiteId, bool withoutTransfers, int limit)
        {
            lock (city)
                return Options(new Dictionary<int, double> { [startSiteId] = 0 }, new Dictionary<int, double> { [endSiteId] = 0 }, withoutTransfers, limit);
        }

        public List<RouteOption> RouteByPoints(Point startPoint, Point endPoint, bool withoutTransfers, int limit)
        {
            lock (city)
                return Options(Near(startPoint), Near(endPoint), withoutTransfers, limit);
        }

        // stops within walking distance of the point, with that distance
        Dictionary<int, double> Near(Point point)
        {
            return city.Stops.Where(s => !s.Deleted)
                .Select(s => (s.Id, d: City.Distance(point.Latitude, point.Longitude, s.Lat, s.Lon)))
                .Where(s => s.d <= NearStop).ToDictionary(s => s.Id, s => s.d);
        }

        // A ride on one route direction from position I to position J of its stops.
        class Ride
        {
            public CityRoute Route;
            public int Dir;
            public List<int> Stops;
            public List<int> At;
            public int I, J;
            public double Speed;
            public int Length => At[J] - At[I];
            public int Duration => (int)(Length / Speed) + Dwell * (J - I - 1);
            public Ride To(int i, int j) => new Ride { Route = Route, Dir = Dir, Stops = Stops, At = At, I = i, J = j, Speed = Speed };
        }

        List<RouteOption> Options(Dictionary<int, double> from, Dictionary<int, double> to, bool withoutTransfers, int limit)
        {
            var lines = new List<Ride>();
            foreach (var route in city.Routes.Where(r => !r.Deleted))
            {
                var vehicles = city.Vehicles.Where(v => !v.Deleted && v.Route == route.Id).ToList();
                var speed = (vehicles.Count > 0 ? vehicles.Average(v => v.Speed) : 20) / 3.6;
                for (int d = 0; d < route.Directions.Count; d++)
                {
                    var segments = route.Directions[d];
                    if (segments.Count == 0)
                        continue;
                    var line = new Ride { Route = route, Dir = d, Stops = new List<int> { segments[0].From }, At = new List<int> { 0 }, Speed = speed };
                    foreach (var s in segments)
                    {
                        line.Stops.Add(s.To);
                        line.At.Add(line.At[^1] + city.Length(s));
                    }
                    lines.Add(line);
                }
            }

            // best option per route or pair of routes, scored by ride plus three times the walk
            var best = new Dictionary<string, (double score, List<Ride> rides)>();
            void Offer(string key, double score, params Ride[] rides)
            {
                if (!best.TryGetValue(key, out var b) || score < b.score)
                    best[key] = (score, rides.ToList());
            }

            foreach (var a in lines)
                for (int i = 0; i < a.Stops.Count; i++)
                    if (from.TryGetValue(a.Stops[i], out var walkA))
                        for (int j = i + 1; j < a.Stops.Count; j++)
                            if (to.TryGetValue(a.Stops[j], out var walkB) && a.Stops[j] != a.Stops[i])
                                Offer(a.Route.Id.ToString(), a.At[j] - a.At[i] + 3 * (walkA + walkB), a.To(i, j));

            if (best.Count == 0 && !withoutTransfers)
                foreach (var a in lines)
                    for (int i = 0; i < a.Stops.Count; i++)
                        if (from.TryGetValue(a.Stops[i], out var walkA))
                            for (int j = i + 1; j < a.Stops.Count; j++)
                                foreach (var b in lines.Where(l => l.Route != a.Route))
                                    for (int m = 0; m < b.Stops.Count; m++)
                                        if (b.Stops[m] == a.Stops[j])
                                            for (int n = m + 1; n < b.Stops.Count; n++)
                                                if (to.TryGetValue(b.Stops[n], out var walkB) && b.Stops[n] != a.Stops[i])
                                                    Offer(a.Route.Id + "+" + b.Route.Id, a.At[j] - a.At[i] + b.At[n] - b.At[m] + 3 * (walkA + walkB), a.To(i, j), b.To(m, n));

            return best.Values.OrderBy(o => o.score).Take(limit > 0 ? limit : int.MaxValue).Select(o => new RouteOption
            {
                StartStopId = o.rides[0].Stops[o.rides[0].I],
                EndStopId = o.rides[^1].Stops[o.rides[^1].J],
                Length = o.rides.Sum(r => r.Length),
                Duration = o.rides.Sum(r => r.Duration) + TransferWait * (o.rides.Count - 1),
                CommonStops = o.rides.Skip(1).Select(r => r.Stops[r.I]).ToList(),
                Items = o.rides.Select(r => new RouteOptionItem
                {
                    RouteId = r.Route.Id, StartStopId = r.Stops[r.I], EndStopId = r.Stops[r.J],
                    Length = r.Length, Duration = r.Duration, Direction = (sbyte)r.Dir
                }).ToList()
            }).ToList();
        }

        public string GetPlaceInfo(Point point, string locale)
        {
            lock (city)
                return city.Stops.Concat(city.Places).Where(s => !s.Deleted)
                    .Select(s => (s, d: City.Distance(point.Latitude, point.Longitude, s.Lat, s.Lon)))
                    .Where(s => s.d <= NearPlace).OrderBy(s => s.d)
                    .Select(s => s.s.Name(locale)).FirstOrDefault() ?? string.Empty;
        }

        public List<AddressPoint> GetAddressPoints(string name, string locale, bool crossRoadsOnly, int limit)
        {
            if (string.IsNullOrWhiteSpace(name))
                return new List<AddressPoint>();
            lock (city)
                return city.Places.Where(p => p.Crossroad || !crossRoadsOnly)
                    .Where(s => !s.Deleted && (s.Name(locale) ?? string.Empty).Contains(name.Trim(), StringComparison.OrdinalIgnoreCase))
                    .Take(limit > 0 ? limit : int.MaxValue)
                    .Select(s => new AddressPoint { Name = s.Name(locale), Latitude = s.Lat, Longitude = s.Lon }).ToList();
        }
        #endregion
    }
}

/*
 * Starts a thread-pool Thrift server on a free port, with a multiplexed processor that sends the
 * three service names to one in-memory handler, and opens a single framed socket with a strict
 * binary protocol. Each test wraps that shared protocol in a TMultiplexedProtocol that names a
 * service, calls the generated client, and checks that the handler's computed answers survive the
 * round trip. xUnit builds a new instance for each test, so every test gets its own server and
 * connection. Dispose closes the socket first and then stops the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TalteTor.Protocol.Thrift;
using Thrift;
using Thrift.Protocol;
using Thrift.Server;
using Thrift.Transport;
using Xunit;

namespace TalteTor.Tests
{
    using RouteType = TalteTor.Protocol.Thrift.RouteType;

    /// <summary>
    /// Each service's generated Client calls its generated Processor over loopback, framed,
    /// binary and multiplexed, as CommunicationManager and the server do.
    /// </summary>
    public class ProtocolTests : IDisposable
    {
        readonly TThreadPoolServer server;
        readonly TTransport transport;
        readonly TProtocol protocol;

        public ProtocolTests()
        {
            var handler = new Handler();
            var processor = new TMultiplexedProcessor();
            processor.RegisterProcessor("DataService", new DataService.Processor(handler));
            processor.RegisterProcessor("OnayService", new OnayService.Processor(handler));
            processor.RegisterProcessor("RoutingService", new RoutingService.Processor(handler));
            // Port 0 lets the socket pick any free port, and server.Port is read back below to
            // connect to it.
            server = new TThreadPoolServer(processor, 0);
            new Thread(server.Serve) { IsBackground = true }.Start();
            // The 5000 is the socket timeout in milliseconds, so a call that gets no answer fails
            // instead of hanging.
            transport = new TFramedTransport(new TSocket("127.0.0.1", server.Port, 5000));
            // Both flags are true, so strict read and strict write are on and every message
            // carries the versioned header.
            protocol = new TBinaryProtocol(transport, true, true);
            transport.Open();
        }

        public void Dispose()
        {
            transport.Close();
            server.Stop();
        }

        [Fact]
        public void DataServiceAnswersOnThreadWithStalledContext()
        {
            List<Route> routes = null;
            List<Stop> stops = null;
            List<State> states = null;
            // The calls run on their own thread so the stalled context is installed there and not
            // on the test thread. Join has a 20-second limit, so a call that waits for work posted
            // to that context makes the test fail instead of hanging.
            var thread = new Thread(() =>
            {
                // A UI looper that is blocked in the call never runs what is posted to it.
                SynchronizationContext.SetSynchronizationContext(new StalledContext());
                var client = new DataService.Client(new TMultiplexedProtocol(protocol, "DataService"));
                routes = client.GetRoutes(3);
                stops = client.GetStops(5);
                states = client.GetStatesByRoutes(new List<int> { 7, 8 }, 100, 200);
            }) { IsBackground = true };
            thread.Start();
            Assert.True(thread.Join(20000));

            // GetRoutes(3) gives ids 1 to 3. Route 3 has directions d = 0, 1, 2, and direction 2
            // has one segment with points p = 0, 1, 2, whose longitudes are -p, that is 0, -1, -2.
            Assert.Equal(new[] { 1, 2, 3 }, routes.Select(x => x.Id));
            Assert.Equal(RouteType.TROLLEYBUS, routes[2].Type);
            Assert.Equal(new[] { 0.0, -1, -2 }, routes[2].Directions[2].Segments[0].Points.Select(x => x.Longitude));
            Assert.Equal("Stop 5", stops[0].NameEn);
            // The handler sets NameKz to null, and the check confirms it still reads as null after
            // the round trip.
            Assert.Null(stops[0].NameKz);
            Assert.Equal(5, stops[0].Point.Latitude);
            Assert.Equal(new[] { 7, 8 }, states.Select(x => x.RouteStatus.OnRoute.RouteId));
            // Route 8's ServerTime is locationSince + id = 100 + 8 = 108, and its EndTime is
            // routeStatusSince, 200. OnStopRadius is never set, so it arrives as null.
            Assert.Equal(108, states[1].Location.ServerTime);
            Assert.Null(states[1].RouteStatus.OnStopRadius);
            Assert.Equal(200, states[1].RouteStatus.LastEndStopRadius.EndTime);
        }

        [Fact]
        public void OnayServiceAnswersAndUnknownMethodFails()
        {
            var client = new OnayService.Client(new TMultiplexedProtocol(protocol, "OnayService"));
            // For pan "1250", Success is true because the pan is not "0", Balance is
            // int.Parse("1250") = 1250, and Type is "type" plus the pan's length, 4.
            var card = client.GetCardInfo("1250");
            Assert.True(card.Success);
            Assert.Equal(1250, card.Balance);
            Assert.Equal("type4", card.Type);

            // An Onay client that sends under the RoutingService name is dispatched to the routing
            // processor. That processor has no GetCardInfo, so the reply is an UnknownMethod
            // application exception.
            var wrong = new OnayService.Client(new TMultiplexedProtocol(protocol, "RoutingService"));
            var e = Assert.Throws<TApplicationException>(() => wrong.GetCardInfo("1250"));
            Assert.Equal(TApplicationException.ExceptionType.UnknownMethod, e.Type);
            // The same connection still answers after the exception. For pan "0", Success is
            // false.
            Assert.False(client.GetCardInfo("0").Success);
        }

        [Fact]
        public void RoutingServiceAnswers()
        {
            var client = new RoutingService.Client(new TMultiplexedProtocol(protocol, "RoutingService"));
            var options = client.RouteByPoints(new Point { Latitude = 43, Longitude = 76 }, new Point { Latitude = 44, Longitude = 77 }, true, 2);
            // With limit 2 the handler builds options i = 0 and 1. Option 1 has CommonStops {43,
            // 44, 1} and items d = 0 and 1, which become the directions.
            Assert.Equal(2, options.Count);
            Assert.Equal(new[] { 43, 44, 1 }, options[1].CommonStops);
            Assert.Equal(new sbyte[] { 0, 1 }, options[1].Items.Select(x => x.Direction));
            // The locale is null, so it becomes "none", and latitude 43 is appended to give
            // "none:43".
            Assert.Equal("none:43", client.GetPlaceInfo(new Point { Latitude = 43 }, null));
            Assert.Equal(new[] { "Abai0", "Abai1" }, client.GetAddressPoints("Abai", "en", false, 2).Select(x => x.Name));
        }

        /// <summary>
        /// Every Post is dropped, so nothing queued on this context ever runs, just like a UI
        /// looper that is blocked inside the call.
        /// </summary>
        class StalledContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state)
            {
            }
        }

        /// <summary>
        /// One instance serves all three processors. Each answer is built from the arguments, so
        /// the tests can predict it. The methods that return null are not called by these tests.
        /// </summary>
        class Handler : DataService.Iface, OnayService.Iface, RoutingService.Iface
        {
            public List<Route> GetRoutes(long since) => Enumerable.Range(1, (int)since).Select(i => new Route
            {
                Id = i,
                Type = RouteType.TROLLEYBUS,
                Directions = Enumerable.Range(0, i).Select(d => new Direction
                {
                    Segments = new List<Segment> { new Segment { Points = Enumerable.Range(0, d + 1).Select(p => new Point { Longitude = -p }).ToList() } }
                }).ToList()
            }).ToList();

            public List<Stop> GetStops(long since) => new List<Stop> { new Stop { Id = 1, NameEn = "Stop " + since, NameKz = null, Point = new Point { Latitude = since } } };

            public List<State> GetStatesByRoutes(List<int> routeIds, long locationSince, long routeStatusSince) => routeIds.Select(id => new State
            {
                VehicleId = id,
                Location = new Location { ServerTime = locationSince + id },
                RouteStatus = new RouteStatus { OnRoute = new OnRoute { RouteId = id }, LastEndStopRadius = new LastEndStopRadius { EndTime = routeStatusSince } }
            }).ToList();

            public List<RoutePlan> GetRoutePlans(long since) => null;
            public List<Provider> GetProviders(long since) => null;
            public List<Vehicle> GetVehicles(long since) => null;

            public CardInfo GetCardInfo(string pan) => new CardInfo { Success = pan != "0", Balance = int.Parse(pan), Type = "type" + pan.Length };

            public List<RouteOption> RouteBySites(int startSiteId, int endSiteId, bool withoutTransfers, int limit) => null;

            public List<RouteOption> RouteByPoints(Point startPoint, Point endPoint, bool withoutTransfers, int limit) => Enumerable.Range(0, limit).Select(i => new RouteOption
            {
                CommonStops = new List<int> { (int)startPoint.Latitude, (int)endPoint.Latitude, i },
                Items = Enumerable.Range(0, i + 1).Select(d => new RouteOptionItem { Direction = (sbyte)d }).ToList()
            }).ToList();

            public string GetPlaceInfo(Point point, string locale) => (locale ?? "none") + ":" + point.Latitude;

            public List<AddressPoint> GetAddressPoints(string name, string locale, bool crossRoadsOnly, int limit) =>
                Enumerable.Range(0, limit).Select(i => new AddressPoint { Name = name + i }).ToList();
        }
    }
}

/*
 * Runs calls to three remote services that share one Thrift connection over TLS. OpenSession
 * builds the socket, framed transport and binary protocol on its first call and reopens that same
 * stack on later calls. The service clients are created lazily on top of the protocol. Each public
 * call goes through one of those clients; any exception is traced, clears the open flag and
 * becomes a null result (an empty string for GetPlaceInfo). Callers therefore check SessionIsOpen
 * and call OpenSession again before retrying. Each failed open doubles the connect timeout, up to
 * a ceiling.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;
using Thrift.Transport;
using TalteTor.Interfaces;
using TalteTor.Protocol.Thrift;

namespace TalteTor.Helpers
{
    public sealed class CommunicationManager : IDisposable
    {
        /// <summary>
        /// These are public and writable, and only the constructor reads them, so a change affects
        /// instances created later, not existing ones.
        /// </summary>
        public static string DEFAULT_HOST = "api.transit-feed.example";
        public static int DEFAULT_PORT = 7443;
        /// <summary>
        /// The timeout starts at MIN and each failed OpenSession multiplies it: 3000, 6000, 12000,
        /// 24000, then 30000, where it stays.
        /// </summary>
        public static int TIMEOUT_MILLISECONDS_MAX = 30000;
        public static int TIMEOUT_MILLISECONDS_MIN = 3000;
        public static int TIMEOUT_MILLISECONDS_MULTIPLIER = 2;

        /// <summary>
        /// Built on the first OpenSession and kept for the object's lifetime; CloseSession closes
        /// it but never discards it, so changes to Host, Port or certManager made after that first
        /// call do not reach the socket.
        /// </summary>
        TTransport transport = null;
        TTLSSocket socket = null;
        TProtocol protocol = null;

        /// <summary>
        /// Cached clients, created on first use once protocol exists and reused across reopens,
        /// since the protocol object never changes.
        /// </summary>
        DataService.Iface dataService;
        OnayService.Iface onayService;
        RoutingService.Iface routingService;

        int TimeoutMilliseconds { get; set; }

        public string Host { get; set; }

        public int Port { get; set; }

        /// <summary>
        /// Records the last outcome, not the live connection state: a successful open sets it, and
        /// CloseSession or any failed call clears it.
        /// </summary>
        bool sessionIsOpen = false;

        public CommunicationManager()
        {
            Host = DEFAULT_HOST;
            Port = DEFAULT_PORT;
            TimeoutMilliseconds = TIMEOUT_MILLISECONDS_MIN;
        }

        /// <summary>
        /// Closes the transport if the instance is collected without Dispose being called.
        /// </summary>
        ~CommunicationManager()
        {
            CloseSession();
        }

        public bool SessionIsOpen => transport != null && sessionIsOpen;

        /// <summary>
        /// Stays null until OpenSession has built the protocol; the multiplexed name must match the
        /// name the server registered for this service.
        /// </summary>
        DataService.Iface DataService
        {
            get
            {
                if (dataService == null && protocol != null)
                {
                    var multiplexedProtocol = new TMultiplexedProtocol(protocol, "DataService");
                    dataService = new DataService.Client(multiplexedProtocol);
                }
                return dataService;
            }
        }

        OnayService.Iface OnayService
        {
            get
            {
                if (onayService == null && protocol != null)
                {
                    var multiplexedProtocol = new TMultiplexedProtocol(protocol, "OnayService");
                    onayService = new OnayService.Client(multiplexedProtocol);
                }
                return onayService;
            }
        }

        RoutingService.Iface RoutingService
        {
            get
            {
                if (routingService == null && protocol != null)
                {
                    var multiplexedProtocol = new TMultiplexedProtocol(protocol, "RoutingService");
                    routingService = new RoutingService.Client(multiplexedProtocol);
                }
                return routingService;
            }
        }

        /// <summary>
        /// Returns whether the transport opened; on later calls it closes the existing transport,
        /// ignoring errors, and applies the current timeout to the same socket before opening
        /// again.
        /// </summary>
        public bool OpenSession(ICertificateManager certManager)
        {
            try
            {
                if (transport == null)
                {
                    socket = new TTLSSocket(Host, Port, TimeoutMilliseconds, certManager.Certificate, certManager.ServerCertificateValidator);
                    transport = new TFramedTransport(socket);
                    // Both strict flags are on, so messages are written with, and expected to
                    // carry, the versioned Thrift message header.
                    protocol = new TBinaryProtocol(transport, true, true);
                }
                else
                {
                    try { transport.Close(); } catch { }
                    socket.Timeout = TimeoutMilliseconds;
                }
                transport.Open();
                sessionIsOpen = true;
            }
            catch (Exception e)
            {
                // Any failure, including a null certManager on the first build, ends here, so the
                // next attempt runs with a longer timeout.
                sessionIsOpen = false;
                IncreaseTimeout();
                App.Trace(e.ToString());
            }
            return sessionIsOpen;
        }

        /// <summary>
        /// Nothing here lowers the timeout again, so after failures every later open keeps the
        /// larger value.
        /// </summary>
        void IncreaseTimeout()
        {
            if (TimeoutMilliseconds < TIMEOUT_MILLISECONDS_MAX)
            {
                var timeout = TimeoutMilliseconds * TIMEOUT_MILLISECONDS_MULTIPLIER;
                TimeoutMilliseconds = Math.Min(timeout, TIMEOUT_MILLISECONDS_MAX);
            }
        }

        /// <summary>
        /// Errors from Close are ignored, and transport and clients are kept so OpenSession can
        /// reopen them.
        /// </summary>
        public void CloseSession()
        {
            try
            {
                if (transport != null) transport.Close();
            }
            catch { }
            sessionIsOpen = false;
        }

        /// <summary>
        /// Returns null both when no session was ever built (DataService is null) and when the call
        /// throws; only a throw also clears SessionIsOpen.
        /// </summary>
        public List<Stop> GetStops(long since)
        {
            try
            {
                return DataService?.GetStops(since);
            }
            catch (Exception e)
            {
                sessionIsOpen = false;
                App.Trace(e.ToString());
            }
            return null;
        }

        public List<Route> GetRoutes(long since)
        {
            try
            {
                return DataService?.GetRoutes(since);
            }
            catch (Exception e)
            {
                sessionIsOpen = false;
                App.Trace(e.ToString());
            }
            return null;
        }

        public List<RoutePlan> GetRoutePlans(long since)
        {
            try
            {
                return DataService?.GetRoutePlans(since);
            }
            catch (Exception e)
            {
                sessionIsOpen = false;
                App.Trace(e.ToString());
            }
            return null;
        }

        public List<Provider> GetProviders(long since)
        {
            try
            {
                return DataService?.GetProviders(since);
            }
            catch (Exception e)
            {
                sessionIsOpen = false;
                App.Trace(e.ToString());
            }
            return null;
        }

        public List<Vehicle> GetVehicles(long since)
        {
            try
            {
                return DataService?.GetVehicles(since);
            }
            catch (Exception e)
            {
                sessionIsOpen = false;
                App.Trace(e.ToString());
            }
            return null;
        }

        public CardInfo GetCardInfo(string pan)
        {
            try
            {
                return OnayService?.GetCardInfo(pan);
            }
            catch (Exception e)
            {
                sessionIsOpen = false;
                App.Trace(e.ToString());
            }
            return null;
        }

        /// <summary>
        /// A null point throws inside the try, so the result is null and the session flag is
        /// cleared, the same as for a remote failure.
        /// </summary>
        public List<RouteOption> GetRouteOptions(Client.Models.Point startPoint, Client.Models.Point endPoint)
        {
            try
            {
                return RoutingService?.RouteByPoints(startPoint.ToTransport(), endPoint.ToTransport(), false, 5);
            }
            catch (Exception e)
            {
                sessionIsOpen = false;
                App.Trace(e.ToString());
            }
            return null;
        }

        /// <summary>
        /// Returns an empty string on an exception, but null when no protocol exists, because the
        /// null-conditional call yields null before the fallback is reached.
        /// </summary>
        public string GetPlaceInfo(Client.Models.Point point, string locale)
        {
            try
            {
                return RoutingService?.GetPlaceInfo(point.ToTransport(), locale);
            }
            catch (Exception e)
            {
                sessionIsOpen = false;
                App.Trace(e.ToString());
            }
            return string.Empty;
        }

        public List<AddressPoint> GetAddressPoints(string address, string locale, bool crossRoadsOnly)
        {
            try
            {
                return RoutingService?.GetAddressPoints(address, locale, crossRoadsOnly, 20);
            }
            catch (Exception e)
            {
                sessionIsOpen = false;
                App.Trace(e.ToString());
            }
            return null;
        }

        /// <summary>
        /// The only call that reports failure text: error gets the exception's full text, and it
        /// stays null on success or when no protocol exists.
        /// </summary>
        public List<State> GetLocations(List<int> routeIds, long locationSince, long routeStatusSince, out string error)
        {
            error = null;
            try
            {
                return DataService?.GetStatesByRoutes(routeIds, locationSince, routeStatusSince);
            }
            catch (Exception e)
            {
                sessionIsOpen = false;
                App.Trace(e.ToString());
                error = e.ToString();
            }
            return null;
        }

        /// <summary>
        /// Only closes the transport; because nothing is discarded, OpenSession can reopen the same
        /// instance afterwards.
        /// </summary>
        public void Dispose()
        {
            CloseSession();
        }
    }
}

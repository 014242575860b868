// Stands in for the members of android.location.Location and LocationManager that the app calls. The device
// has one LocationManager (Device); the starter or a test switches its providers and reports fixes, which
// reach the listeners of that provider on the main looper. DistanceBetween is Vincenty's inverse formula
// on the WGS84 ellipsoid.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Android.OS;

namespace Android.Locations
{
    public partial class Location
    {
        public Location(string provider) { Provider = provider; }

        public string Provider { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public long ElapsedRealtimeNanos { get; set; }

        /// <summary>results[0] gets the distance in metres, results[1] the initial and results[2] the final bearing.</summary>
        public static void DistanceBetween(double startLatitude, double startLongitude, double endLatitude, double endLongitude, float[] results)
        {
            if (results == null || results.Length < 1)
                throw new ArgumentException("results is null or has length < 1");
            const double a = 6378137.0, f = 1 / 298.257223563, b = a * (1 - f);
            double l = (endLongitude - startLongitude) * Math.PI / 180;
            double u1 = Math.Atan((1 - f) * Math.Tan(startLatitude * Math.PI / 180));
            double u2 = Math.Atan((1 - f) * Math.Tan(endLatitude * Math.PI / 180));
            double sinU1 = Math.Sin(u1), cosU1 = Math.Cos(u1), sinU2 = Math.Sin(u2), cosU2 = Math.Cos(u2);
            double lambda = l, sinSigma = 0, cosSigma = 1, sigma = 0, cosSqAlpha = 1, cos2SigmaM = 0, sinLambda = 0, cosLambda = 1;
            for (int i = 0; i < 20; i++)
            {
                sinLambda = Math.Sin(lambda);
                cosLambda = Math.Cos(lambda);
                double t1 = cosU2 * sinLambda, t2 = cosU1 * sinU2 - sinU1 * cosU2 * cosLambda;
                sinSigma = Math.Sqrt(t1 * t1 + t2 * t2);
                if (sinSigma == 0)
                    break;
                cosSigma = sinU1 * sinU2 + cosU1 * cosU2 * cosLambda;
                sigma = Math.Atan2(sinSigma, cosSigma);
                double sinAlpha = cosU1 * cosU2 * sinLambda / sinSigma;
                cosSqAlpha = 1 - sinAlpha * sinAlpha;
                cos2SigmaM = cosSqAlpha == 0 ? 0 : cosSigma - 2 * sinU1 * sinU2 / cosSqAlpha;
                double c = f / 16 * cosSqAlpha * (4 + f * (4 - 3 * cosSqAlpha));
                double previous = lambda;
                lambda = l + (1 - c) * f * sinAlpha * (sigma + c * sinSigma * (cos2SigmaM + c * cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM)));
                if (Math.Abs(lambda - previous) < 1e-12)
                    break;
            }
            double uSq = cosSqAlpha * (a * a - b * b) / (b * b);
            double bigA = 1 + uSq / 16384 * (4096 + uSq * (-768 + uSq * (320 - 175 * uSq)));
            double bigB = uSq / 1024 * (256 + uSq * (-128 + uSq * (74 - 47 * uSq)));
            double deltaSigma = bigB * sinSigma * (cos2SigmaM + bigB / 4 * (cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM)
                - bigB / 6 * cos2SigmaM * (-3 + 4 * sinSigma * sinSigma) * (-3 + 4 * cos2SigmaM * cos2SigmaM)));
            results[0] = (float)(b * bigA * (sigma - deltaSigma));
            if (results.Length > 1)
                results[1] = (float)(Math.Atan2(cosU2 * sinLambda, cosU1 * sinU2 - sinU1 * cosU2 * cosLambda) * 180 / Math.PI);
            if (results.Length > 2)
                results[2] = (float)(Math.Atan2(cosU1 * sinLambda, -sinU1 * cosU2 + cosU1 * sinU2 * cosLambda) * 180 / Math.PI);
        }
    }

    public partial class LocationManager
    {
        readonly object sync = new object();
        readonly HashSet<string> enabled = new HashSet<string> { GpsProvider, NetworkProvider };
        readonly List<(string Provider, ILocationListener Listener)> requests = new List<(string, ILocationListener)>();

        LocationManager() { }

        /// <summary>The device's location service, which Context.GetSystemService(LocationService) returns.</summary>
        public static LocationManager Device { get; } = new LocationManager();

        public bool IsProviderEnabled(string provider)
        {
            lock (sync)
                return enabled.Contains(provider);
        }

        /// <summary>
        /// minTime and minDistance are ignored, so every reported fix reaches the listener, and no
        /// location permission is checked; Android throws SecurityException without one.
        /// </summary>
        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
        {
            if (provider != GpsProvider && provider != NetworkProvider)
                throw new ArgumentException("provider doesn't exist: " + provider);
            lock (sync)
                if (!requests.Contains((provider, listener)))
                    requests.Add((provider, listener));
        }

        public void RemoveUpdates(ILocationListener listener)
        {
            lock (sync)
                requests.RemoveAll(r => r.Listener == listener);
        }

        ILocationListener[] ListenersOf(string provider)
        {
            lock (sync)
                return requests.Where(r => r.Provider == provider).Select(r => r.Listener).ToArray();
        }

        /// <summary>The user switches a provider on or off in the device settings.</summary>
        public void SetProviderEnabled(string provider, bool on)
        {
            lock (sync)
                if (!(on ? enabled.Add(provider) : enabled.Remove(provider)))
                    return;
            foreach (var listener in ListenersOf(provider))
                Looper.MainLooper.Post(() =>
                {
                    if (on)
                        listener.OnProviderEnabled(provider);
                    else
                        listener.OnProviderDisabled(provider);
                });
        }

        /// <summary>The provider of the location gets a fix; it is stamped with the elapsed realtime unless it has one.</summary>
        public void ReportLocation(Location location)
        {
            if (!IsProviderEnabled(location.Provider))
                return;
            if (location.ElapsedRealtimeNanos == 0)
                location.ElapsedRealtimeNanos = (long)(Stopwatch.GetTimestamp() * (1e9 / Stopwatch.Frequency));
            foreach (var listener in ListenersOf(location.Provider))
                Looper.MainLooper.Post(() => listener.OnLocationChanged(location));
        }
    }
}

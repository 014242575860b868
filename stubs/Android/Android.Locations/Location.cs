// Stands in for android.location: Location, LocationManager and ILocationListener. The device position
// is fed by the host or a test.
using Android.OS;
using Android.Runtime;

namespace Android.Locations
{
    public enum Availability
    {
    }

    public interface ILocationListener : IJavaObject
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
        void OnStatusChanged(string provider, Availability status, Bundle extras);
    }

    public partial class Location : Java.Lang.Object
    {
    }

    public partial class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";
    }
}

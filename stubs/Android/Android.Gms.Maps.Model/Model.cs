// Stands in for com.google.android.gms.maps.model: positions, markers, polylines, circles, camera
// positions and icons as plain values that the map keeps.
namespace Android.Gms.Maps.Model
{
    public partial class LatLng : Java.Lang.Object
    {
        public LatLng(double latitude, double longitude)
        {
            // Both values are stored as given; Android clamps latitude to -90..90 and wraps
            // longitude, so (0, 190) becomes (0, -170) there.
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }
    }

    public partial class LatLngBounds : Java.Lang.Object
    {
        public partial class Builder : Java.Lang.Object
        {
        }
    }

    public partial class Marker : Java.Lang.Object
    {
    }

    public partial class MarkerOptions : Java.Lang.Object
    {
    }

    public partial class Polyline : Java.Lang.Object
    {
    }

    public partial class PolylineOptions : Java.Lang.Object
    {
    }

    public partial class Circle : Java.Lang.Object
    {
    }

    public partial class CircleOptions : Java.Lang.Object
    {
    }

    public partial class BitmapDescriptor : Java.Lang.Object
    {
    }

    public static partial class BitmapDescriptorFactory
    {
    }

    public partial class CameraPosition : Java.Lang.Object
    {
    }

    public partial class MapStyleOptions : Java.Lang.Object
    {
    }
}

namespace Android.Gms.Maps
{
    public partial class CameraUpdate : Java.Lang.Object
    {
    }

    public static partial class CameraUpdateFactory
    {
    }

    public partial class Projection : Java.Lang.Object
    {
    }

    public partial class UiSettings : Java.Lang.Object
    {
    }
}

// Stands in for com.google.android.gms.maps (GoogleMap, SupportMapFragment, IOnMapReadyCallback): the map
// keeps what is put on it; nothing is drawn. GetMapAsync calls OnMapReady on the main looper.
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Gms.Maps
{
    public interface IOnMapReadyCallback : IJavaObject
    {
        void OnMapReady(GoogleMap googleMap);
    }

    public partial class GoogleMap : Java.Lang.Object
    {
        public interface IOnCameraIdleListener : IJavaObject
        {
            void OnCameraIdle();
        }

        public interface IOnCameraMoveListener : IJavaObject
        {
            void OnCameraMove();
        }

        public interface IOnMarkerClickListener : IJavaObject
        {
            bool OnMarkerClick(Marker marker);
        }

        public interface IOnMapClickListener : IJavaObject
        {
            void OnMapClick(LatLng point);
        }

        public interface IOnMapLongClickListener : IJavaObject
        {
            void OnMapLongClick(LatLng point);
        }

        public interface IInfoWindowAdapter : IJavaObject
        {
            View GetInfoContents(Marker marker);
            View GetInfoWindow(Marker marker);
        }
    }

    public partial class SupportMapFragment : Android.Support.V4.App.Fragment
    {
        readonly GoogleMap map = new GoogleMap();

        /// <summary>The map the fragment shows, for a test to read.</summary>
        public GoogleMap Map => map;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => new Android.Widget.FrameLayout(Activity);

        public void GetMapAsync(IOnMapReadyCallback callback) => Looper.MainLooper.Post(() => callback.OnMapReady(map));
    }
}

/*
 * Callbacks from a map: camera bearing changes, taps with their LatLng position, and a signal that
 * map data has finished loading.
 */
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Views;
using Android.Widget;
using Com.Vellevio.Shaperipplelibrary;
using global::TalteTor.Adapters;

namespace TalteTor.Fragments
{
    public interface IMapListener
    {
        void OnCameraBearingChange(float cameraBearing);
        void OnMapClick(LatLng point);
        void OnMapDataLoaded();
    }
}

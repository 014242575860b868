/*
 * Gives Google Maps a custom info window for stop markers. GetInfoWindow inflates stop_info_window
 * and, when the marker's Tag holds a StopInfoMarkerInfo, fills in the stop name. Because
 * GetInfoWindow always returns a view, Maps doesn't use GetInfoContents in practice.
 */
using Android.App;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Widget;
using TalteTor.Client.Models;
using System;
using Android.Views;
using Android.Runtime;

namespace TalteTor.Adapters
{
    public class StopInfoWindowAdapter : Java.Lang.Object, GoogleMap.IInfoWindowAdapter
    {
        private Activity Context { get; set; }

        public StopInfoWindowAdapter(Activity context)
        {
            Context = context;
        }

        public View GetInfoContents(Marker marker)
        {
            return null;
        }

        public View GetInfoWindow(Marker marker)
        {
            View view = Context.LayoutInflater.Inflate(Resource.Layout.stop_info_window, null);
            // A marker without a tag yields null, and the window is then shown with the layout's
            // default text.
            var info = (StopInfoMarkerInfo)marker.Tag;
            if (info != null)
            {
                TextView nameView = (TextView)view.FindViewById(Resource.Id.stopName);
                nameView.Text = info.Name;
            }
            return view;
        }
    }
}

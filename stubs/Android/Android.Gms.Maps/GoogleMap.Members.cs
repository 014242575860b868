// Stands in for the members of com.google.android.gms.maps.GoogleMap, CameraUpdate(Factory), Projection and
// UiSettings that the app calls. The map keeps its markers, polylines, circles, style and camera; the camera
// maps to screen points by the Web Mercator projection over the display. A test raises the user's map,
// long and marker clicks and camera gestures; the camera listeners run on the main looper.
using System;
using System.Collections.Generic;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Runtime;

namespace Android.Gms.Maps
{
    public partial class GoogleMap
    {
        public const float MaxZoom = 21;

        readonly List<Marker> markers = new List<Marker>();
        readonly List<Polyline> polylines = new List<Polyline>();
        readonly List<Circle> circles = new List<Circle>();
        IOnCameraIdleListener cameraIdleListener;
        IOnCameraMoveListener cameraMoveListener;
        IOnMarkerClickListener markerClickListener;
        IOnMapClickListener mapClickListener;
        IOnMapLongClickListener mapLongClickListener;
        float minZoom = 2;

        public IReadOnlyList<Marker> Markers => markers;
        public IReadOnlyList<Polyline> Polylines => polylines;
        public MapStyleOptions MapStyle { get; private set; }

        public CameraPosition CameraPosition { get; private set; } = new CameraPosition(new LatLng(0, 0), 2, 0, 0);

        public UiSettings UiSettings { get; } = new UiSettings();

        public Projection Projection => new Projection(CameraPosition);

        public Marker AddMarker(MarkerOptions options)
        {
            var marker = new Marker(this, options);
            markers.Add(marker);
            return marker;
        }

        public Polyline AddPolyline(PolylineOptions options)
        {
            var polyline = new Polyline(this, options);
            polylines.Add(polyline);
            return polyline;
        }

        public Circle AddCircle(CircleOptions options)
        {
            var circle = new Circle(this, options);
            circles.Add(circle);
            return circle;
        }

        /// <summary>Removes every marker, polyline and circle.</summary>
        public void Clear()
        {
            markers.Clear();
            polylines.Clear();
            circles.Clear();
        }

        internal void Remove(Marker marker) => markers.Remove(marker);
        internal void Remove(Polyline polyline) => polylines.Remove(polyline);
        internal void Remove(Circle circle) => circles.Remove(circle);

        /// <summary>Takes the style when its JSON parses, as the map does; false otherwise.</summary>
        public bool SetMapStyle(MapStyleOptions style)
        {
            try
            {
                if (style != null)
                    System.Text.Json.JsonDocument.Parse(style.Json).Dispose();
            }
            catch (System.Text.Json.JsonException)
            {
                return false;
            }
            MapStyle = style;
            return true;
        }

        public void SetMinZoomPreference(float minZoomPreference)
        {
            minZoom = minZoomPreference;
            if (CameraPosition.Zoom < minZoom)
                SetCamera(CameraPosition);
        }

        public void SetOnCameraIdleListener(IOnCameraIdleListener listener) => cameraIdleListener = listener;
        public void SetOnCameraMoveListener(IOnCameraMoveListener listener) => cameraMoveListener = listener;
        public void SetOnMarkerClickListener(IOnMarkerClickListener listener) => markerClickListener = listener;
        public void SetOnMapClickListener(IOnMapClickListener listener) => mapClickListener = listener;
        public void SetOnMapLongClickListener(IOnMapLongClickListener listener) => mapLongClickListener = listener;

        /// <summary>Moves the camera at once; the move and idle listeners hear of it on the looper.</summary>
        public void MoveCamera(CameraUpdate update)
        {
            SetCamera(update.Apply(this));
            Looper.MainLooper.Post(CameraMoved);
        }

        /// <summary>The camera reaches the new position when the animation has run, on the looper.</summary>
        public void AnimateCamera(CameraUpdate update)
        {
            var target = update.Apply(this);
            Looper.MainLooper.Post(() =>
            {
                SetCamera(target);
                CameraMoved();
            });
        }

        void SetCamera(CameraPosition position)
        {
            var zoom = Math.Max(minZoom, Math.Min(MaxZoom, position.Zoom));
            CameraPosition = new CameraPosition(position.Target, zoom, position.Tilt, position.Bearing);
        }

        void CameraMoved()
        {
            cameraMoveListener?.OnCameraMove();
            cameraIdleListener?.OnCameraIdle();
        }

        /// <summary>The user taps the map where no marker is.</summary>
        public void RaiseMapClick(LatLng point) => mapClickListener?.OnMapClick(point);

        /// <summary>The user presses the map long.</summary>
        public void RaiseMapLongClick(LatLng point) => mapLongClickListener?.OnMapLongClick(point);

        /// <summary>The user taps a marker; unless the listener consumes it the camera centres on the marker.</summary>
        public void RaiseMarkerClick(Marker marker)
        {
            if (!markers.Contains(marker))
                throw new ArgumentException("The marker is not on the map", nameof(marker));
            if (markerClickListener?.OnMarkerClick(marker) != true)
                AnimateCamera(CameraUpdateFactory.NewCameraPosition(new CameraPosition(marker.Position, CameraPosition.Zoom, CameraPosition.Tilt, CameraPosition.Bearing)));
        }
    }

    /// <summary>Layouts name the fragment by its Java class.</summary>
    [Register("com/google/android/gms/maps/SupportMapFragment")]
    public partial class SupportMapFragment
    {
    }

    public partial class CameraUpdate
    {
        readonly Func<GoogleMap, CameraPosition> apply;

        internal CameraUpdate(Func<GoogleMap, CameraPosition> apply) { this.apply = apply; }

        internal CameraPosition Apply(GoogleMap map) => apply(map);
    }

    public static partial class CameraUpdateFactory
    {
        public static CameraUpdate NewCameraPosition(CameraPosition cameraPosition) => new CameraUpdate(map => cameraPosition);

        /// <summary>The camera, north up, that shows the bounds inside the display less the padding.</summary>
        public static CameraUpdate NewLatLngBounds(LatLngBounds bounds, int padding)
        {
            return new CameraUpdate(map =>
            {
                var metrics = Android.Content.Res.Resources.System.DisplayMetrics;
                var (west, north) = Projection.World(new LatLng(bounds.Northeast.Latitude, bounds.Southwest.Longitude));
                var (east, south) = Projection.World(new LatLng(bounds.Southwest.Latitude, bounds.Northeast.Longitude));
                if (east < west)
                    east += 1;
                double width = Math.Max(1, metrics.WidthPixels - 2 * padding), height = Math.Max(1, metrics.HeightPixels - 2 * padding);
                double spanX = east - west, spanY = south - north;
                double scale = Math.Min(spanX > 0 ? width / spanX : double.MaxValue, spanY > 0 ? height / spanY : double.MaxValue);
                var zoom = scale == double.MaxValue ? GoogleMap.MaxZoom : (float)Math.Log2(scale / (Projection.TileSize * metrics.Density));
                return new CameraPosition(Projection.FromWorld((west + east) / 2, (north + south) / 2), zoom, 0, 0);
            });
        }
    }

    public partial class Projection
    {
        internal const double TileSize = 256;
        readonly CameraPosition camera;

        internal Projection(CameraPosition camera) { this.camera = camera; }

        /// <summary>Web Mercator world coordinates, 0..1 from west to east and from north to south.</summary>
        internal static (double X, double Y) World(LatLng point)
        {
            double sin = Math.Sin(point.Latitude * Math.PI / 180);
            return ((point.Longitude + 180) / 360, 0.5 - Math.Log((1 + sin) / (1 - sin)) / (4 * Math.PI));
        }

        internal static LatLng FromWorld(double x, double y)
        {
            double latitude = 90 - 360 * Math.Atan(Math.Exp((y - 0.5) * 2 * Math.PI)) / Math.PI;
            return new LatLng(latitude, x * 360 - 180);
        }

        /// <summary>The display pixel of a position; the camera target is the centre of the display.</summary>
        public Android.Graphics.Point ToScreenLocation(LatLng location)
        {
            var metrics = Android.Content.Res.Resources.System.DisplayMetrics;
            double scale = TileSize * metrics.Density * Math.Pow(2, camera.Zoom);
            var (x, y) = World(location);
            var (cx, cy) = World(camera.Target);
            double dx = (x - cx) * scale, dy = (y - cy) * scale;
            double angle = -camera.Bearing * Math.PI / 180;
            return new Android.Graphics.Point(
                (int)Math.Round(metrics.WidthPixels / 2.0 + dx * Math.Cos(angle) - dy * Math.Sin(angle)),
                (int)Math.Round(metrics.HeightPixels / 2.0 + dx * Math.Sin(angle) + dy * Math.Cos(angle)));
        }
    }

    public partial class UiSettings
    {
        public bool CompassEnabled { get; set; } = true;
        public bool ZoomControlsEnabled { get; set; }
        public bool MapToolbarEnabled { get; set; } = true;
    }
}

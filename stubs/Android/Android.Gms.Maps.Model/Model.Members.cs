// Stands in for the members of com.google.android.gms.maps.model that the app calls: a marker, polyline or
// circle keeps its settings and belongs to the map it was added to until it is removed; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Gms.Maps;
using Android.Graphics;

namespace Android.Gms.Maps.Model
{
    public partial class LatLng
    {
        public override bool Equals(object obj) => obj is LatLng other && other.Latitude == Latitude && other.Longitude == Longitude;

        public override int GetHashCode() => HashCode.Combine(Latitude, Longitude);

        public override string ToString() => $"lat/lng: ({Latitude},{Longitude})";
    }

    public partial class LatLngBounds
    {
        public LatLngBounds(LatLng southwest, LatLng northeast)
        {
            Southwest = southwest;
            Northeast = northeast;
        }

        public LatLng Southwest { get; }
        public LatLng Northeast { get; }

        public partial class Builder
        {
            readonly List<LatLng> points = new List<LatLng>();

            public Builder Include(LatLng point)
            {
                points.Add(point);
                return this;
            }

            /// <summary>Throws, as Android does, when no point was included.</summary>
            public LatLngBounds Build()
            {
                if (points.Count == 0)
                    throw new InvalidOperationException("no included points");
                // Plain minimum and maximum ignore the antimeridian. Points at longitudes 170 and
                // -170 give -170 to 170 here, a 340-degree box. Android's builder takes the
                // narrower 20-degree span from 170 eastward to -170.
                return new LatLngBounds(new LatLng(points.Min(p => p.Latitude), points.Min(p => p.Longitude)),
                    new LatLng(points.Max(p => p.Latitude), points.Max(p => p.Longitude)));
            }
        }
    }

    public partial class BitmapDescriptor
    {
        /// <summary>The image: a bitmap, or a drawable resource id.</summary>
        public Bitmap Bitmap { get; internal set; }
        public int ResourceId { get; internal set; }
    }

    public static partial class BitmapDescriptorFactory
    {
        public static BitmapDescriptor FromBitmap(Bitmap image) => new BitmapDescriptor { Bitmap = image ?? throw new ArgumentNullException(nameof(image)) };

        public static BitmapDescriptor FromResource(int resourceId) => new BitmapDescriptor { ResourceId = resourceId };
    }

    public partial class MarkerOptions
    {
        public LatLng Position { get; private set; }
        public BitmapDescriptor Icon { get; private set; }
        public float AnchorU { get; private set; } = 0.5f;
        public float AnchorV { get; private set; } = 1f;
        public float Rotation { get; private set; }
        public bool IsFlat { get; private set; }

        public MarkerOptions SetPosition(LatLng position) { Position = position; return this; }
        public MarkerOptions SetIcon(BitmapDescriptor icon) { Icon = icon; return this; }
        public MarkerOptions SetRotation(float rotation) { Rotation = rotation; return this; }
        public MarkerOptions Flat(bool flat) { IsFlat = flat; return this; }

        public MarkerOptions Anchor(float u, float v)
        {
            AnchorU = u;
            AnchorV = v;
            return this;
        }
    }

    public partial class Marker
    {
        readonly GoogleMap map;

        internal Marker(GoogleMap map, MarkerOptions options)
        {
            this.map = map;
            Position = options.Position ?? throw new ArgumentException("no position", nameof(options));
            Icon = options.Icon;
            AnchorU = options.AnchorU;
            AnchorV = options.AnchorV;
            Rotation = options.Rotation;
            IsFlat = options.IsFlat;
        }

        public LatLng Position { get; set; }
        public Java.Lang.Object Tag { get; set; }
        public bool Visible { get; set; } = true;
        public float ZIndex { get; set; }
        public float Rotation { get; set; }
        public BitmapDescriptor Icon { get; private set; }
        public float AnchorU { get; }
        public float AnchorV { get; }
        public bool IsFlat { get; }

        public void SetIcon(BitmapDescriptor icon) => Icon = icon;

        public void Remove() => map.Remove(this);
    }

    public partial class PolylineOptions
    {
        public IList<LatLng> Points { get; } = new List<LatLng>();
        public int Color { get; private set; } = unchecked((int)0xff000000);
        public float Width { get; private set; } = 10;
        public float ZIndex { get; private set; }

        public PolylineOptions Add(LatLng point) { Points.Add(point); return this; }
        public PolylineOptions InvokeColor(int color) { Color = color; return this; }
        public PolylineOptions InvokeWidth(float width) { Width = width; return this; }
        public PolylineOptions InvokeZIndex(float zIndex) { ZIndex = zIndex; return this; }
    }

    public partial class Polyline
    {
        readonly GoogleMap map;

        internal Polyline(GoogleMap map, PolylineOptions options)
        {
            this.map = map;
            Points = options.Points.ToList();
            Color = options.Color;
            Width = options.Width;
            ZIndex = options.ZIndex;
        }

        /// <summary>
        /// The setter keeps the list it is given, so later edits to that list show here; Android's
        /// setPoints copies the points.
        /// </summary>
        public IList<LatLng> Points { get; set; }
        public int Color { get; set; }
        public float Width { get; set; }
        public float ZIndex { get; set; }
        public bool Visible { get; set; } = true;

        public void Remove() => map.Remove(this);
    }

    public partial class CircleOptions
    {
        public LatLng Center { get; private set; }
        public double Radius { get; private set; }
        public int StrokeColor { get; private set; } = unchecked((int)0xff000000);
        public float StrokeWidth { get; private set; } = 10;
        public float ZIndex { get; private set; }

        public CircleOptions InvokeCenter(LatLng center) { Center = center; return this; }
        public CircleOptions InvokeRadius(double radius) { Radius = radius; return this; }
        public CircleOptions InvokeStrokeColor(int color) { StrokeColor = color; return this; }
        public CircleOptions InvokeStrokeWidth(float width) { StrokeWidth = width; return this; }
        public CircleOptions InvokeZIndex(float zIndex) { ZIndex = zIndex; return this; }
    }

    public partial class Circle
    {
        readonly GoogleMap map;

        internal Circle(GoogleMap map, CircleOptions options)
        {
            this.map = map;
            Center = options.Center ?? throw new ArgumentException("no center", nameof(options));
            Radius = options.Radius;
            StrokeColor = options.StrokeColor;
            StrokeWidth = options.StrokeWidth;
            ZIndex = options.ZIndex;
        }

        public LatLng Center { get; set; }
        public double Radius { get; set; }
        public int StrokeColor { get; set; }
        public float StrokeWidth { get; set; }
        public float ZIndex { get; set; }
        public bool Visible { get; set; } = true;

        public void Remove() => map.Remove(this);
    }

    public partial class CameraPosition
    {
        public CameraPosition(LatLng target, float zoom, float tilt, float bearing)
        {
            Target = target ?? throw new ArgumentNullException(nameof(target));
            Zoom = zoom;
            // Tilt is taken unchecked; Android's CameraPosition throws IllegalArgumentException
            // for a tilt outside 0 to 90.
            Tilt = tilt;
            Bearing = ((bearing % 360) + 360) % 360;
        }

        public LatLng Target { get; }
        public float Zoom { get; }
        public float Tilt { get; }
        public float Bearing { get; }

        public static Builder InvokeBuilder() => new Builder();

        public sealed class Builder : Java.Lang.Object
        {
            LatLng target;
            float zoom, tilt, bearing;

            public Builder Target(LatLng location) { target = location; return this; }
            public Builder Zoom(float value) { zoom = value; return this; }
            public Builder Tilt(float value) { tilt = value; return this; }
            public Builder Bearing(float value) { bearing = value; return this; }

            public CameraPosition Build() => new CameraPosition(target, zoom, tilt, bearing);
        }
    }

    public partial class MapStyleOptions
    {
        public MapStyleOptions(string json) { Json = json; }

        public string Json { get; }

        /// <summary>Reads the style JSON from a raw resource; a missing resource fails as on Android.</summary>
        public static MapStyleOptions LoadRawResourceStyle(Android.Content.Context context, int resourceId)
        {
            using (var reader = new System.IO.StreamReader(context.Resources.OpenRawResource(resourceId)))
                return new MapStyleOptions(reader.ReadToEnd());
        }
    }
}

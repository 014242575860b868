/*
 * Builds and draws one transit route on a Google map. One Init turns both directions of a Route
 * into per-direction stop lists and polyline points. The other Init keeps only the chosen stretch
 * of one direction and puts the rest into auxiliary polylines. DrawStops creates stop and label
 * markers on its first call and only restyles them after that. Icons are rasterized once by
 * InitStopBitmapDescriptors and picked by GetStopIcon from zoom level, selection, control status
 * and common-stop status. SelectedStopId drives z-order, icon size and label visibility, and
 * EraseStopMarkers and EraseRouteLines empty the marker and line state so the next draw rebuilds
 * it.
 */
namespace TalteTor.Client.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Android.Gms.Maps.Model;
    using Android.Graphics;
    using Android.Content;
    using Android.Graphics.Drawables;
    using Android.Support.V4.Content;
    using TalteTor.UIHelpers;
    using TalteTor.Helpers;
    using XnaGeometry;

    public class RouteMapView : RouteView
    {
        /// <summary>
        /// Outer list is indexed by direction (0 or 1), inner lists hold stops in travel order;
        /// GetStop, GetNearestStopId and DrawStops all read Stops[Direction].
        /// </summary>
        public List<List<StopLocalized>> Stops { get; set; }
        /// <summary>
        /// One PolylineOptions per direction; Init fills the point lists, skipping consecutive
        /// duplicate points.
        /// </summary>
        public List<PolylineOptions> LineOptions { get; set; }
        /// <summary>
        /// Filled only by the option-item Init: the first entry collects points before the chosen
        /// stretch, and each later entry collects points after a stretch ends.
        /// </summary>
        public List<PolylineOptions> AuxLineOptions { get; set; }
        public List<PolylineOptions> ArrLineOptions { get; set; }
        /// <summary>
        /// Every marker here carries a StopMarkerInfo in Tag with IsLabel false; the lookups cast
        /// Tag without checks, so markers added from elsewhere must carry the same tag type.
        /// </summary>
        public List<Marker> StopMarkers;
        /// <summary>
        /// Text label markers, tagged like StopMarkers but with IsLabel true; only stops with a
        /// non-empty name get one.
        /// </summary>
        public List<Marker> StopNameMarkers;
        public List<Polyline> AuxLines { get; set; }
        public Polyline Line { get; set; }
        public Paint Paint { get; private set; }

        /// <summary>
        /// Rasterized stop icons in three sizes (normal, mini, selected/large) and four fills
        /// (white, control, control for reddish routes, transit); all are created by
        /// InitStopBitmapDescriptors, and the transit ones stay null while TransitRouteColor is 0.
        /// </summary>
        private BitmapDescriptor stopBitmapDescriptor;
        private BitmapDescriptor stopMiniBitmapDescriptor;
        private BitmapDescriptor stopSelectedBitmapDescriptor;
        private BitmapDescriptor stopControlBitmapDescriptor;
        private BitmapDescriptor stopControlMiniBitmapDescriptor;
        private BitmapDescriptor stopControlSelectedBitmapDescriptor;
        private BitmapDescriptor stopControlInvBitmapDescriptor;
        private BitmapDescriptor stopControlMiniInvBitmapDescriptor;
        private BitmapDescriptor stopControlSelectedInvBitmapDescriptor;
        private BitmapDescriptor stopTransitBitmapDescriptor;
        private BitmapDescriptor stopTransitMiniBitmapDescriptor;
        private BitmapDescriptor stopTransitSelectedBitmapDescriptor;

        private Route Route { get; set; }
        /// <summary>
        /// Fill colour for transit (common) stop icons; 0 means none is set, and GetStopIcon then
        /// falls back to the white icons.
        /// </summary>
        public int TransitRouteColor { get; set; }
        /// <summary>
        /// 0 means no stop is selected; DeselectStop treats any positive id as a selection.
        /// </summary>
        public int SelectedStopId { get; private set; }
        public StopLocalized SelectedStop { get; private set; }

        /// <summary>
        /// Stops and LineOptions start empty rather than null, so code that counts them is safe
        /// before Init; AuxLineOptions and AuxLines stay null.
        /// </summary>
        public RouteMapView()
        {
            this.Stops = new List<List<StopLocalized>>();
            this.LineOptions = new List<PolylineOptions>();
            this.StopMarkers = new List<Marker>();
            this.StopNameMarkers = new List<Marker>();
        }

        /// <summary>
        /// Copies only the RouteView fields; EndStops is the same list object, not a copy, and no
        /// stops or lines are built until Init runs.
        /// </summary>
        public RouteMapView(RouteView routeView) : this()
        {
            Id = routeView.Id;
            Type = routeView.Type;
            Name = routeView.Name;
            Color = routeView.Color;
            Direction = routeView.Direction;
            this.EndStops = routeView.EndStops;
        }

        /// <summary>
        /// Shallow copy: the lists are new, but they hold the same Marker objects and the same
        /// inner stop lists, so removing a marker through one instance removes it for both. Icons,
        /// Paint, Line, AuxLineOptions and selection are not copied, so DrawStops rebuilds the
        /// icons on first use.
        /// </summary>
        public RouteMapView(RouteMapView routeMapView) : this()
        {
            Id = routeMapView.Id;
            Type = routeMapView.Type;
            Name = routeMapView.Name;
            Color = routeMapView.Color;
            Direction = routeMapView.Direction;
            EndStops = new List<StopView>(routeMapView.EndStops);
            this.LineOptions = new List<PolylineOptions>(routeMapView.LineOptions);
            this.StopMarkers = new List<Marker>(routeMapView.StopMarkers);
            this.StopNameMarkers = new List<Marker>(routeMapView.StopNameMarkers);

            if (routeMapView.Stops != null)
            {
                foreach (var v in routeMapView.Stops)
                {
                    this.Stops.Add(v);
                }
            }
            Route = routeMapView.Route;
            IsInitialized = routeMapView.IsInitialized;
        }



        /// <summary>
        /// Builds both directions from the route, naming stops from stopMap when given and from the
        /// segment names otherwise. Any exception is swallowed and leaves IsInitialized false, with
        /// Stops and LineOptions possibly partly filled.
        /// </summary>
        public void Init(Route route, Dictionary<int, string> stopMap = null)
        {
            // Reset first, so an early return (null route, or not exactly two directions) or a
            // caught exception reports the view as not initialized.
            IsInitialized = false;

            if (route != null)
            {
                try
                {
                    Id = route.Id;
                    Name = route.Name;
                    Color = route.Color;
                    Paint = new Paint()
                    {
                        Color = new Android.Graphics.Color(route.Color)
                    };
                    // The filter multiplies drawn colours by the route colour, tinting whatever
                    // this Paint draws, such as the direction arrow icon built from it.
                    Paint.SetColorFilter(new LightingColorFilter(Paint.Color, 1));

                    Stops = new List<List<StopLocalized>>();
                    LineOptions = new List<PolylineOptions>();

                    Point prev = null;

                    if (route.Directions != null)
                    {
                        // Only routes with exactly two directions are built; any other count
                        // leaves Stops empty, Route unset and IsInitialized false.
                        if (route.Directions.Count == 2)
                        {
                            for (int i = 0; i < 2; i++)
                            {
                                // prev is reset per direction so duplicate filtering never
                                // compares across directions.
                                prev = null;
                                var stops = new List<StopLocalized>();
                                Stops.Add(stops);
                                var lineOptions = new PolylineOptions();
                                LineOptions.Add(lineOptions);

                                var dir = route.Directions[i];
                                // The start stop sits on the first point of the first segment; an
                                // empty Segments list throws here and ends in the catch.
                                Point lastPoint = dir.Segments[0].Points.First();

                                // The two branches differ only in where stop names come from:
                                // stopMap (missing ids become an empty string) or the route's own
                                // StartStopName/EndStopName.
                                if (stopMap != null)
                                {
                                    stops.Add(new StopLocalized()
                                    {
                                        Id = dir.StartStopId,
                                        Name = stopMap.GetValueOrDefault(dir.StartStopId) ?? string.Empty,
                                        X = lastPoint.X,
                                        Y = lastPoint.Y
                                    });

                                    foreach (var s in route.Directions[i].Segments)
                                    {
                                        for (var n = 0; n < s.Points.Count; n++)
                                        {
                                            // In the second direction the first point of every
                                            // segment is dropped; in the first direction all
                                            // points are kept, and consecutive duplicates are
                                            // filtered in both.
                                            if (i > 0 && n == 0)
                                                continue;

                                            var p = s.Points[n];

                                            if (prev == null || !prev.Equals(p))
                                            {
                                                lineOptions.Add(new LatLng(p.Y, p.X));
                                            }
                                            prev = p;
                                        }

                                        // Each segment contributes its end stop at its last point,
                                        // so a direction with k segments yields k + 1 stops; a
                                        // segment without points adds no stop.
                                        lastPoint = s.Points.LastOrDefault();
                                        if (lastPoint != null)
                                        {
                                            stops.Add(new StopLocalized()
                                            {
                                                Id = s.EndStopId,
                                                Name = stopMap.GetValueOrDefault(s.EndStopId) ?? string.Empty,
                                                X = lastPoint.X,
                                                Y = lastPoint.Y
                                            });
                                        }
                                    }
                                }
                                else
                                {
                                    stops.Add(new StopLocalized()
                                    {
                                        Id = dir.StartStopId,
                                        Name = dir.StartStopName,
                                        X = lastPoint.X,
                                        Y = lastPoint.Y
                                    });

                                    foreach (var s in route.Directions[i].Segments)
                                    {
                                        for (var n = 0; n < s.Points.Count; n++)
                                        {
                                            if (i > 0 && n == 0)
                                                continue;

                                            var p = s.Points[n];

                                            if (prev == null || !prev.Equals(p))
                                            {
                                                lineOptions.Add(new LatLng(p.Y, p.X));
                                            }
                                            prev = p;
                                        }

                                        lastPoint = s.Points.LastOrDefault();
                                        if (lastPoint != null)
                                        {
                                            stops.Add(new StopLocalized()
                                            {
                                                Id = s.EndStopId,
                                                Name = s.EndStopName,
                                                X = lastPoint.X,
                                                Y = lastPoint.Y
                                            });
                                        }
                                    }
                                }
                            }

                            // The start stop is always added, so this holds whenever both
                            // directions were built without an exception.
                            IsInitialized = (Stops != null && Stops.Count == 2 && Stops[0].Count > 0 && Stops[1].Count > 0);
                            Route = route;
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Builds only optionItem.Direction, keeping the stretch from optionItem.StartStopId to
        /// optionItem.EndStopId as the main line and the parts before and after it as auxiliary
        /// lines. Direction must be 0 or 1 because the lists below have two slots; any other value
        /// throws and is swallowed.
        /// </summary>
        public void Init(Route route, RouteOptionItem optionItem, Dictionary<int, string> stopMap)
        {
            IsInitialized = false;

            if (route != null && optionItem != null)
            {
                try
                {
                    Id = optionItem.RouteId;
                    Name = route.Name;
                    Color = route.Color;
                    Type = route.Type;
                    Direction = optionItem.Direction;
                    Paint = new Paint() { Color = new Android.Graphics.Color(route.Color) };
                    Paint.SetColorFilter(new LightingColorFilter(Paint.Color, 1));
                    Stops = new List<List<StopLocalized>>()
                    {
                        new List<StopLocalized>(),
                        new List<StopLocalized>()
                    };
                    LineOptions = new List<PolylineOptions>()
                    {
                        new PolylineOptions(),
                        new PolylineOptions()
                    };
                    AuxLineOptions = new List<PolylineOptions>()
                    {
                        new PolylineOptions()
                    };

                    // work is true while inside the chosen stretch; i points at the AuxLineOptions
                    // entry that receives points outside it.
                    var work = false;
                    var i = 0;

                    foreach (var s in route.Directions[Direction].Segments)
                    {
                        // The stretch begins at the first segment whose start stop matches; later
                        // matches of the same id are ignored because work is already true.
                        if (!work && s.StartStopId == optionItem.StartStopId)
                        {
                            work = true;
                        }

                        foreach (var p in s.Points)
                        {
                            if (work)
                            {
                                LineOptions[Direction].Add(new LatLng(p.Y, p.X));
                            }
                            else
                            {
                                AuxLineOptions[i].Add(new LatLng(p.Y, p.X));
                            }
                        }

                        // Every segment inside the stretch adds its start stop, and the closing
                        // segment also adds its end stop. Example: segments A→B, B→C, C→D with
                        // start B and end C give stops B and C, with A→B and C→D in two auxiliary
                        // lines.
                        if (work)
                        {
                            Point p = s.Points.FirstOrDefault();
                            var stop = new StopLocalized()
                            {
                                Id = s.StartStopId,
                                Name = stopMap.GetValueOrDefault(s.StartStopId) ?? string.Empty,
                                X = p.X,
                                Y = p.Y
                            };

                            Stops[Direction].Add(stop);

                            if (s.EndStopId == optionItem.EndStopId)
                            {
                                p = s.Points.Last();
                                Stops[Direction].Add(
                                    new StopLocalized()
                                    {
                                        Id = s.EndStopId,
                                        Name = stopMap.GetValueOrDefault(s.EndStopId) ?? string.Empty,
                                        X = p.X,
                                        Y = p.Y
                                    });
                                // Leaving the stretch opens a new auxiliary polyline, so points
                                // after the stretch are not joined to points before it.
                                work = false;
                                AuxLineOptions.Add(new PolylineOptions());
                                i = AuxLineOptions.Count - 1;
                            }
                        }
                    }

                    // If the start stop was never found, the list is empty, First() throws
                    // InvalidOperationException, and the catch leaves IsInitialized false.
                    var firstStop = Stops[Direction].First();
                    var lastStop = Stops[Direction].Last();

                    EndStops = new List<StopView>()
                    {
                        new StopView(),
                        new StopView()
                    };
                    // The start end stop is the first collected stop. The opposite slot holds the
                    // end of the chosen part, not of the route.
                    EndStops[Direction].Id = firstStop.Id;
                    EndStops[Direction].Name = firstStop.Name;
                    EndStops[OppositeDirection].Id = lastStop.Id;
                    EndStops[OppositeDirection].Name = lastStop.Name;

                    Route = route;
                    IsInitialized = Stops[Direction].Count > 0;

                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns flat arrow markers beside long segments of the current direction. It returns an
        /// empty list unless Init succeeded, and the caller adds the returned options to the map.
        /// </summary>
        public List<MarkerOptions> GetDirectionArrows(float zoom, float bearing)
        {
            var markers = new List<MarkerOptions>();

            if (this.Route != null && IsInitialized)
            {
                // Segments shorter than minSegmentLength never get an arrow, and after an arrow at
                // least minSegmentDistance of route must pass before the next, counting from the
                // middle of the arrowed segment.
                var minSegmentLength = 500;
                var minSegmentDistance = 2000;
                var prevDistance = 0;
                var icon = RouteMap.GetArrowIcon(this.Paint);

                double offset = 0.0009; // смещение от оси сегмента при постановке маркера

                // Lower zoom shows a larger area, so the sideways shift grows as zoom drops.
                // Example: zoom 12.5 gives 4 × 0.0009 = 0.0036, halved below to 0.0018 coordinate
                // units.
                double zoomOffset = offset;
                if (zoom < 11f)
                    zoomOffset = 6d * offset;
                else if (zoom < 12f)
                    zoomOffset = 5d * offset;
                else if (zoom < 13f)
                    zoomOffset = 4d * offset;
                else if (zoom < 14f)
                    zoomOffset = 3d * offset;
                else if (zoom < 15f)
                    zoomOffset = 1.5 * offset;
                else if (zoom < 16f)
                    zoomOffset = offset;
                else if (zoom < 18f)
                    zoomOffset = offset;
                else
                    zoomOffset = 0.5 * offset;

                zoomOffset *= 0.5;

                foreach (var segment in this.Route.Directions[Direction].Segments)
                {
                    if (segment.Length >= minSegmentLength)
                    {
                        // prevDistance is 0 only before the first arrow, so the first long segment
                        // always gets one. Example: lengths 600, 300, 800, 1500, 700 give an arrow
                        // on 600 (prev 300), then prev 600, 1400 and 2900, and a second arrow on
                        // 700.
                        if (prevDistance == 0 || prevDistance >= minSegmentDistance)
                        {
                            if (segment.GetSegmentMidPointAndDirection(out Vector2 midPoint, out Vector2 segmentDir))
                            {
                                var normSegmentDir = Vector2.Normalize(segmentDir);
                                // (-y, x) is the unit direction turned 90 degrees, so the arrow is
                                // pushed sideways off the line rather than along it; X maps to
                                // longitude and Y to latitude, as in the LatLng built below.
                                var orthoDir = new Vector2(-normSegmentDir.Y, normSegmentDir.X);
                                var newMidPoint = midPoint + orthoDir * zoomOffset;
                                // The arrow bitmap is turned by the segment angle from
                                // Extensions.GetAngle minus 90 degrees; Flat keeps it lying on the
                                // map surface.
                                var rotation = (float)Extensions.GetAngle(segmentDir) - 90f;
                                var markerOptions = new MarkerOptions();

                                markerOptions.Flat(true);
                                markerOptions
                                    .Anchor(0.5f, 0.5f)
                                    .SetPosition(new LatLng(newMidPoint.Y, newMidPoint.X))
                                    .SetRotation(rotation)
                                    .SetIcon(icon);

                                markers.Add(markerOptions);

                                prevDistance = segment.Length / 2;
                            }
                            else
                                prevDistance += segment.Length;
                        }
                        else
                            prevDistance += segment.Length;
                    }
                    else
                        prevDistance += segment.Length;
                }
            }

            return markers;
        }

        /// <summary>
        /// Start and end stops come from the base class and are returned as new objects holding
        /// only Id and Name, with zero coordinates; every other id is looked up in
        /// Stops[Direction], which returns null when the id is not there.
        /// </summary>
        public StopLocalized GetStop(int id)
        {
            if (this.StartStopId == id)
            {
                return new StopLocalized()
                {
                    Id = id,
                    Name = StartStopName
                };
            }

            if (this.EndStopId == id)
            {
                return new StopLocalized
                {
                    Id = id,
                    Name = EndStopName
                };
            }

            return this.Stops[Direction].FirstOrDefault(s => s.Id == id);
        }

        /// <summary>
        /// Returns the id of the closest stop of the current direction strictly within radius, in
        /// the units of LocationManager.DistanceBetween, or 0 when none qualifies or Direction has
        /// no stop list.
        /// </summary>
        public int GetNearestStopId(LatLng latLng, int radius)
        {
            int result = 0;

            if (Direction >= 0 && Direction < Stops.Count)
            {
                double minDist = double.MaxValue;
                var stops = Stops[Direction];

                foreach (var stop in stops)
                {
                    double d = LocationManager.DistanceBetween(stop.ToLatLng(), latLng);
                    if (d < radius && d < minDist)
                    {
                        result = stop.Id;
                        minDist = d;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Rasterizes every stop icon by reusing one ring layer of the route_shape drawable. Stroke
        /// and size stay set between calls, so each size block must set them before its fill
        /// colours. A transitColor of 0 keeps the current TransitRouteColor.
        /// </summary>
        public void InitStopBitmapDescriptors(Context context, int transitColor = 0)
        {
            var layerDrawable = ((LayerDrawable)ContextCompat.GetDrawable(context, Resource.Drawable.route_shape));
            var gradientDrawable = (GradientDrawable)layerDrawable.FindDrawableByLayerId(Resource.Id.ringShape);

            // Fixed fill colours for control stops; the second is used for routes that ColorSwatch
            // reports as reddish.
            var controlColor = new Android.Graphics.Color(unchecked((int)0xfff44336));
            var controlInvColor = new Android.Graphics.Color(unchecked((int)0xff4fc3f7));
            // The white fill is the ordinary stop interior; the ring itself always takes the route
            // Color.
            var whiteColor = RouteMap.WhitePaint.Color;

            var routeColor = new Android.Graphics.Color(this.Color);

            if (transitColor != 0)
            {
                TransitRouteColor = transitColor;
            }

            //normal stop icon
            gradientDrawable.SetStroke(RouteMap.StopStrokeSize, routeColor);

            gradientDrawable.SetSize(RouteMap.StopSize, RouteMap.StopSize);
            gradientDrawable.SetColor(whiteColor);
            stopBitmapDescriptor = BitmapDescriptorFactory.FromBitmap(GraphicsUtils.DrawableToBitmap(layerDrawable));

            gradientDrawable.SetColor(controlColor);
            stopControlBitmapDescriptor = BitmapDescriptorFactory.FromBitmap(GraphicsUtils.DrawableToBitmap(layerDrawable));

            gradientDrawable.SetColor(controlInvColor);
            stopControlInvBitmapDescriptor = BitmapDescriptorFactory.FromBitmap(GraphicsUtils.DrawableToBitmap(layerDrawable));



            // Transit icons are built only when a transit colour is known; otherwise they keep
            // their earlier values, null on a fresh view, and GetStopIcon falls back to the white
            // icons.
            if (TransitRouteColor != 0)
            {
                gradientDrawable.SetColor(TransitRouteColor);
                this.stopTransitBitmapDescriptor = BitmapDescriptorFactory.FromBitmap(GraphicsUtils.DrawableToBitmap(layerDrawable));
            }

            //small stop icon
            gradientDrawable.SetStroke(RouteMap.StopStrokeSizeMini, routeColor);

            gradientDrawable.SetSize(RouteMap.StopSizeMini, RouteMap.StopSizeMini);

            gradientDrawable.SetColor(whiteColor);
            this.stopMiniBitmapDescriptor = BitmapDescriptorFactory.FromBitmap(GraphicsUtils.DrawableToBitmap(layerDrawable));

            gradientDrawable.SetColor(controlColor);
            stopControlMiniBitmapDescriptor = BitmapDescriptorFactory.FromBitmap(GraphicsUtils.DrawableToBitmap(layerDrawable));

            gradientDrawable.SetColor(controlInvColor);
            stopControlMiniInvBitmapDescriptor = BitmapDescriptorFactory.FromBitmap(GraphicsUtils.DrawableToBitmap(layerDrawable));



            if (TransitRouteColor != 0)
            {
                gradientDrawable.SetColor(TransitRouteColor);
                this.stopTransitMiniBitmapDescriptor = BitmapDescriptorFactory.FromBitmap(GraphicsUtils.DrawableToBitmap(layerDrawable));
            }

            //large stop icon
            gradientDrawable.SetStroke(RouteMap.StopStrokeSizeLarge, routeColor);
            gradientDrawable.SetSize(RouteMap.StopSizeLarge, RouteMap.StopSizeLarge);

            gradientDrawable.SetColor(whiteColor);
            stopSelectedBitmapDescriptor = BitmapDescriptorFactory.FromBitmap(GraphicsUtils.DrawableToBitmap(layerDrawable));

            gradientDrawable.SetColor(controlColor);
            stopControlSelectedBitmapDescriptor = BitmapDescriptorFactory.FromBitmap(GraphicsUtils.DrawableToBitmap(layerDrawable));

            gradientDrawable.SetColor(controlInvColor);
            this.stopControlSelectedInvBitmapDescriptor = BitmapDescriptorFactory.FromBitmap(GraphicsUtils.DrawableToBitmap(layerDrawable));


            if (TransitRouteColor != 0)
            {
                gradientDrawable.SetColor(TransitRouteColor);
                this.stopTransitSelectedBitmapDescriptor = BitmapDescriptorFactory.FromBitmap(GraphicsUtils.DrawableToBitmap(layerDrawable));
            }
        }

        /// <summary>
        /// Removes the drawn lines from the map and nulls the references. LineOptions is cleared
        /// only when a Line existed, and AuxLineOptions only when aux lines existed, so Init must
        /// run again before the line points are rebuilt.
        /// </summary>
        public void EraseRouteLines()
        {
            if (Line != null)
            {
                Line.Remove();
                Line = null;

                if (LineOptions != null)
                {
                    LineOptions.Clear();
                    LineOptions = null;
                }
            }

            if (AuxLines != null && AuxLines.Count > 0)
            {
                foreach (var al in AuxLines)
                {
                    al.Remove();
                }

                AuxLines.Clear();
                AuxLines = null;

                if (AuxLineOptions != null)
                {
                    AuxLineOptions.Clear();
                    AuxLineOptions = null;
                }
            }
        }

        /// <summary>
        /// Removes every stop and label marker from the map and empties both lists; DrawStops then
        /// creates fresh markers on its next call, since it only restyles when StopMarkers is
        /// non-empty.
        /// </summary>
        public void EraseStopMarkers()
        {
            foreach (var marker in this.StopMarkers)
            {
                marker.Remove();
            }

            foreach (var m in this.StopNameMarkers)
            {
                m.Remove();
            }

            this.StopMarkers.Clear();
            this.StopNameMarkers.Clear();
        }

        public void ChangeColor(int color, Context context, int transitColor = 0)
        {
            ChangeColor(new Android.Graphics.Color(color), context, transitColor);
        }

        /// <summary>
        /// Stores the new colour, recolours drawn lines, and rebuilds all icons from it, because
        /// InitStopBitmapDescriptors reads Color. Markers already on the map keep their old icons
        /// until DrawStops or RedrawStop runs.
        /// </summary>
        public void ChangeColor(Android.Graphics.Color color, Context context, int transitColor)
        {
            Color = color.ToArgb();

            // маршрут
            if (Line != null)
            {
                Line.Color = Color;
            }

            // запасные пути
            if (AuxLines != null)
            {
                // Alpha 50 of 255 makes the auxiliary lines a faint version of the route colour.
                var clr = new Android.Graphics.Color(Color)
                {
                    A = 50
                };
                var argb = clr.ToArgb();

                foreach (var l in AuxLines)
                {
                    l.Color = argb;
                }
            }

            if (transitColor != 0)
            {
                TransitRouteColor = transitColor;
            }

            InitStopBitmapDescriptors(context, 0);
        }

        /// <summary>
        /// Regenerates the label bitmap on every call. The selected stop gets the selected text
        /// style; end stops share its z-index of 21 but use the normal style. An id without a label
        /// marker is ignored.
        /// </summary>
        public void ChangeStopLabel(int id, string text, bool visible = true)
        {
            var marker = this.StopNameMarkers.FirstOrDefault(n => ((StopMarkerInfo)n.Tag).StopId == id);

            if (marker != null)
            {
                if (id == SelectedStopId)
                {
                    marker.ZIndex = 21;
                    marker.SetIcon(GraphicsUtils.GenerateTextLabel(text, RouteMap.TextSelectedPaint, RouteMap.WhitePaint, RouteMap.TextSelectedHeight, RouteMap.TextSelectedDx, RouteMap.TextDy));
                }
                else
                {
                    marker.ZIndex = IsEndStop(id) ? 21 : 18;
                    marker.SetIcon(GraphicsUtils.GenerateTextLabel(text, RouteMap.TextPaint, RouteMap.WhitePaint, RouteMap.TextHeight, RouteMap.TextDx, RouteMap.TextDy));
                }
                marker.Visible = visible;
            }
        }

        /// <summary>
        /// Hides or shows all labels, but the start, end and given selected stop always stay
        /// visible; the default of -1 keeps no extra label visible unless a stop has that id.
        /// </summary>
        public void SwitchStopLabels(bool on, int selectedStopId = -1)
        {
            var startStopId = this.StartStopId;
            var endStopId = this.EndStopId;

            foreach (var m in StopNameMarkers)
            {
                var id = ((StopMarkerInfo)m.Tag).StopId;
                m.Visible = on || id == startStopId || id == endStopId || id == selectedStopId;
            }
        }

        public bool IsInitialized { get; private set; }

        /// <summary>
        /// Chooses the icon for one stop. At normal zoom a selected stop uses the large icon; at
        /// any other zoom everything drops one size, so a selected stop uses the normal icon and
        /// others the mini one. Common stops take precedence over control stops.
        /// </summary>
        private BitmapDescriptor GetStopIcon(ZOOM_LEVEL_VIEW zoomLevel, bool isSelected, bool isControlStop, bool isCommonStop)
        {
            if (zoomLevel == ZOOM_LEVEL_VIEW.ZOOM_VIEW_NORMAL)
            {
                if (isCommonStop)
                {
                    if (isSelected)
                        return stopTransitSelectedBitmapDescriptor ?? stopSelectedBitmapDescriptor;

                    return stopTransitBitmapDescriptor ?? stopBitmapDescriptor;
                }
                else
                {
                    if (isControlStop)
                    {
                        // Reddish routes use the second control fill. Example: control stop,
                        // reddish route, not selected, non-normal zoom returns
                        // stopControlMiniInvBitmapDescriptor.
                        var inv = ColorSwatch.Instance.IsReddish(Color);

                        if (isSelected)
                        {
                            return inv ? stopControlSelectedInvBitmapDescriptor : stopControlSelectedBitmapDescriptor;
                        }

                        return inv ? stopControlInvBitmapDescriptor : stopControlBitmapDescriptor;
                    }
                    else
                    {
                        if (isSelected)
                            return stopSelectedBitmapDescriptor;

                        return stopBitmapDescriptor;
                    }
                }
            }
            else
            {
                if (isCommonStop)
                {
                    if (isSelected)
                        return stopTransitBitmapDescriptor ?? stopBitmapDescriptor;

                    return stopTransitMiniBitmapDescriptor ?? stopMiniBitmapDescriptor;
                }
                else
                {
                    if (isControlStop)
                    {
                        var inv = ColorSwatch.Instance.IsReddish(Color);

                        if (isSelected)
                        {
                            return inv ? stopControlInvBitmapDescriptor : stopControlBitmapDescriptor;
                        }

                        return inv ? stopControlMiniInvBitmapDescriptor : stopControlMiniBitmapDescriptor;
                    }
                    else
                    {
                        if (isSelected)
                            return stopBitmapDescriptor;

                        return stopMiniBitmapDescriptor;
                    }
                }
            }
        }

        /// <summary>
        /// GetStop returns null for an unknown id, which the other overload ignores.
        /// </summary>
        public void RedrawStop(RouteMap map, int id)
        {
            this.RedrawStop(map, GetStop(id));
        }

        /// <summary>
        /// Updates the icon and z-index of an existing stop marker, with end and selected stops
        /// above the others, then updates its label. Marker visibility is left unchanged.
        /// </summary>
        public void RedrawStop(RouteMap map, StopLocalized stop)
        {
            if (stop != null)
            {
                var isEndStop = IsEndStop(stop.Id);
                var isSelectedStop = stop.Id == SelectedStopId;
                var marker = this.StopMarkers.FirstOrDefault(s => ((StopMarkerInfo)s.Tag).StopId == stop.Id);

                if (marker != null)
                {
                    marker.ZIndex = (isEndStop || isSelectedStop) ? 22 : 19;
                    // Common stops count only in FIND_WAY mode; elsewhere the CommonStops set is
                    // ignored.
                    var isCommon = map.MapMode == MAP_MODE.FIND_WAY && map.CommonStops.Contains(stop.Id);
                    marker.SetIcon(this.GetStopIcon(map.ZoomLevel, isSelectedStop, map.ControlStops.ContainsKey(stop.Id), isCommon));
                }

                // && binds tighter than ||, so names show at normal zoom in modes below EDIT when
                // the App setting allows, and selected and end stops show in every case.
                var visible = map.ZoomLevel == ZOOM_LEVEL_VIEW.ZOOM_VIEW_NORMAL && map.MapMode < MAP_MODE.EDIT && App.ReferenceRouteDisplayStopNames || isSelectedStop || isEndStop;

                ChangeStopLabel(stop.Id, stop.Name, visible);
            }
        }

        /// <summary>
        /// Same rule as the other SwitchStopLabels, with the current SelectedStopId kept visible.
        /// </summary>
        public void SwitchStopLabels(bool on)
        {
            var startStopId = this.StartStopId;
            var endStopId = this.EndStopId;
            var selectedStopId = this.SelectedStopId;

            foreach (var m in StopNameMarkers)
            {
                var id = ((StopMarkerInfo)m.Tag).StopId;
                m.Visible = on || id == startStopId || id == endStopId || id == selectedStopId;
            }
        }

        /// <summary>
        /// On the first call (StopMarkers empty) creates a stop marker, and a label marker for
        /// named stops, for each stop of the current direction. Later calls only restyle existing
        /// markers and, when refreshLabels is set, reapply label visibility.
        /// </summary>
        public void DrawStops(RouteMap map, bool refreshLabels = true)
        {
            var zoomLevel = map.ZoomLevel;
            // At the lines-only zoom level ordinary stops are hidden; control stops stay visible,
            // and common stops stay visible when restyling.
            var stopsVisible = zoomLevel != ZOOM_LEVEL_VIEW.ZOOM_VIEW_LINES_ONLY;
            var labelsVisible = zoomLevel == ZOOM_LEVEL_VIEW.ZOOM_VIEW_NORMAL && map.MapMode < MAP_MODE.EDIT && map.LabelsVisible;
            var startStopId = StartStopId;
            var endStopId = EndStopId;

            // Icons are built lazily on the first draw. In FIND_WAY mode the transit colour is
            // taken from the map first, so the transit icons are included.
            if (stopBitmapDescriptor == null)
            {
                if (map.MapMode == MAP_MODE.FIND_WAY && TransitRouteColor == 0)
                {
                    TransitRouteColor = map.GetTransitRouteColor(Id);
                }

                InitStopBitmapDescriptors(map.Context, 0);
            }

            if (StopMarkers.Count > 0)
            {
                foreach (var marker in StopMarkers)
                {
                    var stopId = ((StopMarkerInfo)marker.Tag).StopId;
                    var isEndStop = stopId == startStopId || stopId == endStopId;
                    var isSelectedStop = stopId == SelectedStopId;
                    var isControlStop = map.ControlStops.ContainsKey(stopId);
                    var isCommon = map.MapMode == MAP_MODE.FIND_WAY && map.CommonStops.Contains(stopId);
                    var si = this.GetStopIcon(zoomLevel, isSelectedStop, isControlStop, isCommon);

                    if (stopsVisible || isControlStop || isCommon)
                    {
                        marker.SetIcon(si);
                        marker.Visible = true;
                        marker.ZIndex = (isSelectedStop || isEndStop) ? 22 : 19;
                    }
                    else
                        marker.Visible = false;
                }

                if (refreshLabels)
                {
                    this.SwitchStopLabels(labelsVisible, SelectedStopId);
                }
            }
            else if (Stops != null && Stops.Count > 0)
            {
                var stops = Stops[Direction];
                // Each options object is reused for every stop, with the position replaced before
                // each AddMarker. The label anchor (0, 0.5) puts the text's left edge on the stop,
                // vertically centred.
                var markerOpts = new MarkerOptions().Anchor(0.5f, 0.5f);
                var nameMarkerOpts = new MarkerOptions().Anchor(0f, 0.5f);

                foreach (var stop in stops)
                {
                    var isEndStop = stop.Id == startStopId || stop.Id == endStopId;
                    var isSelectedStop = stop.Id == SelectedStopId;
                    var isControlStop = map.ControlStops.ContainsKey(stop.Id);
                    var isCommon = map.MapMode == MAP_MODE.FIND_WAY && map.CommonStops.Contains(stop.Id);

                    if (!string.IsNullOrEmpty(stop.Name))
                    {
                        var l = map.Map.AddMarker(nameMarkerOpts.SetPosition(new LatLng(stop.Y, stop.X))
                            .SetIcon(GraphicsUtils.GenerateTextLabel(stop.Name, RouteMap.TextPaint, RouteMap.WhitePaint, RouteMap.TextHeight, RouteMap.TextDx, RouteMap.TextDy)));

                        l.Tag = new StopMarkerInfo()
                        {
                            IsLabel = true,
                            StopId = stop.Id,
                            RouteId = Id
                        };

                        // On creation only end-stop labels are forced visible; the selected stop
                        // label just gets the higher z-index until SwitchStopLabels or
                        // ChangeStopLabel runs.
                        l.Visible = labelsVisible || isEndStop;
                        l.ZIndex = (isSelectedStop || isEndStop) ? 21 : 18;

                        StopNameMarkers.Add(l);
                    }

                    var m = map.Map.AddMarker(markerOpts.SetPosition(new LatLng(stop.Y, stop.X)));
                    m.Tag = new StopMarkerInfo()
                    {
                        IsLabel = false,
                        StopId = stop.Id,
                        RouteId = Id
                    };

                    var si = this.GetStopIcon(zoomLevel, isSelectedStop, isControlStop, isCommon);

                    // A stop created hidden gets no icon here; the restyle path sets the icon
                    // before it makes the marker visible.
                    if (stopsVisible || isControlStop)
                    {
                        m.SetIcon(si);
                        m.Visible = true;
                        m.ZIndex = (isSelectedStop || isEndStop) ? 22 : 19;
                    }
                    else
                        m.Visible = false;

                    this.StopMarkers.Add(m);
                }
            }
        }

        /// <summary>
        /// An unknown id leaves SelectedStop null and SelectedStopId unchanged. Any previously
        /// selected stop is not redrawn here; DeselectStop redraws it.
        /// </summary>
        public void SelectStop(RouteMap map, int id)
        {
            SelectedStop = this.GetStop(id);

            if (SelectedStop != null)
            {
                SelectedStopId = id;
                RedrawStop(map, id);
            }
        }

        public void DeselectStop(RouteMap map)
        {
            var stopId = SelectedStopId;

            // SelectedStopId is cleared before the redraw so the stop is drawn with its unselected
            // icon, z-index and label.
            if (stopId > 0)
            {
                SelectedStopId = 0;
                RedrawStop(map, stopId);
            }

            SelectedStop = null;
        }

        /// <summary>
        /// False until an Init has stored a Route.
        /// </summary>
        public bool IsCircular
        {
            get
            {
                if (this.Route == null)
                    return false;

                return this.Route.IsCircular;
            }
        }

        /// <summary>
        /// Returns the first direction of the stored Route that starts at the given stop, or null
        /// when there is none or no Route is stored yet.
        /// </summary>
        public Direction GetDirection(int startStopId)
        {
            if (this.Route != null)
            {
                foreach (var d in this.Route.Directions)
                {
                    if (d.StartStopId == startStopId)
                        return d;
                }
            }

            return null;
        }
    }
}

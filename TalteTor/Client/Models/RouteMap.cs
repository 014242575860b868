/*
 * Draws transit routes on a Google Map: route polylines, their stops, direction arrows, live
 * vehicle markers, find-way endpoints and nearby-stop markers. It keeps references to the map
 * objects it adds so later calls can restyle, move or remove them. A caller builds it with a
 * context and a mode, which loads paints, sizes and bitmaps into mostly static members. It then
 * passes in the GoogleMap through InitMap, since every drawing method works on Map. Route data
 * arrives as RouteMapView items, filled by Init(List<Route>) or SetWayOption, and DisplayRoutes
 * turns it into polylines and fits the camera. SelectedRouteIndex, ZoomLevel and MapMode decide
 * which route shows stops and arrows, which icon size is used, and whether all routes are drawn
 * alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using TalteTor.Helpers;
using TalteTor.Client;
using TalteTor.UIHelpers;
using Color = Android.Graphics.Color;

using Context = Android.Content.Context;

namespace TalteTor.Client.Models
{
    /// <summary>
    /// The paints, text metrics and stop sizes are static, so every new instance runs InitResources
    /// again and overwrites the values that all instances share.
    /// </summary>
    public class RouteMap
    {
        /// <summary>
        /// InitCamera uses this target, together with DEFAULT_ZOOM_LEVEL, when no saved camera
        /// position is passed to InitMap.
        /// </summary>
        public static LatLng DEFAULT_MAP_CENTER = new LatLng(43.242592, 76.905423);

        /// <summary>
        /// These are only the starting values: InitResources replaces them with StopStrokeSize and
        /// StopStrokeSizeMini, so route lines match the stop border widths.
        /// </summary>
        public static float RouteLineWidth = 9;
        public static float RouteLineWidthMini = 4.5F;

        /// <summary>
        /// Pixel padding passed to NewLatLngBounds when DisplayRoutes fits the camera around the
        /// drawn lines.
        /// </summary>
        static readonly int MAP_BOUNDS_DEFAULT_PADDING = 20;

        /// <summary>
        /// InitMap sets this as the minimum zoom preference, so users cannot zoom out past it.
        /// </summary>
        public static float MIN_ZOOM_LEVEL = 10;
        public static float LINES_ONLY_ZOOM_LEVEL = 11;
        public static float MINI_VIEW_ZOOM_LEVEL = 12.6F;
        public static float DEFAULT_ZOOM_LEVEL = 11;

        /// <summary>
        /// These hold pixel values and stay 0 until InitResources derives them from the stopSize
        /// dimension.
        /// </summary>
        public static int StopSizeMini;
        public static int StopSize;
        public static int StopSizeLarge;
        public static int StopStrokeSizeMini;
        public static int StopStrokeSize;
        public static int StopStrokeSizeLarge;

        /// <summary>
        /// Both defaults are replaced in InitVehicleResources: the icon dimension becomes the bus
        /// bitmap width and the text size becomes 10 dp.
        /// </summary>
        int vehicleIconDimen = 60;
        int vehicleTextSize = 12;

        /// <summary>
        /// Indexed by GetDirectionIndex; each background and arrow share an index, and the
        /// background array has one extra ninth entry.
        /// </summary>
        Bitmap[] vehicleBgBitmaps;
        Bitmap[] arrowBitmaps;
        Bitmap busBitmap;
        Bitmap trolleyBitmap;
        /// <summary>
        /// Static and set only when the arrow drawable is a BitmapDrawable; GetArrowIcon reads it.
        /// </summary>
        static Bitmap arrowBitmap;

        public GoogleMap Map { get; set; }
        public List<RouteMapView> Routes { get; set; }
        public bool RoutesInitialized { get; set; }
        public bool VehiclesInitialized { get; set; }

        public bool LabelsVisible { get; set; }

        public bool ZoomToContents { get; set; }

        /// <summary>
        /// Init never assigns this, so it starts at 0 and the first route counts as selected until
        /// DeselectRoute or ClearRoutes sets it to -1.
        /// </summary>
        public int SelectedRouteIndex { get; set; }

        /// <summary>
        /// ToggleControlStop caps how many entries this can hold at App.MAX_CONTROL_STOP_NUMBER.
        /// </summary>
        public Dictionary<int, string> ControlStops { get; set; } // id, name

        // stops common for all routes in find way mode
        public HashSet<int> CommonStops { get; private set; }

        /// <summary>
        /// Any value other than ZOOM_VIEW_NORMAL selects the mini line width and the mini stop
        /// icons.
        /// </summary>
        public ZOOM_LEVEL_VIEW ZoomLevel { get; set; }
        public MAP_MODE MapMode { get; set; }

        // vehicles
        public Dictionary<int, Marker> Vehicles { get; set; }

        // stop info
        List<Marker> StopMarkers { get; set; }
        /// <summary>
        /// Text label shown beside the selected nearby-stop marker; each selection path removes the
        /// old label or overwrites the reference.
        /// </summary>
        Marker StopNameMarker { get; set; }
        public StopInfoMarkerInfo SelectedStopInfo { get; set; }

        // way points
        Marker SourceMarker { get; set; }
        Marker TargetMarker { get; set; }

        /// <summary>
        /// Stays null until ClearDirectionArrows first runs, which creates the list that
        /// DisplayDirectionArrows fills.
        /// </summary>
        List<Marker> DirectionArrows { get; set; }

        public Context Context { get; set; }

        public static Paint WhitePaint { get; set; }
        public static Paint GrayPaint { get; set; }
        public static Paint TextPaint { get; set; }
        public static Paint TextSelectedPaint { get; set; }

        public static int AuxLineColor { get; set; }

        public static int TextHeight { get; set; }
        public static int TextSelectedHeight { get; set; }
        public static int TextDx { get; set; }
        public static int TextSelectedDx { get; set; }
        public static int TextDy { get; set; }

        /// <summary>
        /// Built lazily by InitStopBitmapDescriptors; GetStopIcon returns null for any that have
        /// not been built yet.
        /// </summary>
        BitmapDescriptor StopBitmapDescriptor { get; set; }
        BitmapDescriptor StopMiniBitmapDescriptor { get; set; }
        BitmapDescriptor StopSelectedBitmapDescriptor { get; set; }
        BitmapDescriptor StopSelectedMiniBitmapDescriptor { get; set; }

        /// <summary>
        /// Created once by SetStops; later calls only move its center.
        /// </summary>
        Circle StopRangeCircle { get; set; }

        // Constructor
        public RouteMap(Context context, MAP_MODE mapMode = MAP_MODE.ROUTE)
        {
            Context = context;
            Init(mapMode);
        }

        /// <summary>
        /// Each RouteView is wrapped here. DisplayRoutes skips wrappers whose IsInitialized is
        /// false, and Init(List&lt;Route&gt;) later passes each wrapper its route data.
        /// </summary>
        public RouteMap(List<RouteView> routes, Context context, MAP_MODE mapMode = MAP_MODE.ROUTE)
        {
            Context = context;
            Init(mapMode);

            foreach (var route in routes)
            {
                Routes.Add(new RouteMapView(route));
            }
        }

        /// <summary>
        /// Replaces every collection with a new, empty one and reloads the shared resources.
        /// SetWayOption calls it again to reset the object into FIND_WAY mode.
        /// </summary>
        void Init(MAP_MODE mapMode)
        {
            ZoomToContents = true;
            LabelsVisible = true;

            MapMode = mapMode;
            Routes = new List<RouteMapView>();
            Vehicles = new Dictionary<int, Marker>();
            ControlStops = new Dictionary<int, string>();
            CommonStops = new HashSet<int>();

            InitResources();

            // Other modes skip the vehicle bitmaps here; UpdateVehicleLocations loads them on
            // demand.
            if (MapMode == MAP_MODE.TRIP)
                InitVehicleResources();

            ResetRouteStates();
        }

        public void ResetRouteStates()
        {
        }

        /// <summary>
        /// Returns null whenever the index is -1 or past the end of Routes, so callers must check
        /// for null before using it.
        /// </summary>
        public RouteMapView SelectedRoute
        {
            get
            {
                if (SelectedRouteIndex > -1 && SelectedRouteIndex < Routes.Count)
                    return Routes[SelectedRouteIndex];
                return null;
            }
        }

        #region Map movement

        /// <summary>
        /// A saved position takes priority; otherwise the camera animates to the default center and
        /// zoom.
        /// </summary>
        void InitCamera(CameraPosition cameraPosition = null)
        {
            if (cameraPosition != null)
            {
                MoveCamera(cameraPosition);
                return;
            }

            MoveCamera(DEFAULT_MAP_CENTER, DEFAULT_ZOOM_LEVEL);
        }

        public void MoveCamera(CameraPosition cameraPosition)
        {
            Map.AnimateCamera(CameraUpdateFactory.NewCameraPosition(cameraPosition));
        }

        /// <summary>
        /// A zoom of 0 or below keeps the map's current zoom, so callers can recenter without
        /// changing the zoom level.
        /// </summary>
        public void MoveCamera(LatLng position, float zoom = 0)
        {
            MoveCamera(CameraPosition.InvokeBuilder().Target(position).Zoom(zoom > 0 ? zoom : Map.CameraPosition.Zoom).Build());
        }

        /// <summary>
        /// Must run before any drawing or camera call because it is the only place that assigns
        /// Map. The silver style applies only for GOOGLE_MAPS_SILVER; every other map type gets the
        /// no-stops style.
        /// </summary>
        public void InitMap(GoogleMap googleMap, Context context, MAP_TYPE mapType, CameraPosition cameraPosition = null)
        {
            Map = googleMap;

            if (mapType == MAP_TYPE.GOOGLE_MAPS_SILVER)
            {
                Map.SetMapStyle(MapStyleOptions.LoadRawResourceStyle(context, Resource.Raw.Map_Style_Silver));
            }
            else
            {
                Map.SetMapStyle(MapStyleOptions.LoadRawResourceStyle(context, Resource.Raw.Map_Style_No_Stops));
            }

            Map.UiSettings.CompassEnabled = false;
            Map.UiSettings.ZoomControlsEnabled = false;
            Map.UiSettings.MapToolbarEnabled = false;

            Map.SetMinZoomPreference(MIN_ZOOM_LEVEL);

            InitCamera(cameraPosition);
        }

        /// <summary>
        /// Each Route is matched by Id to an existing wrapper, and routes with no wrapper are
        /// ignored. SingleOrDefault throws if two wrappers share an Id. RoutesInitialized becomes
        /// true even when nothing matched, as long as Routes exists.
        /// </summary>
        public void Init(List<Route> routes)
        {
            if (Routes != null)
            {
                foreach (Route route in routes)
                {
                    RouteMapView item = Routes.SingleOrDefault(r => r.Id == route.Id);
                    if (item != null)
                    {
                        // A color is picked from the swatch only when both the incoming route and
                        // the wrapper have none. It is written onto the Route argument before the
                        // wrapper is initialized from it.
                        if (route.Color == 0 && item.Color == 0)
                            route.Color = ColorSwatch.Instance.Next(0);
                        item.Init(route, null);
                    }
                }
                RoutesInitialized = true;
            }
        }

        /// <summary>
        /// ZOOM_VIEW_NORMAL gets the full width; every other zoom view gets the mini width.
        /// </summary>
        public float GetRouteLineWidth()
        {
            return ZoomLevel == ZOOM_LEVEL_VIEW.ZOOM_VIEW_NORMAL ? RouteLineWidth : RouteLineWidthMini;
        }

        /// <summary>
        /// Adds a polyline for each initialized route and draws stops for the selected route, or
        /// for every route in FIND_WAY. It then fits the camera to all points and refreshes the
        /// direction arrows. Any exception is traced and stops the rest of the pass.
        /// </summary>
        public void DisplayRoutes()
        {
            try
            {
                var boundsBuilder = new LatLngBounds.Builder();
                // True means no route with points has been seen yet; the camera is fitted only
                // once this turns false.
                var bounds = true;

                var drawAllRoutes = MapMode == MAP_MODE.FIND_WAY;
                float width = GetRouteLineWidth();

                for (int i = 0; i < Routes.Count; i++)
                {
                    RouteMapView mapRoute = Routes[i];

                    if (!mapRoute.IsInitialized)
                        continue;

                    if (mapRoute.AuxLineOptions != null)
                    {
                        // The route color at alpha 50 of 255 makes the auxiliary lines faint. They
                        // use the full RouteLineWidth whatever the zoom view.
                        Color c = new Color(mapRoute.Color);
                        c.A = 50;
                        mapRoute.AuxLines = new List<Polyline>();
                        foreach (PolylineOptions auxLine in mapRoute.AuxLineOptions)
                        {
                            auxLine.InvokeColor(c.ToArgb());
                            auxLine.InvokeWidth(RouteLineWidth);
                            mapRoute.AuxLines.Add(Map.AddPolyline(auxLine));
                        }
                    }

                    // Direction is 0 or 1 and selects which of the two stored line options is
                    // drawn.
                    var lineOptions = mapRoute.LineOptions[mapRoute.Direction];

                    // redraw the selected line
                    foreach (LatLng ll in lineOptions.Points)
                    {
                        boundsBuilder.Include(ll);
                    }
                    mapRoute.Line = Map.AddPolyline(lineOptions);
                    mapRoute.Line.Color = mapRoute.Color;
                    mapRoute.Line.Width = width;

                    // The selected line sits on top at App.MAX_ROUTE_NUMBER. In FIND_WAY every
                    // route draws its stops and keeps its list position as ZIndex, so no line is
                    // raised.
                    if (i == SelectedRouteIndex || drawAllRoutes)
                    {
                        mapRoute.DrawStops(this, false);
                        mapRoute.Line.ZIndex = drawAllRoutes ? i : App.MAX_ROUTE_NUMBER;

                        if (mapRoute.ArrLineOptions != null)
                        {
                            Color color = Color.Black;
                            foreach (PolylineOptions aux in mapRoute.ArrLineOptions)
                            {
                                aux.InvokeColor(color.ToArgb());
                                aux.InvokeWidth(width);
                                Map.AddPolyline(aux);
                            }
                        }
                    }
                    else
                    {
                        mapRoute.Line.ZIndex = i;
                    }

                    // Once one route has points the flag stays false. Example: routes with 0, 12
                    // and 0 points leave it false after the second route.
                    if (bounds)
                        bounds = lineOptions.Points.Count == 0;
                }

                // Build throws when no point was included, and the flag guards against that; the
                // inner catch also ignores any other failure to fit.
                if (!bounds && ZoomToContents)
                {
                    try
                    {
                        LatLngBounds b = boundsBuilder.Build();
                        if (b != null)
                        {
                            Map.MoveCamera(CameraUpdateFactory.NewLatLngBounds(b, MAP_BOUNDS_DEFAULT_PADDING));
                        }
                    }
                    catch 
                    {
                    }
                }

                // Arrows are redrawn for the current camera so they follow the new selected line.
                DisplayDirectionArrows(Map.CameraPosition.Zoom, Map.CameraPosition.Bearing);
            }
            catch (Exception e)
            {
                App.Trace(e.ToString());
            }
        }

        #endregion

        #region Resources

        // static common
        void InitResources()
        {
            // All text and spacing values are in dp scaled by density. For example, at density 2
            // the label text is 20 px and the selected label text is 30 px.
            float dm = Context.Resources.DisplayMetrics.Density;

            WhitePaint = new Paint() { Color = Color.White };

            TextPaint = new Paint() { Color = new Color(ContextCompat.GetColor(Context, Resource.Color.stop_foreground)), TextSize = (int)(10 * dm) };
            TextSelectedPaint = new Paint() { Color = TextPaint.Color, TextSize = (int)(15 * dm) };

            TextPaint.SetTypeface(Typeface.DefaultBold);
            TextSelectedPaint.SetTypeface(Typeface.DefaultBold);

            // The height measured for "{" plus 2 dp gives the label box height that
            // GenerateTextLabel receives.
            TextHeight = GraphicsUtils.CalculateTextSize("{", TextPaint, true) + (int)(2 * dm);
            TextSelectedHeight = GraphicsUtils.CalculateTextSize("{", TextSelectedPaint, true) + (int)(2 * dm);
            TextDx = (int)(16 * dm);
            TextSelectedDx = (int)(24 * dm);
            TextDy = (int)(3 * dm);

            // bitmaps

            float strokeCoef = .3f;
            float smallCoef = .6f;
            float largeCoef = 1.4f;

            // Example with a 30 px stopSize: mini 18, large 42, and strokes 9, 5 and 12 after the
            // int casts truncate 5.4 and 12.6.
            StopSize = Context.Resources.GetDimensionPixelSize(Resource.Dimension.stopSize);
            StopSizeMini = (int)(StopSize * smallCoef);
            StopSizeLarge = (int)(StopSize * largeCoef);

            StopStrokeSize = (int)(StopSize * strokeCoef);
            StopStrokeSizeMini = (int)(StopSizeMini * strokeCoef);
            StopStrokeSizeLarge = (int)(StopSizeLarge * strokeCoef);

            // Lines use the stroke sizes so a route line is as thick as the border of its stop
            // circles.
            RouteLineWidth = StopStrokeSize;
            RouteLineWidthMini = StopStrokeSizeMini;

            Drawable arrow = ContextCompat.GetDrawable(Context, Resource.Drawable.arrow_bitmap);
            if (arrow != null && arrow is BitmapDrawable)
            {
                arrowBitmap = ((BitmapDrawable)arrow).Bitmap;
            }
        }

        /// <summary>
        /// The VehiclesInitialized guard makes repeat calls do nothing. The first call also
        /// replaces the Vehicles dictionary, dropping any existing marker references.
        /// </summary>
        public void InitVehicleResources()
        {
            if (!VehiclesInitialized)
            {
                Resources resources = Context.Resources;

                Vehicles = new Dictionary<int, Marker>();
                ResetRouteStates();

                GrayPaint = new Paint() { Color = Color.Gray };
                // Alpha 128 on gray gives a half-transparent color for the static AuxLineColor.
                GrayPaint.SetColorFilter(new LightingColorFilter(GrayPaint.Color, 1));
                Color grayColor = Color.Gray;
                grayColor.A = 128;
                AuxLineColor = grayColor.ToArgb();

                // vehicle bitmaps
                busBitmap = BitmapFactory.DecodeResource(resources, Resource.Mipmap.bus);
                trolleyBitmap = BitmapFactory.DecodeResource(resources, Resource.Mipmap.trolley);

                // Eight arrow and background pairs are loaded in compass order starting at index
                // 0, matching the index GetDirectionIndex returns. Background index 8 has no
                // matching arrow.
                vehicleBgBitmaps = new Bitmap[9];
                arrowBitmaps = new Bitmap[8];

                vehicleBgBitmaps[0] = BitmapFactory.DecodeResource(resources, Resource.Mipmap.bg_n);
                arrowBitmaps[0] = BitmapFactory.DecodeResource(resources, Resource.Mipmap.arr_n);

                vehicleBgBitmaps[1] = BitmapFactory.DecodeResource(resources, Resource.Mipmap.bg_ne);
                arrowBitmaps[1] = BitmapFactory.DecodeResource(resources, Resource.Mipmap.arr_ne);

                vehicleBgBitmaps[2] = BitmapFactory.DecodeResource(resources, Resource.Mipmap.bg_e);
                arrowBitmaps[2] = BitmapFactory.DecodeResource(resources, Resource.Mipmap.arr_e);

                vehicleBgBitmaps[3] = BitmapFactory.DecodeResource(resources, Resource.Mipmap.bg_se);
                arrowBitmaps[3] = BitmapFactory.DecodeResource(resources, Resource.Mipmap.arr_se);

                vehicleBgBitmaps[4] = BitmapFactory.DecodeResource(resources, Resource.Mipmap.bg_s);
                arrowBitmaps[4] = BitmapFactory.DecodeResource(resources, Resource.Mipmap.arr_s);

                vehicleBgBitmaps[5] = BitmapFactory.DecodeResource(resources, Resource.Mipmap.bg_sw);
                arrowBitmaps[5] = BitmapFactory.DecodeResource(resources, Resource.Mipmap.arr_sw);

                vehicleBgBitmaps[6] = BitmapFactory.DecodeResource(resources, Resource.Mipmap.bg_w);
                arrowBitmaps[6] = BitmapFactory.DecodeResource(resources, Resource.Mipmap.arr_w);

                vehicleBgBitmaps[7] = BitmapFactory.DecodeResource(resources, Resource.Mipmap.bg_nw);
                arrowBitmaps[7] = BitmapFactory.DecodeResource(resources, Resource.Mipmap.arr_nw);

                vehicleBgBitmaps[8] = BitmapFactory.DecodeResource(resources, Resource.Mipmap.bg_c);

                float scale = resources.DisplayMetrics.Density;
                vehicleIconDimen = busBitmap.Width;
                vehicleTextSize = (int)(10 * scale);

                VehiclesInitialized = true;
            }
        }

        /// <summary>
        /// One layered drawable is mutated step by step and rasterized after each change, so the
        /// order of calls decides each icon. The guard checks only two of the four descriptors.
        /// </summary>
        public void InitStopBitmapDescriptors()
        {
            if (StopBitmapDescriptor == null || StopSelectedBitmapDescriptor == null)
            {
                LayerDrawable pin = (LayerDrawable)ContextCompat.GetDrawable(Context, Resource.Drawable.stop_shape);
                var pinInner = (GradientDrawable)pin.FindDrawableByLayerId(Resource.Id.baseShape);

                var fillColor = WhitePaint.Color;
                var strokeColor = new Color(ContextCompat.GetColor(Context, Resource.Color.stop_border));
                var strokeColorSelected = new Color(ContextCompat.GetColor(Context, Resource.Color.stop_border_selected));

                pinInner.SetStroke(StopStrokeSize, strokeColor);
                pinInner.SetSize(StopSize, StopSize);
                pinInner.SetColor(fillColor);
                StopBitmapDescriptor = BitmapDescriptorFactory.FromBitmap(GraphicsUtils.DrawableToBitmap(pin));

                // Only the stroke color changes here. The descriptor stored as the selected mini
                // icon is therefore drawn at StopSize with the normal stroke width and the
                // selected border color.
                pinInner.SetStroke(StopStrokeSize, strokeColorSelected);
                StopSelectedMiniBitmapDescriptor = BitmapDescriptorFactory.FromBitmap(GraphicsUtils.DrawableToBitmap(pin));

                pinInner.SetStroke(StopStrokeSizeMini, strokeColor);
                pinInner.SetSize(StopSizeMini, StopSizeMini);
                pinInner.SetColor(fillColor);
                StopMiniBitmapDescriptor = BitmapDescriptorFactory.FromBitmap(GraphicsUtils.DrawableToBitmap(pin));

                // This last state uses the large size and large stroke with the selected border
                // color. It fills StopSelectedBitmapDescriptor, which GetStopIcon returns at
                // normal zoom.
                pinInner.SetStroke(StopStrokeSizeLarge, strokeColorSelected);
                pinInner.SetSize(StopSizeLarge, StopSizeLarge);
                pinInner.SetColor(fillColor);
                StopSelectedBitmapDescriptor = BitmapDescriptorFactory.FromBitmap(GraphicsUtils.DrawableToBitmap(pin));
            }
        }

        #endregion

        /// <summary>
        /// Rounds to the nearest 45-degree sector and wraps 360 back to 0. Example: 350 / 45 =
        /// 7.78, which rounds to 8, and 8 % 8 = 0.
        /// </summary>
        int GetDirectionIndex(int angle)
        {
            // 0-23, 22-67, 68-112, 113-157, 158-202, 203-247, 248-292, 293-337, 338-359
            return (int)Math.Round(angle / 45f) % 8;
        }

        /// <summary>
        /// Draws the static arrow at half scale onto a bitmap the size of the original. Any
        /// failure, such as arrowBitmap never being set, is traced and returns null.
        /// </summary>
        public static BitmapDescriptor GetArrowIcon(Paint paint)
        {
            BitmapDescriptor bitmap = null;

            try
            {
                Bitmap output = Bitmap.CreateBitmap(arrowBitmap.Width, arrowBitmap.Height, Bitmap.Config.Argb8888);
                Canvas canvas = new Canvas(output);

                Matrix m = new Matrix();
                m.PostScale(.5F, .5F);
                canvas.DrawBitmap(arrowBitmap, m, null);

                bitmap = BitmapDescriptorFactory.FromBitmap(output);
            }
            catch (Exception e)
            {
                App.Trace(e.ToString());
            }

            return bitmap;
        }

        /// <summary>
        /// Composes a vehicle marker image: direction background, direction arrow, then the bus or
        /// trolleybus bitmap tinted with the route color, and an optional name strip below. Returns
        /// null if anything fails.
        /// </summary>
        BitmapDescriptor GetVehicleIcon(VehicleView vehicle, RouteType type, int color, int cameraBearing)
        {
            BitmapDescriptor drawable = null;

            try
            {
                bool stationary = vehicle.IsStationary;

                // 0. Bitmap
                Bitmap vehicleBitmap = type == RouteType.TROLLEYBUS ? trolleyBitmap : busBitmap;

                // 1. Paint
                Paint paint = new Paint() { Color = new Color(color), TextSize = vehicleTextSize };
                paint.SetColorFilter(new LightingColorFilter(paint.Color, 1));
                paint.SetTypeface(Typeface.DefaultBold);

                // 2. Gray if stationary
                Paint paintIcon = stationary ? GrayPaint : paint;

                // 3. Bitmap dimens
                int w = vehicleIconDimen;
                int h = vehicleIconDimen;

                Rect bounds = null;
                // The measured text box is centered horizontally and grown by 4 px on the left and
                // top and 8 px on the right and bottom, so it gains 12 px each way. Example: 60 px
                // icon and 10 px text give h = 60 + 22 = 82.
                if (!string.IsNullOrEmpty(vehicle.Name))
                {
                    bounds = new Rect();
                    paint.GetTextBounds(vehicle.Name, 0, vehicle.Name.Length, bounds);
                    int textHX = (w - bounds.Width()) / 2;
                    int textHY = h + bounds.Height() / 2;
                    bounds.Offset(textHX, textHY);
                    bounds.Left -= 4;
                    bounds.Right += 8;
                    bounds.Top -= 4;
                    bounds.Bottom += 8;
                    h += bounds.Height();
                }

                // 4. Create Bitmap
                var output = Bitmap.CreateBitmap(w, h, Bitmap.Config.Argb8888);
                Canvas canvas = new Canvas(output);

                // 5. Rotation arrow
                int az = vehicle.Azimuth - cameraBearing;
                // The azimuth is made relative to the camera so the arrow points the right way on
                // a rotated map. Example: azimuth 30, bearing 90 gives -60, then 300, then index
                // 7.
                if (az < 0)
                    az += 360;
                int ind = GetDirectionIndex(az);

                // Stationary vehicles draw their arrow with GrayPaint; moving ones use the
                // route-colored paint.
                canvas.DrawBitmap(vehicleBgBitmaps[ind], 0, 0, null);
                canvas.DrawBitmap(arrowBitmaps[ind], 0, 0, paintIcon);

                // 6. Vehicle
                canvas.DrawBitmap(vehicleBitmap, 0, 0, paint);

                // 7. Name
                if (bounds != null)
                {
                    // The text baseline is h minus half the box height minus 5. In the 82 px
                    // example that is 82 - 11 - 5 = 66.
                    canvas.DrawRect(bounds, WhitePaint);
                    canvas.DrawText(vehicle.Name, bounds.Left + 4, h - bounds.Height() / 2 - 5, paint);
                }

                drawable = BitmapDescriptorFactory.FromBitmap(output);
            }
            catch (Exception e)
            {
                App.Trace("GetVehicleIcon: " + e.ToString());
            }

            return drawable;
        }

        /// <summary>
        /// Picks one of the four stop descriptors from the zoom view and the selection state.
        /// </summary>
        BitmapDescriptor GetStopIcon(bool isSelected)
        {
            if (ZoomLevel == ZOOM_LEVEL_VIEW.ZOOM_VIEW_NORMAL)
            {
                if (isSelected)
                    return StopSelectedBitmapDescriptor;
                else
                    return StopBitmapDescriptor;
            }
            else
            {
                if (isSelected)
                    return StopSelectedMiniBitmapDescriptor;
                else
                    return StopMiniBitmapDescriptor;
            }
        }

        /// <summary>
        /// 0 means no nearby-stop marker is selected, the same value SelectedStopId uses when no
        /// route is selected.
        /// </summary>
        public int SelectedStopInfoId { get { return SelectedStopInfo == null ? 0 : SelectedStopInfo.Id; } }

        public int SelectedStopId
        {
            get { return SelectedRoute == null ? 0 : SelectedRoute.SelectedStopId; }
        }

        /// <summary>
        /// Only initialized routes are touched, and each is expected to already have a drawn Line.
        /// </summary>
        void ChangeRoutesWidth(float width)
        {
            foreach (RouteMapView route in Routes)
            {
                if (route.IsInitialized)
                    route.Line.Width = width;
            }
        }

        /// <summary>
        /// In FIND_WAY the other leg is the first route with a different Id. The selected route is
        /// recolored with that leg's color passed in, and the other leg rebuilds its stop icons
        /// from the new color. Outside FIND_WAY, 0 is passed instead of a second color.
        /// </summary>
        public void ChangeColor(Color color)
        {
            RouteMapView route = SelectedRoute;
            if (route != null)
            {
                RouteMapView fromRoute = MapMode == MAP_MODE.FIND_WAY ? Routes.FirstOrDefault(r => r.Id != route.Id) : null;
                if (fromRoute != null)
                {
                    route.ChangeColor(color, Context, fromRoute.Color);
                    route.DrawStops(this, false);

                    fromRoute.InitStopBitmapDescriptors(Context, color.ToArgb());
                    fromRoute.DrawStops(this, false);
                }
                else
                {
                    route.ChangeColor((int)color, Context, 0);
                    route.DrawStops(this, false);
                }
            }
        }

        /// <summary>
        /// Returns the color of the first route whose Id differs from routeId, or 0 when every
        /// route has that Id or Routes is empty.
        /// </summary>
        public int GetTransitRouteColor(int routeId)
        {
            RouteMapView route = Routes.FirstOrDefault(r => r.Id != routeId);
            return route == null ? 0 : route.Color;
        }

        /// <summary>
        /// LabelsVisible records the state so later drawing can follow it; each route switches its
        /// own labels.
        /// </summary>
        public void SwitchStopLabels(bool on)
        {
            LabelsVisible = on;

            foreach (RouteMapView mapRoute in Routes)
            {
                mapRoute.SwitchStopLabels(on);
            }
        }

        public void EraseRouteStops()
        {
            foreach (RouteMapView mapRoute in Routes)
            {
                mapRoute.EraseStopMarkers();
            }
        }

        /// <summary>
        /// Removes every route's lines and stop markers, empties Routes, deselects and removes
        /// arrows. Exceptions are swallowed.
        /// </summary>
        public void ClearRoutes()
        {
            try
            {
                if (Routes != null && Routes.Count > 0)
                {
                    foreach (RouteMapView mapRoute in Routes)
                    {
                        mapRoute.EraseRouteLines();
                        mapRoute.EraseStopMarkers();
                    }

                    Routes.Clear();
                }
                SelectedRouteIndex = -1;

                ClearDirectionArrows();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Wipes the whole map, then puts the start and end way points back. This works because
        /// Clear has nulled both markers first, so SetWayPoint adds new ones.
        /// </summary>
        public void ClearRoutes(FindWay findWay)
        {
            try
            {
                Clear(true);

                if (findWay != null)
                {
                    if (findWay.StartPoint != null)
                        SetWayPoint(findWay.StartPoint.ToLatLng(), true);

                    if (findWay.EndPoint != null)
                        SetWayPoint(findWay.EndPoint.ToLatLng(), false);
                }
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Clear nulls the way-point references before Map.Clear, so later SetWayPoint calls create
        /// markers instead of moving removed ones. With clearMap false, those markers stay on the
        /// map but are no longer tracked. Exceptions are swallowed.
        /// </summary>
        public void Clear(bool clearMap = true)
        {
            try
            {
                Routes?.Clear();

                ControlStops?.Clear();

                ClearVehicleLocations();

                SourceMarker = null;
                TargetMarker = null;

                if (clearMap)
                {
                    Map?.Clear();
                }
            }
            catch 
            {
            }
        }

        /// <summary>
        /// The line is removed and added again from the other direction's options, keeping its
        /// width and ZIndex. Then its stops and the arrows are redrawn for the new direction.
        /// </summary>
        public void ChangeDirection()
        {
            RouteMapView route = SelectedRoute;
            if (route != null && route.Line != null)
            {
                float w = route.Line.Width;
                float z = route.Line.ZIndex;

                route.Line.Remove();

                // Directions are only 0 and 1, so this toggles between the two entries of
                // LineOptions.
                route.Direction = route.Direction == 0 ? 1 : 0;

                route.Line = Map.AddPolyline(route.LineOptions[route.Direction]);
                route.Line.Color = route.Color;
                route.Line.Width = w;
                route.Line.ZIndex = z;

                route.EraseStopMarkers();
                route.DrawStops(this, false);

                DisplayDirectionArrows(Map.CameraPosition.Zoom, Map.CameraPosition.Bearing);
            }
        }

        /// <summary>
        /// Flips every route's direction, but only the selected route, matched by Id, redraws its
        /// stops and arrows. When nothing is selected, routeId is 0.
        /// </summary>
        public void ChangeDirections()
        {
            try
            {
                var routeId = SelectedRoute?.Id ?? 0;

                foreach (RouteMapView route in Routes)
                {
                    // Routes that have no Line yet get the width for the current zoom view and
                    // ZIndex 0.
                    var w = GetRouteLineWidth();
                    var z = 0f;

                    if (route.Line != null)
                    {
                        w = route.Line.Width;
                        z = route.Line.ZIndex;
                        route.Line.Remove();
                    }

                    route.Direction = route.Direction == 0 ? 1 : 0;

                    route.Line = Map.AddPolyline(route.LineOptions[route.Direction]);
                    route.Line.Color = route.Color;
                    route.Line.Width = w;
                    route.Line.ZIndex = z;

                    if (route.Id == routeId)
                    {
                        route.EraseStopMarkers();
                        route.DrawStops(this, false);

                        DisplayDirectionArrows(Map.CameraPosition.Zoom, Map.CameraPosition.Bearing);
                    }
                }
            }
            catch (Exception e)
            {
                App.Trace(e.ToString());
            }
        }

        // stop icons
        public void ChangeZoomLevel(ZOOM_LEVEL_VIEW level)
        {
            // Line widths change only when the view moves into or out of ZOOM_VIEW_NORMAL, because
            // all other views share the mini width. Stop icons are always redrawn.
            var old = ZoomLevel;
            ZoomLevel = level;

            if (old == ZOOM_LEVEL_VIEW.ZOOM_VIEW_NORMAL || level == ZOOM_LEVEL_VIEW.ZOOM_VIEW_NORMAL)
                ChangeRoutesWidth(level == ZOOM_LEVEL_VIEW.ZOOM_VIEW_NORMAL ? RouteLineWidth : RouteLineWidthMini);

            DrawRouteStops(true);

            if (MapMode == MAP_MODE.STOPS)
                DrawStops();
        }

        /// <summary>
        /// FIND_WAY redraws stops for every route; other modes redraw only the selected route, and
        /// nothing when none is selected.
        /// </summary>
        void DrawRouteStops(bool refreshLabels)
        {
            if (MapMode == MAP_MODE.FIND_WAY)
            {
                foreach (RouteMapView route in Routes)
                {
                    route.DrawStops(this, refreshLabels);
                }
            }
            else if (SelectedRoute != null)
            {
                SelectedRoute.DrawStops(this, refreshLabels);
            }
        }

        /// <summary>
        /// Restores the unselected icon and ZIndex 19, the same values SetStops uses, and removes
        /// the name label. SelectedStopInfo is cleared even when no marker was selected.
        /// </summary>
        public void DeselectStopInfo()
        {
            if (StopMarkers != null && SelectedStopInfoId > 0)
            { 
                Marker si = StopMarkers.FirstOrDefault(s => s.Tag != null && ((StopInfoMarkerInfo)s.Tag).Id == SelectedStopInfoId);
                if (si != null) 
                {
                    si.SetIcon(GetStopIcon(false));
                    si.ZIndex = 19;
                }

                if (StopNameMarker != null)
                {
                    StopNameMarker.Remove();
                    StopNameMarker = null;
                }
            }
            SelectedStopInfo = null;
        }

        public void DeselectStop()
        {
            RouteMapView route = SelectedRoute;
            if (route != null)
            {
                route.DeselectStop(this);
            }
        }

        public StopLocalized SelectedStop { get { return SelectedRoute?.SelectedStop; } }

        /// <summary>
        /// Clears the current route stop selection first. The first route that knows the id selects
        /// the stop and the camera animates there at the current zoom.
        /// </summary>
        public void PinpointStop(int id)
        {
            DeselectStop();

            foreach (RouteMapView route in Routes)
            {
                StopLocalized stop = route.GetStop(id);
                if (stop != null)
                {
                    route.SelectStop(this, id);
                    // End stops come without coordinates; the stop lists hold them.
                    stop = route.Stops.SelectMany(s => s).FirstOrDefault(s => s.Id == id) ?? stop;
                    MoveCamera(new LatLng(stop.Y, stop.X));
                    break;
                }
            }
        }

        /// <summary>
        /// Raises the tapped marker to ZIndex 120, adds the large label at 119 just beneath it, and
        /// tags the label so it can be told apart from stop markers. Errors are swallowed.
        /// </summary>
        public void SelectStopInfo(Marker marker)
        {
            try
            {
                if (marker != null)
                {
                    marker.SetIcon(GetStopIcon(true));
                    marker.ZIndex = 120;

                    StopInfoMarkerInfo info = (StopInfoMarkerInfo)marker.Tag;

                    var markerOptions = new MarkerOptions().Anchor(0, 0.5F);
                    StopNameMarker = Map.AddMarker(markerOptions
                                                    .SetPosition(new LatLng(info.Point.Y, info.Point.X))
                                                    .SetIcon(GraphicsUtils.GenerateTextLabel(info.Name, TextSelectedPaint, WhitePaint, TextSelectedHeight, TextSelectedDx, TextDy)));
                    StopNameMarker.ZIndex = 119;
                    StopNameMarker.Tag = new StopMarkerInfo() { IsLabel = true, StopId = info.Id };

                    SelectedStopInfo = info;
                }
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Finds the marker by the id stored in its Tag. A null StopMarkers list throws inside the
        /// try and is swallowed, leaving the selection unchanged.
        /// </summary>
        public void SelectStopInfo(int id)
        {
            try
            {
                Marker marker = StopMarkers.FirstOrDefault(s => ((StopInfoMarkerInfo)s.Tag).Id == id);
                if (marker != null)
                {
                    // This overload uses the smaller label paint, unlike the marker overload.
                    marker.SetIcon(GetStopIcon(true));
                    marker.ZIndex = 120;

                    StopInfoMarkerInfo info = (StopInfoMarkerInfo)marker.Tag;

                    var markerOptions = new MarkerOptions().Anchor(0, 0.5F);
                    StopNameMarker = Map.AddMarker(markerOptions
                        .SetPosition(new LatLng(info.Point.Y, info.Point.X))
                        .SetIcon(GraphicsUtils.GenerateTextLabel(info.Name, TextPaint, WhitePaint, TextHeight, TextDx, TextDy)));
                    StopNameMarker.ZIndex = 119;

                    SelectedStopInfo = info;
                }
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Does nothing when no route is selected; the route does the selection and drawing.
        /// </summary>
        public void SelectStop(int id)
        {
            RouteMapView route = SelectedRoute;
            if (route != null)
            {
                route.SelectStop(this, id);
            }
        }

        public void DeselectRoute()
        {
            SelectedRouteIndex = -1;
        }

        /// <summary>
        /// Returns null when the id is not found or is already selected. When a drawn route was
        /// selected, its line ZIndex drops back to its old index and its stops are erased outside
        /// FIND_WAY. The new route's line then goes to 100 and its stops are drawn.
        /// </summary>
        public RouteMapView SelectRoute(int id)
        {
            int index = Routes.FindIndex(r => r.Id == id);

            if (index > -1)
            {
                if (index != SelectedRouteIndex)
                {
                    // With nothing selected, the target route itself stands in for the previous
                    // one. Its line is lowered to ZIndex -1 and then raised to 100.
                    var selectedRoute = SelectedRoute ?? Routes[index];
                    if (selectedRoute != null)
                    {
                        if (selectedRoute.IsInitialized && selectedRoute.Line != null)
                        {
                            selectedRoute.Line.ZIndex = SelectedRouteIndex;
                            if (MapMode != MAP_MODE.FIND_WAY)
                                selectedRoute.EraseStopMarkers();

                            SelectedRouteIndex = index;

                            selectedRoute = SelectedRoute;
                            if (selectedRoute != null && selectedRoute.Line != null)
                            {
                                selectedRoute.Line.ZIndex = 100;

                                selectedRoute.DrawStops(this, true);
                            }

                            DisplayDirectionArrows(Map.CameraPosition.Zoom, Map.CameraPosition.Bearing);
                        }
                        else
                        {
                            SelectedRouteIndex = index;

                            // The new route is returned and, once drawn, shows its stops.
                            selectedRoute = SelectedRoute;
                            if (selectedRoute.IsInitialized && selectedRoute.Line != null)
                            {
                                selectedRoute.Line.ZIndex = 100;

                                selectedRoute.DrawStops(this, true);
                            }
                        }

                        return selectedRoute;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// A negative id returns true and changes nothing. A new id is refused with false once the
        /// limit is reached, while removal always succeeds. A selected route is expected, since the
        /// stop is redrawn on it.
        /// </summary>
        public bool ToggleControlStop(int id, string name)
        {
            if (id > -1)
            {
                if (!ControlStops.ContainsKey(id))
                {
                    if (ControlStops.Count >= App.MAX_CONTROL_STOP_NUMBER)
                    {
                        return false;
                    }

                    ControlStops.Add(id, name);
                }
                else
                {
                    ControlStops.Remove(id);
                }

                SelectedRoute.RedrawStop(this, id);
            }

            return true;
        }

        /// <summary>
        /// Drops each control stop whose id is not in any stop list of any direction of any route.
        /// Iterating a copy of the keys allows removal inside the loop.
        /// </summary>
        public void RemoveInactiveControlStops()
        {
            foreach (int key in ControlStops.Keys.ToList())
            {
                bool found = true;
                foreach (RouteMapView route in Routes)
                {
                    foreach (List<StopLocalized> stops in route.Stops)
                    {
                        // A match means the stop is still on the map, so the flag is cleared and
                        // the key is kept.
                        if (stops.Any(s => s.Id == key))
                        {
                            found = false;
                            break;
                        }
                    }

                    if (!found)
                        break;
                }

                if (found)
                    ControlStops.Remove(key);
            }
        }

        #region Vehicles

        /// <summary>
        /// Rebuilds the icons of visible vehicle markers for a new camera bearing so their arrows
        /// stay correct on screen. Vehicles with RouteId 0 or on routes not in Routes are skipped.
        /// ToDictionary throws if two routes share an Id.
        /// </summary>
        public void UpdateVehicleBearings(float cameraBearing, Dictionary<int, VehicleView> vehicleMap)
        {
            if (vehicleMap != null)
            {
                var routeMap = Routes.ToDictionary(r => r.Id, r => (RouteView)r);

                foreach (VehicleView vehicle in vehicleMap.Values)
                {
                    if (vehicle.RouteId > 0 && routeMap.ContainsKey(vehicle.RouteId))
                    {
                        Marker marker = Vehicles.GetValueOrDefault(vehicle.Id);
                        if (marker != null && marker.Visible)
                        {
                            RouteView route = routeMap.GetValueOrDefault(vehicle.RouteId);
                            marker.SetIcon(GetVehicleIcon(vehicle, (RouteType)route.Type, route.Color, (int)cameraBearing));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same as the overload above, limited to vehicles of the one given route and using that
        /// route's type and color.
        /// </summary>
        public void UpdateVehicleBearings(float cameraBearing, Dictionary<int, VehicleView> vehicleMap, Route route)
        {
            if (vehicleMap != null && route != null)
            {
                foreach (VehicleView vehicle in vehicleMap.Values)
                {
                    if (vehicle.RouteId == route.Id)
                    {
                        Marker marker = Vehicles.GetValueOrDefault(vehicle.Id);
                        if (marker != null && marker.Visible)
                        {
                            marker.SetIcon(GetVehicleIcon(vehicle, (RouteType)route.Type, route.Color, (int)cameraBearing));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes every vehicle marker from the map and empties the dictionary, keeping the same
        /// dictionary instance.
        /// </summary>
        public void ClearVehicleLocations()
        {
            if (Vehicles != null)
            {
                foreach (Marker marker in Vehicles.Values)
                {
                    marker.Remove();
                }

                Vehicles.Clear();
            }

            ResetRouteStates();
        }

        /// <summary>
        /// Creates, moves, restyles or hides one marker per vehicle. Markers are never deleted
        /// here, only hidden. Any exception, such as duplicate route ids in ToDictionary, clears
        /// all vehicle markers and traces the error.
        /// </summary>
        public void UpdateVehicleLocations(List<VehicleView> vehicles)
        {
            try
            {
                if (!VehiclesInitialized)
                {
                    InitVehicleResources();
                }

                if (Routes.Count > 0)
                {
                    var routeMap = Routes.ToDictionary(r => r.Id, r => r);

                    // Vehicles are sorted by RouteId so the route lookup runs once per group.
                    // Because prevRouteId starts at 0, vehicles with RouteId 0 keep a null route
                    // and are hidden.
                    int prevRouteId = 0;
                    RouteMapView route = null;
                    var ticks = DateTime.UtcNow.Ticks;

                    foreach (VehicleView vehicle in vehicles.OrderBy(v => v.RouteId))
                    {
                        if (prevRouteId != vehicle.RouteId)
                        {
                            route = routeMap.GetValueOrDefault(vehicle.RouteId);
                            prevRouteId = vehicle.RouteId;
                        }

                        if (route != null)
                        {
                            Marker marker = Vehicles.GetValueOrDefault(vehicle.Id);

                            var show = false;
                            // Since is treated as a tick count on the same scale as
                            // DateTime.UtcNow.Ticks.
                            var dt = new TimeSpan(ticks - vehicle.Since);
                            // Fresh positions, up to 5 minutes old, are shown when the app shows
                            // both directions. A circular route shows them when the current or
                            // last stop is in the current direction's list. Other routes show them
                            // at an end stop or when the last end stop is the route's start stop.
                            // Stale positions show only at an end stop.
                            if (dt.TotalMinutes <= 5)
                            {
                                if (App.DisplayVehiclesInBothDirections)
                                    show = true;
                                else if (route.IsCircular)
                                    show = route.Stops[route.Direction].FirstOrDefault(s => s.Id == vehicle.StopId || s.Id == vehicle.LastStopId) != null;
                                else
                                    show = route.IsEndStop(vehicle.StopId) || vehicle.LastEndStopId == route.StartStopId;
                            }
                            else
                                show = route.IsEndStop(vehicle.StopId);

                            // Position and icon are refreshed only for shown vehicles; hidden ones
                            // keep their old state until they are shown again.
                            if (marker != null)
                            {
                                if (show)
                                {
                                    marker.Position = vehicle.Location.ToLatLng();

                                    marker.SetIcon(GetVehicleIcon(vehicle, (RouteType)route.Type, route.Color, (int)Map.CameraPosition.Bearing));
                                }
                                marker.Visible = show;
                            }
                            else if (show)
                            {
                                // New markers are created only for vehicles that should be shown.
                                // They sit at ZIndex 23, below the way-point markers at 25.
                                var markerOptions = new MarkerOptions();
                                markerOptions.Anchor(0.5F, 0.5F);
                                markerOptions.SetPosition(vehicle.Location.ToLatLng());

                                markerOptions.SetIcon(GetVehicleIcon(vehicle, (RouteType)route.Type, route.Color, (int)Map.CameraPosition.Bearing));

                                marker = Map.AddMarker(markerOptions);
                                marker.ZIndex = 23;
                                Vehicles.Add(vehicle.Id, marker);
                            }
                        }
                        else if (Vehicles.ContainsKey(vehicle.Id))
                        {
                            // A vehicle whose route is not on the map keeps its marker but hides
                            // it.
                            Vehicles[vehicle.Id].Visible = false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ClearVehicleLocations();
                App.Trace(e.ToString());
            }
        }

        #endregion

        #region Find Way

        /// <summary>
        /// Passing null removes each way-point marker if one exists.
        /// </summary>
        public void ClearWayPoints()
        {
            SetWayPoint(null, true);
            SetWayPoint(null, false);
        }

        /// <summary>
        /// A null position removes the marker, an existing marker is moved, and otherwise a new
        /// marker is added at ZIndex 25. Errors are traced.
        /// </summary>
        public void SetWayPoint(LatLng latLng, bool source)
        {
            try
            {
                if (source)
                {
                    if (SourceMarker != null)
                    {
                        if (latLng != null)
                            SourceMarker.Position = latLng;
                        else
                        {
                            SourceMarker.Remove();
                            SourceMarker = null;
                        }
                    }
                    else if (latLng != null)
                    {
                        var options = new MarkerOptions();
                        // Anchoring at bottom center puts the pin tip on the point; the
                        // destination icon further down is centered instead.
                        options.Anchor(0.5F, 1F).SetPosition(latLng).SetIcon(BitmapDescriptorFactory.FromResource(Resource.Mipmap.find_way_source));
                        SourceMarker = Map.AddMarker(options);
                        SourceMarker.ZIndex = 25;
                    }
                }
                else
                {
                    if (TargetMarker != null)
                    {
                        if (latLng != null)
                            TargetMarker.Position = latLng;
                        else
                        {
                            TargetMarker.Remove();
                            TargetMarker = null;
                        }
                    }
                    else if (latLng != null)
                    {
                        var options = new MarkerOptions();
                        options.Anchor(0.5F, 0.5F).SetPosition(latLng).SetIcon(BitmapDescriptorFactory.FromResource(Resource.Mipmap.find_way_destination));
                        TargetMarker = Map.AddMarker(options);
                        TargetMarker.ZIndex = 25;
                    }
                }
            }
            catch (Exception e)
            {
                App.Trace(e.ToString());
            }
        }

        /// <summary>
        /// Resets the object into FIND_WAY mode, which replaces all collections, then adds one
        /// route per option item. The indexer throws when an item's RouteId is missing from
        /// routeInfoMap. The option's common stops are then copied.
        /// </summary>
        public void SetWayOption(WayOption option, Dictionary<int, Route> routeInfoMap, Dictionary<int, string> stopMap)
        {
            Init(MAP_MODE.FIND_WAY);

            foreach (RouteOptionItem item in option.Items)
            {
                var mapRoute = new RouteMapView();
                mapRoute.Init(routeInfoMap[item.RouteId], item, stopMap);
                Routes.Add(mapRoute);
            }

            SetCommonStops(option.CommonStops);
        }

        /// <summary>
        /// Duplicates collapse in the set, and a null or empty list simply leaves it empty.
        /// </summary>
        private void SetCommonStops(List<int> commonStops)
        {
            CommonStops.Clear();
            if (commonStops != null && commonStops.Count > 0)
            {
                foreach (int i in commonStops)
                {
                    CommonStops.Add(i);
                }
            }
        }

        #endregion

        #region Stop info

        /// <summary>
        /// Replaces all nearby-stop markers and the selected label, then places or moves the range
        /// circle and adds one marker per stop. The selection is kept by id across calls.
        /// </summary>
        public void SetStops(List<StopInfoMarkerInfo> stops, Point center, double radius)
        {
            if (StopNameMarker != null)
            {
                StopNameMarker.Remove();
                StopNameMarker = null;
            }

            // remove previous markers
            if (StopMarkers != null)
            {
                if (StopMarkers.Count > 0)
                {
                    foreach (Marker marker in StopMarkers)
                    {
                        marker.Remove();
                    }

                    StopMarkers.Clear();
                }
            }
            else
            {
                StopMarkers = new List<Marker>();
            }

            // The radius is applied only when the circle is first created; later calls move the
            // existing circle's center.
            if (center != null)
            {
                if (StopRangeCircle != null)
                {
                    StopRangeCircle.Center = center.ToLatLng();
                }
                else
                {
                    var circleOptions = new CircleOptions();
                    circleOptions.InvokeCenter(center.ToLatLng());
                    circleOptions.InvokeStrokeColor(new Color(ContextCompat.GetColor(Context, Resource.Color.stop_range_stroke)).ToArgb());
                    circleOptions.InvokeStrokeWidth(4);
                    circleOptions.InvokeRadius(radius);
                    circleOptions.InvokeZIndex(101);

                    StopRangeCircle = Map.AddCircle(circleOptions);
                }
            }

            if (stops != null)
            {
                // Stop icons are built on first use, so callers do not need to call
                // InitStopBitmapDescriptors first.
                if (StopBitmapDescriptor == null)
                    InitStopBitmapDescriptors();

                // These option objects are reused for every stop; each call sets a new position
                // before a marker is added.
                var markerOptions = new MarkerOptions().Anchor(0.5F, 0.5F);
                var labelmarkerOptions = new MarkerOptions().Anchor(0, 0.5F);
                foreach (StopInfoMarkerInfo info in stops)
                {
                    bool selected = info.Id == SelectedStopInfoId;
                    if (selected && !string.IsNullOrEmpty(info.Name))
                    {
                        StopNameMarker = Map.AddMarker(labelmarkerOptions
                                                        .SetPosition(new LatLng(info.Point.Y, info.Point.X))
                                                        .SetIcon(GraphicsUtils.GenerateTextLabel(info.Name, TextSelectedPaint, WhitePaint, TextSelectedHeight, TextSelectedDx, TextDy)));
                        StopNameMarker.ZIndex = 119;
                    }

                    // Each marker carries its StopInfoMarkerInfo in Tag, which DrawStops,
                    // DeselectStopInfo and SelectStopInfo cast back.
                    Marker marker = Map.AddMarker(markerOptions.SetPosition(new LatLng(info.Point.Y, info.Point.X)));
                    marker.Tag = info;
                    marker.SetIcon(GetStopIcon(selected));
                    marker.Visible = true;
                    // A selected stop sits at 120, above its label at 119 and the range circle at
                    // 101; other stops sit at 19.
                    marker.ZIndex = selected ? 120 : 19;
                    StopMarkers.Add(marker);
                }
            }
        }

        /// <summary>
        /// Reapplies icon and ZIndex to every nearby-stop marker after a zoom or selection change,
        /// without adding or removing markers.
        /// </summary>
        public void DrawStops()
        {
            if (StopMarkers != null && StopMarkers.Count > 0)
            {
                foreach (Marker marker in StopMarkers)
                {
                    bool selected = ((StopInfoMarkerInfo)marker.Tag).Id == SelectedStopInfoId;
                    marker.SetIcon(GetStopIcon(selected));
                    marker.ZIndex = selected ? 120 : 19;
                }
               
            }
        }

        #endregion

        /// <summary>
        /// Removes the current arrows, or creates the list on the first call, so
        /// DisplayDirectionArrows can always add to it.
        /// </summary>
        public void ClearDirectionArrows()
        {
            if (DirectionArrows != null)
            {
                foreach (Marker arrow in DirectionArrows)
                {
                    arrow.Remove();
                }
                DirectionArrows.Clear();
            }
            else
            {
                DirectionArrows = new List<Marker>();
            }
        }

        /// <summary>
        /// With no selected route, nothing changes and any existing arrows stay on the map.
        /// Otherwise the arrows are rebuilt from the route's options for the given zoom and
        /// bearing.
        /// </summary>
        public void DisplayDirectionArrows(float zoom, float bearing)
        {
            RouteMapView route = SelectedRoute;
            if (route != null)
            {
                ClearDirectionArrows();

                foreach (MarkerOptions m in route.GetDirectionArrows(zoom, bearing))
                {
                    DirectionArrows.Add(Map.AddMarker(m));
                }
            }
        }
    }
}

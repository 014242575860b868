/*
 * Three data holders deriving from Java.Lang.Object, so instances can be passed where an Android
 * API takes a Java object: a stop with its routes, a vehicle route state, and a stop and route id
 * pair.
 */
using System.Collections.Generic;

namespace TalteTor.Client.Models
{
    public class StopInfoMarkerInfo : Java.Lang.Object
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public Point Point { get; set; }

        public List<RouteMapView> Routes { get; set; }
    }

    public class VehicleMarkerInfo : Java.Lang.Object
    {
        public VehicleRouteState RouteState { get; set; }
    }

    public class StopMarkerInfo : Java.Lang.Object
    {
        public int StopId { get; set; }
        public int RouteId { get; set; }
        public bool IsLabel { get; set; }
    }
}

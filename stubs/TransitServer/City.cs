// Stands in for the transit server's own database: the small city that the transit server stand-in
// serves, read from its data file (city.json). A test may change these records while the server runs
// (set Changed to DateTime.UtcNow, Deleted to true) under lock (city).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace TalteTor.Server
{
    public class Record
    {
        public int Id { get; set; }
        public DateTime Changed { get; set; }
        public bool Deleted { get; set; }
    }

    public class Named : Record
    {
        public string En { get; set; }
        public string Kz { get; set; }
        public string Ru { get; set; }
        public double Lat { get; set; }
        public double Lon { get; set; }

        public string Name(string locale)
        {
            switch (locale)
            {
                case "kz":
                case "kk":
                    return Kz;
                case "ru":
                    return Ru;
                default:
                    return En;
            }
        }
    }

    public class Place : Named
    {
        public bool Crossroad { get; set; }
    }

    public class CityProvider : Record
    {
        public string En { get; set; }
        public string Kz { get; set; }
        public string Ru { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
    }

    public class CitySegment
    {
        public int From { get; set; }
        public int To { get; set; }
        // bends between the two stops, each [latitude, longitude]
        public List<double[]> Via { get; set; } = new List<double[]>();
    }

    public class CityRoute : Record
    {
        public string Name { get; set; }
        // 0 bus, 1 trolleybus (Protocol.Thrift.RouteType)
        public int Type { get; set; }
        public int Provider { get; set; }
        public List<List<CitySegment>> Directions { get; set; } = new List<List<CitySegment>>();
    }

    public class CityPlan : Record
    {
        public int Route { get; set; }
        public string Start { get; set; }
        public string End { get; set; }
    }

    public class CityVehicle : Record
    {
        public string Number { get; set; }
        public string Plate { get; set; }
        public string Model { get; set; }
        public int Provider { get; set; }
        public int Route { get; set; }
        // km/h while moving
        public int Speed { get; set; }
    }

    public class CityCard : Record
    {
        public string Pan { get; set; }
        // a key of Card.GetCardTypeMap
        public string Type { get; set; }
        public int Balance { get; set; }
        public int Price { get; set; }
        public DateTime PassBegin { get; set; }
        public DateTime PassEnd { get; set; }
    }

    public class City
    {
        public List<Named> Stops { get; set; }
        public List<Place> Places { get; set; }
        public List<CityProvider> Providers { get; set; }
        public List<CityRoute> Routes { get; set; }
        public List<CityPlan> Plans { get; set; }
        public List<CityVehicle> Vehicles { get; set; }
        public List<CityCard> Cards { get; set; }

        public static City Load(string path = null)
        {
            path = path ?? Path.Combine(AppContext.BaseDirectory, "city.json");
            return JsonSerializer.Deserialize<City>(File.ReadAllText(path), new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
        }

        public Named Stop(int id) => Stops.FirstOrDefault(s => s.Id == id);

        // The segment's points: its start stop, the bends, its end stop.
        public List<double[]> Points(CitySegment segment)
        {
            var points = new List<double[]>();
            var from = Stop(segment.From);
            var to = Stop(segment.To);
            if (from != null) points.Add(new[] { from.Lat, from.Lon });
            points.AddRange(segment.Via);
            if (to != null) points.Add(new[] { to.Lat, to.Lon });
            return points;
        }

        public int Length(CitySegment segment)
        {
            var points = Points(segment);
            double length = 0;
            for (int i = 1; i < points.Count; i++)
                length += Distance(points[i - 1][0], points[i - 1][1], points[i][0], points[i][1]);
            return (int)Math.Round(length);
        }

        // metres on the earth's surface (haversine)
        public static double Distance(double lat1, double lon1, double lat2, double lon2)
        {
            const double r = 6371000, rad = Math.PI / 180;
            var a = Math.Pow(Math.Sin((lat2 - lat1) * rad / 2), 2)
                + Math.Cos(lat1 * rad) * Math.Cos(lat2 * rad) * Math.Pow(Math.Sin((lon2 - lon1) * rad / 2), 2);
            return 2 * r * Math.Asin(Math.Sqrt(a));
        }

        // degrees clockwise from north
        public static int Azimuth(double lat1, double lon1, double lat2, double lon2)
        {
            var angle = Math.Atan2((lon2 - lon1) * Math.Cos(lat1 * Math.PI / 180), lat2 - lat1) * 180 / Math.PI;
            return ((int)Math.Round(angle) + 360) % 360;
        }
    }
}

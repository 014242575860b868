/*
 * Extension methods that convert server transport objects (the Protocol.Thrift types) into local
 * models, turn local models into view objects and back, and provide small helpers. The route
 * converter works down a tree: Route converts its Directions, each Direction converts its
 * Segments, and each Segment converts its Points, so one call turns a whole received route into
 * the stored model. DataUpdater calls these ToModel methods on each received route, stop,
 * provider, vehicle and plan, and uses ToBsonArray to build its Query.In over route ids. The
 * remaining helpers cover a culture-aware substring test, language codes, vector angles, map
 * coordinates and hex colour strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TalteTor.Client.Models;
using LiteDB;
using XnaGeometry;

namespace TalteTor.Helpers
{
    public static class Extensions
    {
        /// <summary>
        /// Returns false, not an exception, when source is null, because null &gt;= 0 evaluates to
        /// false for a nullable int.
        /// </summary>
        public static bool Contains(this string source, string toCheck, StringComparison comp)
        {
            return source?.IndexOf(toCheck, comp) >= 0;
        }

        /// <summary>
        /// Null names become empty strings. PhoneNumbers starts as an empty string so that the
        /// joining step below can tell whether a number is the first one.
        /// </summary>
        public static Provider ToModel(this Protocol.Thrift.Provider provider)
        {
            var retval = new Provider
            {
                Id = provider.Id,
                NameEn = provider.NameEn ?? string.Empty,
                NameKz = provider.NameKz ?? string.Empty,
                NameRu = provider.NameRu ?? string.Empty,
                PhoneNumbers = string.Empty,
                Deleted = provider.Deleted
            };

            // A non-matching email is dropped, and Email keeps its default value.
            if (!string.IsNullOrEmpty(provider.Email) && System.Text.RegularExpressions.Regex.IsMatch(provider.Email, "^[\\w!#$%&'*+\\-/=?\\^_`{|}~]+(\\.[\\w!#$%&'*+\\-/=?\\^_`{|}~]+)*@((([\\-\\w]+\\.)+[a-zA-Z]{2,4})|(([0-9]{1,3}\\.){3}[0-9]{1,3}))$"))
            {
                retval.Email = provider.Email;
            }

            // A null or empty phone leaves PhoneNumbers as the empty string.
            if (!string.IsNullOrEmpty(provider.Phone))
            {
                // Several numbers may come in one field, separated by commas or semicolons. Only
                // digits are kept from each one.
                var phones = provider.Phone.Trim().Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var phone in phones)
                {
                    // The digits of one part are gathered here; separators, spaces and brackets
                    // are skipped.
                    var fPhone = string.Empty;

                    foreach (var ch in phone)
                    {
                        if (char.IsDigit(ch))
                        {
                            fPhone += ch;
                        }
                    }

                    // Seven digits are treated as a local number and get the +7(727) prefix, for
                    // example 1234567 becomes "+7(727) 123 45 67". Eleven digits have the first
                    // digit dropped: 87271234567 becomes "+7(727) 123 45 67". Any other length is
                    // kept as the bare digits.
                    if (fPhone.Length == 7)
                    {
                        fPhone = "+7(727) " + fPhone.Substring(0, 3) + ' ' + fPhone.Substring(3, 2) + ' ' + fPhone.Substring(5);
                    }
                    else if (fPhone.Length == 11)
                    {
                        // The area code is taken from digits 1–3 of the number, so it is not
                        // always 727: 87011234567 becomes "+7(701) 123 45 67".
                        fPhone =  "+7(" + fPhone.Substring(1, 3) + ") " + fPhone.Substring(4, 3) + ' ' + fPhone.Substring(7, 2) + ' ' + fPhone.Substring(9);
                    }

                    // A part with no digits, such as "ext", gives an empty string and adds
                    // nothing.
                    if (!string.IsNullOrEmpty(fPhone))
                    {
                        // The formatted numbers are joined one per line.
                        if (retval.PhoneNumbers != string.Empty)
                        {
                            retval.PhoneNumbers += '\n' + fPhone;
                        }
                        else
                        {
                            retval.PhoneNumbers = fPhone;
                        }
                    }
                }
            }

            return retval;
        }

        /// <summary>
        /// Latitude goes to Y and longitude to X. ToTransport and ToLatLng below swap them back in
        /// the same way.
        /// </summary>
        public static Point ToModel(this Protocol.Thrift.Point point)
        {
            return new Point
            {
                Y = point.Latitude,
                X = point.Longitude
            };
        }

        /// <summary>
        /// The start and end stop ids are copied so that UpdateRouteStopLinks can map each segment
        /// start to its route.
        /// </summary>
        public static Segment ToModel(this Protocol.Thrift.Segment segment)
        {
            var s = new Segment
            {
                EndStopId = segment.EndStopId,
                Length = segment.Length,
                StartStopId = segment.StartStopId
            };
            // Points keep the server's order, so the drawn line follows the segment.
            s.Points.AddRange(segment.Points.Select(x => x.ToModel()));
            return s;
        }

        /// <summary>
        /// Only the ids and the length come from the server; StartStopName and EndStopName are not
        /// set here.
        /// </summary>
        public static Direction ToModel(this Protocol.Thrift.Direction direction)
        {
            var d = new Direction
            {
                Length = direction.Length,
                EndStopId = direction.EndStopId,
                StartStopId = direction.StartStopId
            };
            // Segments keep the server's order along the direction.
            d.Segments.AddRange(direction.Segments.Select(x => x.ToModel()));
            return d;
        }

        /// <summary>
        /// Type is stored as an int copy of the server enum, so routes sort by its numeric value
        /// first and then by OrderBy.
        /// </summary>
        public static Route ToModel(this Protocol.Thrift.Route route)
        {
            var r = new Route
            {
                Id = route.Id,
                Name = route.Name ?? string.Empty,
                Type = (int)route.Type,
                ProviderId = route.ProviderId,
                Deleted = route.Deleted
            };

            // A deleted route keeps its raw name and gets no directions and no OrderBy;
            // DataUpdater only uses its id.
            if (!route.Deleted)
            {
                // The name is split into a non-digit prefix, the first run of digits, and the
                // rest. The route is sorted by number first, then by the first suffix character:
                // "12A" gets an OrderBy of 120000 + 'A' = 120065.
                var rgx = new System.Text.RegularExpressions.Regex(@"(?<Pre>[^\d]*)(?<Num>\d+)(?<Suf>.*)");
                // Pre is greedy up to the first digit, so for "T5b" Pre is "T", Num is "5" and Suf
                // is "b".
                var match = rgx.Match(route.Name ?? string.Empty);
                // A name with no digits does not match, so OrderBy is not set here.
                if(int.TryParse(match.Groups["Num"].Value, out int num))
                {
                    // A name with no number leaves OrderBy at its default. All routes numbered 12
                    // share a base of 120000.
                    r.OrderBy = 10000 * num;
                }
                if (!string.IsNullOrEmpty(match.Groups["Suf"].Value))
                {
                    // The suffix character is added before the name is lowercased, so its case
                    // affects the order: "12A" gives 120065 and "12a" gives 120097. A plain "12"
                    // stays at 120000 and sorts before both.
                    r.OrderBy += match.Groups["Suf"].Value[0];
                    // The name is lowercased only when there is a suffix: "12A" is shown as "12a".
                    r.Name = r.Name.ToLower();
                }
                if (!string.IsNullOrEmpty(match.Groups["Pre"].Value))
                {
                    // The prefix is dropped from the display name: "T5b" becomes "5b".
                    r.Name = match.Groups["Num"].Value + match.Groups["Suf"].Value.ToLower();
                }

                // Directions are converted only for routes that are not deleted.
                r.Directions.AddRange(route.Directions.Select(x => x.ToModel()));
            }

            return r;
        }

        /// <summary>
        /// The stub is a lighter copy used for lists. DataUpdater sets stub.Color again after
        /// choosing a colour, so the two always match.
        /// </summary>
        public static RouteStub ToRouteStub(this Route route)
        {
            return new RouteStub
            {
                Id = route.Id,
                Name = route.Name ?? string.Empty,
                Color = route.Color,
                Type = route.Type,
                OrderBy = route.OrderBy,
                StartStopId = route.StartStopId,
                EndStopId = route.EndStopId
            };
        }

        /// <summary>
        /// Builds a Route with one direction from the view's end stops. OrderBy and ProviderId are
        /// not copied and keep their defaults.
        /// </summary>
        public static Route ToRoute(this RouteView route)
        {
            return new Route
            {
                Id = route.Id,
                Name = route.Name ?? string.Empty,
                Color = route.Color,
                Type = route.Type,
                Directions = new List<Direction>
                {
                    new Direction
                    {
                        // The view holds only one direction; the data needed to rebuild the full
                        // direction list is not available.
                        StartStopId = route.StartStopId,
                        StartStopName = route.StartStopName,
                        EndStopId = route.EndStopId,
                        EndStopName = route.EndStopName
                    }
                }
            };
        }

        /// <summary>
        /// EndStops always has two entries: index 0 is the start stop and index 1 is the end stop.
        /// A name is filled in only when stopMap holds a non-empty name for that id; otherwise Name
        /// keeps its default.
        /// </summary>
        public static RouteView ToRouteView(this Route route, Dictionary<int, string> stopMap = null)
        {
            var r = new RouteView
            {
                Id = route.Id,
                Name = route.Name ?? string.Empty,
                Color = route.Color,
                Type = route.Type,
                EndStops = new List<StopView>
                {
                    new StopView
                    {
                        Id = route.StartStopId
                    },
                    new StopView
                    {
                        Id = route.EndStopId
                    }
                }
            };

            if (stopMap != null)
            {
                var name = stopMap.GetValueOrDefault(route.StartStopId);
                if (!string.IsNullOrEmpty(name))
                {
                    r.EndStops[0].Name = name;
                }

                name = stopMap.GetValueOrDefault(route.EndStopId);
                if (!string.IsNullOrEmpty(name))
                {
                    r.EndStops[1].Name = name;
                }
            }

            return r;
        }

        /// <summary>
        /// Unlike the Route version, this one takes no stop map, so the end stops carry only ids.
        /// </summary>
        public static RouteView ToRouteView(this RouteStub route)
        {
            return new RouteView
            {
                Id = route.Id,
                Name = route.Name ?? string.Empty,
                Color = route.Color,
                Type = route.Type,
                EndStops = new List<StopView>
                {
                    new StopView
                    {
                        Id = route.StartStopId
                    },
                    new StopView
                    {
                        Id = route.EndStopId
                    }
                }
            };
        }


        /// <summary>
        /// Builds the same two end stops and looks up their names the same way as ToRouteView, but
        /// returns a RouteMapView.
        /// </summary>
        public static RouteMapView ToRouteMapView(this Route route, Dictionary<int, string> stopMap = null)
        {
            var r = new RouteMapView
            {
                Id = route.Id,
                Name = route.Name ?? string.Empty,
                Color = route.Color,
                Type = route.Type,
                EndStops = new List<StopView>
                {
                    new StopView
                    {
                        Id = route.StartStopId
                    },
                    new StopView
                    {
                        Id = route.EndStopId
                    }
                }
            };

            if (stopMap != null)
            {
                var name = stopMap.GetValueOrDefault(route.StartStopId);
                if (!string.IsNullOrEmpty(name))
                {
                    r.EndStops[0].Name = name;
                }

                name = stopMap.GetValueOrDefault(route.EndStopId);
                if (!string.IsNullOrEmpty(name))
                {
                    r.EndStops[1].Name = name;
                }
            }

            return r;
        }

        /// <summary>
        /// The names are copied as they are, so they may be null, unlike the other converters,
        /// which use empty strings. Without a Point, X and Y keep their defaults.
        /// </summary>
        public static Stop ToModel(this Protocol.Thrift.Stop stop)
        {
            var s = new Stop
            {
                Deleted = stop.Deleted,
                Id = stop.Id,
                NameEn = stop.NameEn,
                NameKz = stop.NameKz,
                NameRu = stop.NameRu
            };

            if (stop.Point != null)
            {
                s.X = stop.Point.Longitude;
                s.Y = stop.Point.Latitude;
            }

            return s;
        }

        /// <summary>
        /// The pass times are read as DateTime ticks. TripsLeft stays unset when the price is 0,
        /// which avoids a division by zero.
        /// </summary>
        public static Card ToModel(this Protocol.Thrift.CardInfo card)
        {
            var retval = new Card
            {
                Balance = card.Balance,
                PassBeg = new DateTime(card.PassBeginTime),
                PassEnd = new DateTime(card.PassEndTime),
            };

            if (card.RidePrice > 0)
            {
                retval.TripsLeft = card.Balance / card.RidePrice;
            }

            return retval;
        }

        /// <summary>
        /// Null text fields become empty strings.
        /// </summary>
        public static Vehicle ToModel(this Protocol.Thrift.Vehicle vehicle)
        {
            return new Vehicle
            {
                Id = vehicle.Id,
                Number = vehicle.Number ?? string.Empty,
                LicencePlate = vehicle.LicencePlate ?? string.Empty,
                Model = vehicle.Model ?? string.Empty,
                RouteId = vehicle.RouteId,
                ProviderId = vehicle.ProviderId,
                Deleted = vehicle.Deleted
            };
        }

        /// <summary>
        /// Both a deleted plan and a new one use RouteId as the key, which matches the ids
        /// DataUpdater passes to DeleteRoutePlans.
        /// </summary>
        public static RoutePlan ToModel(this Protocol.Thrift.RoutePlan plan)
        {
            // The plan is stored under its route id, so each route has at most one plan.
            return new RoutePlan
            {
                Id = plan.RouteId,
                StartTime = plan.StartTime ?? string.Empty,
                EndTime = plan.EndTime ?? string.Empty,
                Deleted = plan.Deleted
            };
        }

        /// <summary>
        /// CommonStops and Items are copied into new lists, so the model does not share lists with
        /// the transport object.
        /// </summary>
        public static WayOption ToModel(this Protocol.Thrift.RouteOption option)
        {
            var o = new WayOption
            {
                StartStopId = option.StartStopId,
                EndStopId = option.EndStopId,
                Duration = option.Duration,
                Length = option.Length,
                CommonStops = new List<int>(),
                Items = new List<RouteOptionItem>()
            };

            o.CommonStops.AddRange(option.CommonStops);
            foreach (var item in option.Items)
            {
                o.Items.Add(new RouteOptionItem
                {
                    Direction = item.Direction,
                    Duration = item.Duration,
                    StartStopId = item.StartStopId,
                    EndStopId = item.EndStopId,
                    Length = item.Length,
                    RouteId = item.RouteId
                });
            }

            return o;
        }

        /// <summary>
        /// This is the reverse of the Point conversion: Y goes back to latitude and X to longitude.
        /// </summary>
        public static Protocol.Thrift.Point ToTransport(this Point point)
        {
            return new Protocol.Thrift.Point
            {
                Latitude = point.Y,
                Longitude = point.X
            };
        }

        /// <summary>
        /// Each int becomes its own BsonValue. An empty input gives an empty array.
        /// </summary>
        public static BsonArray ToBsonArray(this IEnumerable<int> array)
        {
            var retval = new BsonArray();

            foreach (var item in array)
            {
                retval.Add(item);
            }

            return retval;
        }

        /// <summary>
        /// The name is picked once with GetName for the requested language; coordinates and id are
        /// copied.
        /// </summary>
        public static StopLocalized Localize(this Stop stop, LANGUAGE lang)
        {
            return new StopLocalized
            {
                Id = stop.Id,
                Y = stop.Y,
                X = stop.X,
                Name = stop.GetName(lang)
            };
        }

        /// <summary>
        /// Any language other than Kazakh or Russian falls back to "en".
        /// </summary>
        public static string ToLocaleString(this LANGUAGE language)
        {
            switch (language)
            {
                case LANGUAGE.KAZAKH:
                    return "kz";
                case LANGUAGE.RUSSIAN:
                    return "ru";
                default:
                    return "en";
            }
        }

        /// <summary>
        /// For example, (1, 0) and (0, 1) give 90, and (1, 0) and (-1, 0) give 180.
        /// </summary>
        public static Double GetAngle(this Vector2 a, Vector2 b)
        {
            // Acos returns a value from 0 to pi, so the result is the unsigned angle between the
            // two vectors, from 0 to 180 degrees.
            var angle = Math.Acos(Vector2.Dot(Vector2.Normalize(a), Vector2.Normalize(b)));

            if (angle < 0)
            {
                angle += 2 * Math.PI;
            }

            return MathHelper.ToDegrees(angle);
        }

        /// <summary>
        /// For example, (0, 1) gives 0, (1, 0) gives 90 and (0, -1) gives 180.
        /// </summary>
        public static Double GetAngle(this Vector2 a)
        {
            var n = Vector2.Normalize(a);

            // Atan2(X, Y) measures the angle clockwise from +Y. Negative X gives a negative angle,
            // and adding 360 puts it in 180–360; for example (-1, 0) gives -90 + 360 = 270.
            if (n.X < 0)
            {
                return 360 + MathHelper.ToDegrees(Math.Atan2(n.X, n.Y));
            }

            return MathHelper.ToDegrees(Math.Atan2(n.X, n.Y));
        }

        /// <summary>
        /// LatLng takes latitude first, so Y is passed before X.
        /// </summary>
        public static Android.Gms.Maps.Model.LatLng ToLatLng(this Point point)
        {
            return new Android.Gms.Maps.Model.LatLng(point.Y, point.X);
        }

        /// <summary>
        /// get hex representation of the color element in format #RRGGBB (opaque) or #AARRGGBB
        /// </summary>
        public static string ToHexString(this Android.Graphics.Color color)
        {
            // Alpha is left out only when the colour is fully opaque.
            if (color.A == 255)
            {
                // Each channel is written as two upper-case hex digits: R=255, G=0, B=128 gives
                // "#FF0080".
                return '#' + color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");
            }

            // Alpha comes first: A=128 with the same colour gives "#80FF0080".
            return '#' + color.A.ToString("X2") + color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");
        }
    }
}

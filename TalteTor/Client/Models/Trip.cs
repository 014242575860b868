/*
 * Saved trip: a TripSchedule plus the routes and control stops it covers. Only ids are persisted:
 * route ids with directions go in RouteIds, and stop ids go in StopIds. The full RouteView and
 * StopView lists are BsonIgnore, so after loading they start empty until SetRoutes and
 * SetControlStops fill them. IsInitialized detects this by comparing counts, and UpdateRouteNames
 * caches name strings in BusRouteNames and TrolleyRouteNames.
 */
using System;
using System.Collections.Generic;
using LiteDB;

namespace TalteTor.Client.Models
{
	public class Trip : TripSchedule
	{
        [BsonField("Rt")]
        public List<TripRoute> RouteIds { get; set; }

        [BsonField("St")]
        public List<int> StopIds { get; set; }

        [BsonField("Bs")]
        public string BusRouteNames { get; set; }

		[BsonField("Tl")]
		public string TrolleyRouteNames { get; set; }

		[BsonIgnore]
        public bool Selected { get; set; }

		[BsonIgnore]
		public List<RouteView> Routes { get; private set; }

		[BsonIgnore]
		public List<StopView> ControlStops { get; private set; }

		[BsonIgnore]
		public bool ManuallyActivated { get; set; }

		public Trip()
		{
			this.Routes = new List<RouteView>();
			this.ControlStops = new List<StopView>();
			this.RouteIds = new List<TripRoute>();
			this.StopIds = new List<int>();
			this.ManuallyActivated = false;
		}

		/// <summary>
		/// -1 is the unset value that the TripSchedule checks test for, and 0 clears every day bit.
		/// </summary>
		public void ClearSchedule()
		{
			HourStart = -1;
			HourEnd = -1;

			MinuteStart = -1;
			MinuteEnd = -1;

			DaysOfWeek = 0;
		}

		/// <summary>
		/// Copies Id and Name as well as the times and days. A null schedule clears the times and
		/// days but leaves Id and Name as they were.
		/// </summary>
		public void SetSchedule(TripSchedule schedule)
		{
			if (schedule != null)
			{
				Id = schedule.Id;
				Name = schedule.Name;
				HourStart = schedule.HourStart;
				MinuteStart = schedule.MinuteStart;
				HourEnd = schedule.HourEnd;
				MinuteEnd = schedule.MinuteEnd;
				DaysOfWeek = schedule.DaysOfWeek;
			}
			else
			{
				ClearSchedule();
			}
		}

		public void UpdateRouteNames()
		{
			BusRouteNames = GetRouteNumbers(TalteTor.RouteType.BUS);
			TrolleyRouteNames = GetRouteNumbers(TalteTor.RouteType.TROLLEYBUS);
		}

		/// <summary>
		/// Joins matching route names with a comma and two spaces, and ALL matches every route.
		/// Example: bus "5" and trolleybus "12" give "5" for BUS and "5,  12" for ALL.
		/// </summary>
		public string GetRouteNumbers(TalteTor.RouteType type)
		{
			if (Routes == null)
			{
				return string.Empty;
			}

			string routeNames = string.Empty;

			for (int i = 0; i < Routes.Count; i++)
			{
				if (type == TalteTor.RouteType.ALL || Routes[i].Type == (int)type)
				{
					if (routeNames == string.Empty)
					{
						routeNames = Routes[i].Name;
					}
					else
					{
						routeNames += ",  " + Routes[i].Name;
					}
				}
			}

			return routeNames;
		}

        public string GetControlStopNames()
        {
            string names = string.Empty;

            foreach (StopView stop in this.ControlStops)
            {
                if (names == string.Empty)
                {
                    names = stop.Name;
                }
                else
                {
                    // Names are separated by a blank line, made from two CR LF pairs.
                    names += "\r\n\r\n" + stop.Name;
                }
            }

            return names;
        }

		/// <summary>
		/// Routes and RouteIds are rebuilt together, so entry i of RouteIds holds the id and
		/// direction of Routes[i]. The given routes are added to the existing Routes list.
		/// </summary>
		public void SetRoutes(List<RouteView> routes, bool updateRouteNames = false)
		{
			if (this.Routes == null)
			{
				this.Routes = new List<RouteView>();
			}

			if (this.RouteIds == null)
			{
				this.RouteIds = new List<TripRoute>();
			}

			if (routes != null)
			{
				this.Routes.Clear();
				this.Routes.AddRange(routes);

				this.RouteIds.Clear();
				foreach (RouteView route in this.Routes)
				{
					this.RouteIds.Add(new TripRoute() { Id = route.Id, Dr = route.Direction });
				}

                if (updateRouteNames)
                {
                    this.UpdateRouteNames();
                }
			}
			else
			{
				this.Routes.Clear();
				this.RouteIds.Clear();
			}
		}

        public void SetControlStops(List<StopView> stops)
        {
            if (stops != null)
            {
                // A new list is made, so later changes to the caller's list do not reach
                // ControlStops.
                this.ControlStops = new List<StopView>(stops);

                this.StopIds.Clear();
                foreach (StopView stop in this.ControlStops)
                {
                    this.StopIds.Add(stop.Id);
                }
            }
            else
            {
                this.ControlStops.Clear();
                this.StopIds.Clear();
            }
        }

		/// <summary>
		/// Compares counts only, not ids, so it is also true when both pairs are empty.
		/// </summary>
		public bool IsInitialized()
		{
			return Routes.Count == RouteIds.Count && ControlStops.Count == StopIds.Count;
		}

		public bool IsOver()
		{
			// The end time is set on today's local date. An HourEnd above 23 or a MinuteEnd above
			// 59 makes the DateTime constructor throw. Example: HourEnd 18 and MinuteEnd 30 give
			// true from 18:30 on.
			if (HourEnd > -1 && MinuteEnd > -1)
			{
				DateTime date = DateTime.Now;

				DateTime end = new DateTime(
					date.Year,
					date.Month,
					date.Day,
					HourEnd,
					MinuteEnd,
					0,
					0,
					DateTimeKind.Local
				);

				return date >= end;
			}

			return false;
		}

		/// <summary>
		/// A routeId of 0 or less flips every route. A positive id flips only the matching route
		/// and does nothing if none matches.
		/// </summary>
		public void ChangeDirection(int routeId = 0)
		{
			if (Routes != null)
			{
				if (routeId > 0)
				{
					int idx = this.Routes.FindIndex(delegate (RouteView r)
					{
						return r.Id == routeId;
					});

					if (idx > -1)
					{
						this.Routes[idx].ChangeDirection();
					}
				}
				else
				{
					for (int i = 0; i < Routes.Count; i++)
					{
						this.Routes[i].ChangeDirection();
					}
				}
			}
		}
	}
}

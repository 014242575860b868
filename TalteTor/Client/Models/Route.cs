/*
 * Holds a stored route with its directions, and derives start stop, end stop and circularity from
 * the first direction or two. InitStopNames copies display names from a map into the unstored name
 * properties. MatchScheme compares the stop sequences of two routes, and GetDirectionByStop finds
 * the direction that serves a stop. The derived properties expect Directions to be non-null and
 * give 0 or an empty string when it is empty.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using TalteTor.Helpers;
using LiteDB;

namespace TalteTor.Client.Models
{
	public class Route
	{
		[BsonId]
		public int Id { get; set; }
		[BsonField("Nm")]
		public string Name { get; set; }
		[BsonField("Tp")]
		public int Type { get; set; }
		[BsonField("Pv")]
		public int ProviderId { get; set; }
		[BsonField("Dr")]
		public List<Direction> Directions { get; set; }
		[BsonField("Cl")]
		public int Color { get; set; }
		[BsonField("Ob")]
		public int OrderBy { get; set; }
		[BsonField("St")]
		public string StartTime { get; set; }
		[BsonField("Et")]
		public string EndTime { get; set; }

		[BsonIgnore]
		public int StartStopId
		{
			get
			{
				if (Directions.Count > 0)
					return Directions[0].StartStopId;
				return 0;
			}
		}
		[BsonIgnore]
		public int EndStopId
		{
			get
			{
				if (Directions.Count > 0)
				{
					// A circular first direction starts and ends at the same stop, so the end stop
					// comes from the second direction's end, or is 0 if there is only one
					// direction.
					if (Directions[0].StartStopId == Directions[0].EndStopId)
					{
						if (Directions.Count > 1)
							return Directions[1].EndStopId;
						return 0;
					}
					return Directions[0].EndStopId;
				}
				return 0;
			}
		}
		[BsonIgnore]
		public bool IsCircular
		{
			get
			{
				return Directions.Count > 0 && Directions[0].StartStopId == Directions[0].EndStopId;
			}
		}
		[BsonIgnore]
		public string StartStopName
		{
			get
			{
				if (Directions.Count > 0)
					return Directions[0].StartStopName;
				return string.Empty;
			}
			set
			{
				if (Directions.Count > 0)
					Directions[0].StartStopName = value;
			}
		}
		[BsonIgnore]
		public string EndStopName
		{
			get
			{
				if (Directions.Count > 0)
					return Directions[0].EndStopName;
				return string.Empty;
			}
			set
			{
				if (Directions.Count > 0)
					Directions[0].EndStopName = value;
			}
		}
		[BsonIgnore]
		public string WorkingHours
		{
			// Joins the two times with " - " only when both are set; otherwise it gives an empty
			// string.
			get => (!String.IsNullOrEmpty(StartTime) && !String.IsNullOrEmpty(EndTime)) ? (StartTime + " - " + EndTime) : String.Empty;
		}
		[BsonIgnore]
		public bool Deleted { get; set; }
		[BsonIgnore]
		public bool StopNamesInitialized { get; private set; }

		public Route()
		{
			Name = string.Empty;
			Directions = new List<Direction>();
		}

		/// <summary>
		/// Missing ids leave null direction names but empty segment names. The route-level setters
		/// write into Directions[0], so on a circular route its EndStopName ends up naming the
		/// second direction's end stop.
		/// </summary>
		public void InitStopNames(Dictionary<int, string> stopNamesMap)
		{
			foreach (Direction direction in Directions)
			{
				direction.StartStopName = stopNamesMap.GetValueOrDefault(direction.StartStopId);
				direction.EndStopName = stopNamesMap.GetValueOrDefault(direction.EndStopId);
				foreach (Segment segment in direction.Segments)
					segment.EndStopName = stopNamesMap.GetValueOrDefault(segment.EndStopId) ?? String.Empty;
			}
			StartStopName = stopNamesMap.GetValueOrDefault(StartStopId);
			EndStopName = stopNamesMap.GetValueOrDefault(EndStopId);
			StopNamesInitialized = true;
		}

		/// <summary>
		/// Checks direction and segment counts first, then each segment's start and end stop in
		/// order; points, names and times are not compared.
		/// </summary>
		public bool MatchScheme(Route route)
		{
			if (Directions.Count != route.Directions.Count)
				return false;
			for (int i = 0; i < Directions.Count; i++)
			{
				if (Directions[i].Segments.Count != route.Directions[i].Segments.Count)
					return false;
			}
			for (int i = 0; i < Directions.Count; i++)
			{
				for (int j = 0; j < Directions[i].Segments.Count; j++)
				{
					Segment currentSegment = Directions[i].Segments[j];
					Segment newSegment = route.Directions[i].Segments[j];
					if (currentSegment.StartStopId != newSegment.StartStopId ||
						currentSegment.EndStopId != newSegment.EndStopId)
						return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Returns the index of the first direction that contains the stop, or -1 when none does or
		/// Directions is null.
		/// </summary>
		public int GetDirectionByStop(int stopId)
		{
			if (Directions != null)
			{
				for (int i = 0; i < Directions.Count; i++)
				{
					if (Directions[i].ContainsStop(stopId))
						return i;
				}
			}
			return -1;
		}
	}
}

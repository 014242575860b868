/*
 * Route option between two stops with length, duration, walking distance, shared stop ids and its
 * RouteOptionItem entries.
 */
using System.Collections.Generic;

namespace TalteTor.Client.Models
{
	public class WayOption
	{
		public int StartStopId { get; set; }

		public int EndStopId { get; set; }

		public int Length { get; set; }

		public int Duration { get; set; }

		public int WalkingDistance { get; set; }

		public List<int> CommonStops { get; set; }

		public List<RouteOptionItem> Items { get; set; }
	}
}

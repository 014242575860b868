/*
 * Describes one ride leg of a way option: a route, its boarding and leaving stops, length and
 * duration.
 */
using TalteTor.Helpers;

namespace TalteTor.Client.Models
{
	public class RouteOptionItem
	{
		public int RouteId { get; set; }
		public int StartStopId { get; set; }
		public int EndStopId { get; set; }
		public int Length { get; set; }
		public int Duration { get; set; }
		public sbyte Direction { get; set; }
	}
}

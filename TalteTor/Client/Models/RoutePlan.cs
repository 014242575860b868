/*
 * Stores start and end time strings for a route plan, with Id as its key.
 */
using LiteDB;

namespace TalteTor.Client.Models
{
	public class RoutePlan
	{
		[BsonField("St")]
		public string StartTime { get; set; }
		[BsonField("Et")]
		public string EndTime { get; set; }

		[BsonIgnore]
		public bool Deleted { get; set; }
		public int Id { get; set; }
	}
}

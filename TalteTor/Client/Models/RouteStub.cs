/*
 * Persisted route summary whose properties map to short LiteDB field names through BsonField; Id
 * keeps its own name.
 */
using LiteDB;

namespace TalteTor.Client.Models
{
	public class RouteStub
	{
		public int Id { get; set; }
		[BsonField("Tp")]
		public int Type { get; set; }
		[BsonField("Cl")]
		public int Color { get; set; }
		[BsonField("Nm")]
		public string Name { get; set; }
		[BsonField("Ob")]
		public int OrderBy { get; set; }
		[BsonField("Ss")]
		public int StartStopId { get; set; }
		[BsonField("Es")]
		public int EndStopId { get; set; }

		/// <summary>
		/// Name starts empty rather than null.
		/// </summary>
		public RouteStub()
		{
			Name = string.Empty;
		}
	}
}

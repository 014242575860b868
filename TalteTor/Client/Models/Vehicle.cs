/*
 * Stored vehicle record with number, plate, model, and route and provider ids under short LiteDB
 * names. Deleted is BsonIgnore and is not saved.
 */
using LiteDB;

namespace TalteTor.Client.Models
{
	public class Vehicle
	{
		public int Id { get; set; }

		[BsonField("Nm")]
		public string Number { get; set; }

        [BsonField("Lc")]
        public string LicencePlate { get; set; }

        [BsonField("Ml")]
        public string Model { get; set; }

        [BsonField("Rid")]
		public int RouteId { get; set; }

		[BsonField("Pid")]
		public int ProviderId { get; set; }

		[BsonIgnore]
		public bool Deleted { get; set; }
	}
}

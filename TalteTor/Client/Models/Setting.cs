/*
 * Persisted setting record with separate int, long and string value slots, alongside the KEYS enum
 * of numbered setting identifiers.
 */
using LiteDB;

namespace TalteTor.Client.Models
{
	public class Setting
	{
		/// <summary>
		/// Every member has an explicit number, so adding or reordering names leaves existing
		/// values unchanged. The numbers must stay unique.
		/// </summary>
		public enum KEYS
		{
            LANGUAGE = 1,
            MAP_TYPE = 2,

            DATA_UPDATE_TIME = 3,

            NOTIFICATION_VOLUME = 4,
			NOTIFICATION_TYPE = 5,

			CUSTOM_NOTIFICATION_FILE_NAME = 6,
			CUSTOM_NOTIFICATION_URI = 7,

			REFERENCE_ROUTE_DISPLAY_VEHICLES = 8,
            REFERENCE_ROUTE_DISPLAY_STOP_NAMES = 9,
            LOCATION_COLOR = 10,

            STOP_ROUTE_DISPLAY_VEHICLES = 11,

            CHECK_BALANCE_TIMES_A_DAY = 12,

            DISPLAY_VEHICLES_IN_BOTH_DIRECTIONS = 13,

            ROUTES_UPDATE_TIME = 14,
            STOPS_UPDATE_TIME = 15,
            PROVIDERS_UPDATE_TIME = 16,
            VEHICLES_UPDATE_TIME = 17,
            PLANS_UPDATE_TIME = 18,

            STOP_ROUTE_LINKS_UPDATE_REQUIRED = 19
		}

		public int Id { get; set; }
		public int IntValue { get; set; }
		public long LongValue { get; set; }
		public string StringValue { get; set; }
	}
}

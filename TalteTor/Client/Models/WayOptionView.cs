/*
 * Display row for a way option: route name and type, transit route name and type, length and
 * selection flag.
 */
namespace TalteTor.Client.Models
{
	public class WayOptionView
	{
		public string RouteName { get; set; }

        public TalteTor.RouteType RouteType { get; set; }

		public string TransitRouteName { get; set; }

        public TalteTor.RouteType TransitRouteType { get; set; }

		public float Length { get; set; }

		public bool Selected { get; set; }
	}
}

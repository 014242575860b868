/*
 * Named point with a site id.
 */
namespace TalteTor.Client.Models
{
    public class WayPoint : Point
    {
        public string Name { get; set; }

        public int SiteId { get; set; }

        public WayPoint()
        {
        }

        /// <summary>
        /// Takes latitude first but stores it in Y, with longitude in X.
        /// </summary>
        public WayPoint(double Latitude, double Longitude)
        {
            this.X = Longitude;
            this.Y = Latitude;
        }
    }
}

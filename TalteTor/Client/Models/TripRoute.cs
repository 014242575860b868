/*
 * Stored route id with its direction in Dr, written by Trip.SetRoutes.
 */
namespace TalteTor.Client.Models
{
    public class TripRoute
    {
        public int Id { get; set; }
        public int Dr { get; set; }
    }
}

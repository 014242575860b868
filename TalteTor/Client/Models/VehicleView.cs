/*
 * Live vehicle sample. Update merges a newer sample into this one and reports arrival at a new
 * stop.
 */
namespace TalteTor.Client.Models
{
	public class VehicleView
	{
		/// <summary>
		/// A static float that stays 0 until assigned, so by default only a speed of 0 or less
		/// counts as stationary.
		/// </summary>
		public static float STOP_SPEED_LIMIT;

		public int Id { get; set; }

		public string Name { get; set; }

		public int RouteId { get; set; }

		public Point Location { get; set; }

		public int Speed { get; set; }

		public int Azimuth { get; set; }

		public int StopId { get; set; }

		public int LastStopId { get; set; }

		public int LastEndStopId { get; set; }

		public long LastEndStopTime { get; set; }

		public long Since { get; set; }

        /// <summary>
        /// Returns the incoming StopId when it is positive and differs from the current one, and 0
        /// otherwise. Example: current 12 and incoming 15 return 15, and a repeated 15 returns 0.
        /// RouteId and Location keep their old values when the sample lacks them, and Azimuth is
        /// kept while the sample is stationary.
        /// </summary>
        public int Update(VehicleView vehicle)
        {
            int stopId = 0;

            if (vehicle.RouteId > 0)
            {
                this.RouteId = vehicle.RouteId;
            }

            if (vehicle.Location != null)
            {
                this.Location = new Point(vehicle.Location.X, vehicle.Location.Y);
            }

            this.Speed = vehicle.Speed;

            if (!vehicle.IsStationary)
            {
                this.Azimuth = vehicle.Azimuth;
            }

            if (vehicle.StopId > 0 && this.StopId != vehicle.StopId)
            {
                stopId = vehicle.StopId;
            }

            this.StopId = vehicle.StopId;
            this.LastStopId = vehicle.LastStopId;
            this.LastEndStopId = vehicle.LastEndStopId;
            this.LastEndStopTime = vehicle.LastEndStopTime;

            this.Since = vehicle.Since;

            return stopId;
        }

		public bool IsStationary
		{
			get
			{
				return this.Speed <= STOP_SPEED_LIMIT;
			}
		}
	}
}

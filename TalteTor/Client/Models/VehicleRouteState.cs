/*
 * Tracks whether a moving vehicle travels along a route Direction the usual way or against it.
 * Update takes each new VehicleView sample, finds the nearest route point near the last matched
 * one, and builds a route heading from the points around it. It then compares that heading with
 * the vehicle's azimuth: mismatches raise DirectionErrors, matches lower it, and DirectionState is
 * derived from that count. SegmentIndex and PointIndex keep the last match between calls so later
 * searches stay local. Reset clears the error count but not the position.
 */
using System;
using TalteTor.Helpers;

using XnaGeometry;

namespace TalteTor.Client.Models
{
    public class VehicleRouteState
    {
        /// <summary>
        /// Route distance, summed with LocationManager.DistanceBetween, that the heading vector
        /// must span on each side of the pivot point.
        /// </summary>
        public static double MIN_METERS_TO_PIVOT_POINT = 50.0;

        /// <summary>
        /// A sample is used only once the vehicle has moved more than this from the stored
        /// Location.
        /// </summary>
        public static double MIN_METERS_BETWEEN_SAMPLES = 100.0;

        /// <summary>
        /// Largest turn allowed between route pieces while building the heading. A sharper bend
        /// drops the heading for this sample.
        /// </summary>
        public static double ADJACENT_SEGMENTS_MAX_DEGREES = 20.0;

        /// <summary>
        /// Samples taken within this many minutes after LastEndStopTime are not matched.
        /// </summary>
        public static int IGNORE_MINUTES_AFTER_END_STOP = 15;

        /// <summary>
        /// Search width passed to GetNearestSegmentPointIndex once an earlier match exists.
        /// </summary>
        public static int SEARCH_VICINITY_POINTS = 50;

        public Point Location { get; set; }

        /// <summary>
        /// Has no upper limit. At 5 errors, three samples under 60 are needed to get back to BIASED
        /// (5 down to 2).
        /// </summary>
        private int DirectionErrors { get; set; }

        public RouteDirectionState DirectionState { get; set; }

        private int SegmentIndex { get; set; }
        private int PointIndex { get; set; }

        /// <summary>
        /// Starts from the vehicle's location with both indices 0, so the first match searches the
        /// whole direction.
        /// </summary>
        public VehicleRouteState(VehicleView vehicle)
        {
            this.Location = vehicle.Location;
        }

        /// <summary>
        /// Any exception is caught and discarded, so no error reaches the caller.
        /// </summary>
        public void Update(VehicleView vehicle, Direction direction)
        {
            try
            {
                if (vehicle.Location != null)
                {
                    if (!vehicle.IsStationary
                        && LocationManager.DistanceBetween(vehicle.Location, this.Location) > VehicleRouteState.MIN_METERS_BETWEEN_SAMPLES)
                    {
                        // LastEndStopTime is read as a tick count against UtcNow, and a value of 0
                        // skips the wait.
                        if (vehicle.LastEndStopTime == 0 ||
                            ((new TimeSpan(DateTime.UtcNow.Ticks - vehicle.LastEndStopTime)).TotalMinutes
                                > VehicleRouteState.IGNORE_MINUTES_AFTER_END_STOP))
                        {
                            Point pivotPoint = null;
                            int segmentIndex = this.SegmentIndex;
                            int pointIndex = this.PointIndex;
                            // Both indices at 0 mean there is no earlier match, so the search has
                            // no limit.
                            int searchPoints = (segmentIndex == 0 && pointIndex == 0) ? int.MaxValue : VehicleRouteState.SEARCH_VICINITY_POINTS;

                            // The first search passes true while no direction errors are counted,
                            // and false otherwise. The second search tries the other value.
                            bool isInDirection = this.DirectionErrors == 0;
                            bool found = false;

                            if (direction.GetNearestSegmentPointIndex(vehicle.Location, ref pivotPoint, ref segmentIndex, ref pointIndex, isInDirection, searchPoints))
                            {
                                found = true;
                            }
                            else if (direction.GetNearestSegmentPointIndex(vehicle.Location, ref pivotPoint, ref segmentIndex, ref pointIndex, !isInDirection, searchPoints))
                            {
                                found = true;
                            }
                            else
                            {
                                // Both tries failed, so the search restarts from the beginning
                                // with no limit.
                                segmentIndex = 0;
                                pointIndex = 0;

                                found = direction.GetNearestSegmentPointIndex(vehicle.Location, ref pivotPoint, ref segmentIndex, ref pointIndex, true, int.MaxValue);
                            }

                            if (found && pivotPoint != null)
                            {
                                // Kept even if no heading comes out, so the next sample searches
                                // near this match.
                                this.SegmentIndex = segmentIndex;
                                this.PointIndex = pointIndex;

                                Point p1 = pivotPoint;
                                Point p0 = direction.GetPoint(ref segmentIndex, ref pointIndex);
                                Vector2 line = new Vector2(p1.X - p0.X, p1.Y - p0.Y);
                                Vector2 actualVector = line;
                                double addedLength = LocationManager.DistanceBetween(p1, p0);

                                // Walks backward from the pivot, adding pieces until they span
                                // MIN_METERS_TO_PIVOT_POINT. Running out of points keeps what was
                                // collected.
                                while (addedLength < MIN_METERS_TO_PIVOT_POINT)
                                {
                                    pointIndex--;

                                    p1 = p0;
                                    p0 = direction.GetPoint(ref segmentIndex, ref pointIndex);

                                    if (p0 == null)
                                    {
                                        break;
                                    }

                                    Vector2 newLine = new Vector2(p1.X - p0.X, p1.Y - p0.Y);

                                    if (newLine.GetAngle(line) > ADJACENT_SEGMENTS_MAX_DEGREES)
                                    {
                                        actualVector = Vector2.Zero;
                                        break;
                                    }

                                    actualVector += newLine;

                                    addedLength += LocationManager.DistanceBetween(p1, p0);
                                }

                                if (actualVector != Vector2.Zero)
                                {
                                    // Forward pass from the point after the stored match. Each
                                    // further piece is compared with the first forward piece,
                                    // line, and a bend beyond the limit also clears the vector.
                                    segmentIndex = this.SegmentIndex;
                                    pointIndex = this.PointIndex + 1;

                                    p1 = pivotPoint;
                                    p0 = direction.GetPoint(ref segmentIndex, ref pointIndex);

                                    if (p0 != null)
                                    {
                                        line = new Vector2(p0.X - p1.X, p0.Y - p1.Y);
                                        addedLength = LocationManager.DistanceBetween(p1, p0);

                                        while (addedLength < MIN_METERS_TO_PIVOT_POINT)
                                        {
                                            pointIndex++;

                                            p1 = p0;
                                            p0 = direction.GetPoint(ref segmentIndex, ref pointIndex);

                                            if (p0 == null)
                                            {
                                                break;
                                            }

                                            Vector2 newLine = new Vector2(p0.X - p1.X, p0.Y - p1.Y);

                                            if (newLine.GetAngle(line) > ADJACENT_SEGMENTS_MAX_DEGREES)
                                            {
                                                actualVector = Vector2.Zero;
                                                break;
                                            }

                                            actualVector += newLine;

                                            addedLength += LocationManager.DistanceBetween(p1, p0);
                                        }
                                    }
                                }

                                if (actualVector != Vector2.Zero)
                                {
                                    // Example: a route heading of 200 and an azimuth of 10 differ
                                    // by 190, which folds to 170 and counts an error. A difference
                                    // from 60 to 120 leaves the count unchanged.
                                    double headingDifference = Math.Abs(actualVector.GetAngle() - vehicle.Azimuth);
                                    // Headings either side of north, such as 350 and 10, are 20
                                    // degrees apart, not 340.
                                    if (headingDifference > 180)
                                        headingDifference = 360 - headingDifference;

                                    if (headingDifference > 120)
                                    {
                                        this.DirectionErrors++;
                                    }
                                    else if (headingDifference < 60 && this.DirectionErrors > 0)
                                    {
                                        this.DirectionErrors--;
                                    }

                                    // One or two errors give BIASED, and three or more give
                                    // REVERSED.
                                    if (this.DirectionErrors > 0)
                                    {
                                        this.DirectionState = this.DirectionErrors < 3
                                            ? RouteDirectionState.BIASED : RouteDirectionState.REVERSED;
                                    }
                                    else
                                    {
                                        this.DirectionState = RouteDirectionState.NORMAL;
                                    }
                                }
                            }
                        }
                        else if (this.DirectionErrors > 0)
                        {
                            // Within the wait after an end stop, any counted errors are cleared,
                            // back to NORMAL.
                            this.Reset();
                        }

                        // Moved forward only past the 100 m threshold, so short moves add up
                        // until they pass it.
                        this.Location = vehicle.Location;
                    }
                }
            }
            catch
            {
            }
        }

        public void Reset()
        {
            this.DirectionErrors = 0;
            this.DirectionState = RouteDirectionState.NORMAL;
        }
    }
}

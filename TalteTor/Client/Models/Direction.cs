/*
 * Holds one stored direction of a route: a start stop, an end stop and ordered segments of points.
 * GetPoint addresses a point by segment and point index, carrying an overflowing index into
 * neighbouring segments. GetNearestSegmentPointIndex snaps a location onto the polyline. It
 * searches a small window of vertices from a current position, then projects the location onto the
 * line pieces on either side of the nearest vertex with Point and LocationManager. The stop names
 * are not stored and are filled in later.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using TalteTor.Helpers;
using LiteDB;

namespace TalteTor.Client.Models
{
	public class Direction
	{
		[BsonField("Ln")]
		public int Length { get; set; }
		[BsonField("Ss")]
		public int StartStopId { get; set; }
		[BsonField("Es")]
		public int EndStopId { get; set; }
		[BsonField("Sgs")]
		public List<Segment> Segments { get; set; }
		/// <summary>
		/// These names are not stored; Route.InitStopNames fills them from a stop name map.
		/// </summary>
		[BsonIgnore]
		public String StartStopName { get; set; }
		[BsonIgnore]
		public String EndStopName { get; set; }

		/// <summary>
		/// Starts with an empty segment list so later loops need no null check.
		/// </summary>
		public Direction()
		{
			Segments = new List<Segment>();
			StartStopName = String.Empty;
			EndStopName = String.Empty;
		}

		/// <summary>
		/// Matches EndStopId and each segment's StartStopId. The direction's own StartStopId counts
		/// only when some segment starts there, and ids of zero or below always give false.
		/// </summary>
		public bool ContainsStop(int stopId)
		{
			if (stopId > 0)
			{
				if (EndStopId == stopId)
					return true;
				foreach (Segment segment in Segments)
					if (segment.StartStopId == stopId)
						return true;
			}
			return false;
		}

		/// <summary>
		/// Normalises the indexes across segments and leaves the normalised values in the ref
		/// arguments. With segments of 3 and 5 points, (0, 4) moves to (1, 1), and (1, -1) moves to
		/// (0, 2). Returns null when the position runs past the last segment or before the first
		/// point of segment 0.
		/// </summary>
		public Point GetPoint(ref int segmentIndex, ref int pointIndex)
		{
			if (segmentIndex > -1)
			{
				if (pointIndex >= 0)
				{
					if (segmentIndex < Segments.Count)
					{
						int count = Segments[segmentIndex].Points.Count;
						if (pointIndex < count)
						{
							return Segments[segmentIndex].Points[pointIndex];
						}
						else
						{
							segmentIndex++;
							pointIndex = pointIndex - count;
							return GetPoint(ref segmentIndex, ref pointIndex);
						}
					}
				}
				else if (segmentIndex > 0)
				{
					segmentIndex--;
					pointIndex = Segments[segmentIndex].Points.Count + pointIndex;
					return GetPoint(ref segmentIndex, ref pointIndex);
				}
			}
			return null;
		}

		/// <summary>
		/// Scans forward or backward from the given indexes over vicinityPoints + 1 vertices and
		/// picks the nearest one. It then projects the point onto the pieces just before and just
		/// after that vertex. Only when exactly one projection lies within maxDistance does it
		/// return true, setting projPoint and moving the indexes to that piece's first vertex. Any
		/// exception gives false.
		/// </summary>
		public bool GetNearestSegmentPointIndex(Point point, ref Point projPoint, ref int segmentIndex, ref int pointIndex, bool forwardSearch, int vicinityPoints)
		{
			projPoint = null;
			if (segmentIndex < 0 || pointIndex < 0)
				return false;
			// Compared with LocationManager.DistanceBetween results, in whatever units that method
			// returns.
			const int maxDistance = 40;
			double minDistance = Double.MaxValue;
			// The given point index applies only to the first segment scanned; later segments
			// start at their first point when moving forward.
			int startPointIndex = pointIndex;
			int pointsCount = 1;
			int foundSegmentIndex = segmentIndex;
			int foundPointIndex = pointIndex;
			try
			{
				if (forwardSearch)
				{
					for (int i = segmentIndex; i < Segments.Count; i++)
					{
						for (int j = startPointIndex; j < Segments[i].Points.Count; j++)
						{
							// The squared planar distance is enough to rank vertices, so no real
							// distance is computed here.
							var squaredDistance = point.SquaredDistance(Segments[i].Points[j]);
							if (squaredDistance < minDistance)
							{
								minDistance = squaredDistance;
								foundSegmentIndex = i;
								foundPointIndex = j;
							}
							if (pointsCount > vicinityPoints)
								break;
							pointsCount++;
						}
						startPointIndex = 0;
						if (pointsCount > vicinityPoints)
							break;
					}
				}
				else
				{
					for (int i = segmentIndex; i >= 0; i--)
					{
						// When moving backward, segments before the starting one are scanned from
						// their last point.
						if (i < segmentIndex)
							startPointIndex = Segments[i].Points.Count - 1;
						for (int j = startPointIndex; j >= 0; j--)
						{
							Double sqrDistance = point.SquaredDistance(Segments[i].Points[j]);
							if (sqrDistance < minDistance)
							{
								minDistance = sqrDistance;
								foundSegmentIndex = i;
								foundPointIndex = j;
							}
							if (pointsCount > vicinityPoints)
								break;
							pointsCount++;
						}
						if (pointsCount > vicinityPoints)
							break;
					}
				}
				if (foundSegmentIndex < Segments.Count && foundPointIndex < Segments[foundSegmentIndex].Points.Count)
				{
					Point nearPoint = Segments[foundSegmentIndex].Points[foundPointIndex];
					int nearSegmentIndex = foundSegmentIndex, nearPointIndex = foundPointIndex;
					double distance1 = Double.MaxValue, distance2 = Double.MaxValue;
					Point prevPoint = null;
					// The piece before the nearest vertex may start at the previous segment's last
					// point. The found indexes now point at that start, which is what is returned
					// when this piece wins.
					if (foundPointIndex > 0)
					{
						foundPointIndex--;
						prevPoint = Segments[foundSegmentIndex].Points[foundPointIndex];
					}
					else if (foundSegmentIndex > 0)
					{
						foundSegmentIndex--;
						foundPointIndex = Segments[foundSegmentIndex].Points.Count - 1;
						prevPoint = Segments[foundSegmentIndex].Points[foundPointIndex];
					}
					Point projPoint1 = null;
					if (prevPoint != null)
					{
						projPoint1 = point.GetLineSegmentProjection(prevPoint, nearPoint);
						if (projPoint1 != null)
						{
							distance1 = LocationManager.DistanceBetween(projPoint1, point);
						}
					}
					Point nextPoint = null;
					// The next point follows the nearest point, crossing into the next segment if
					// needed; the piece after the nearest point starts there.
					if (nearPointIndex < Segments[nearSegmentIndex].Points.Count - 1)
						nextPoint = Segments[nearSegmentIndex].Points[nearPointIndex + 1];
					else if (nearSegmentIndex < Segments.Count - 1)
						nextPoint = Segments[nearSegmentIndex + 1].Points.FirstOrDefault();
					Point projPoint2 = null;
					if (nextPoint != null)
					{
						projPoint2 = point.GetLineSegmentProjection(nextPoint, nearPoint);
						if (projPoint2 != null)
						{
							distance2 = LocationManager.DistanceBetween(projPoint2, point);
						}
					}
					// If both projections are within range, neither branch returns and the method
					// gives false, just as when neither is in range.
					if (distance1 <= maxDistance)
					{
						if (distance2 > maxDistance)
						{
							segmentIndex = foundSegmentIndex;
							pointIndex = foundPointIndex;
							projPoint = projPoint1;
							return true;
						}
					}
					else if (distance2 <= maxDistance)
					{
						segmentIndex = nearSegmentIndex;
						pointIndex = nearPointIndex;
						projPoint = projPoint2;
						return true;
					}
				}
			}
			catch
			{ }
			return false;
		}
	}
}

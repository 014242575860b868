/*
 * Holds a mutable X/Y coordinate with planar helpers for exact equality, squared distance and
 * projection onto a line piece, which the route snapping in Direction uses.
 */
using System;
using TalteTor.Helpers;
using XnaGeometry;

namespace TalteTor.Client.Models
{
	public class Point
	{

#region Basic parameters

		public double X { get; set; }
		public double Y { get; set; }

#endregion

#region Constructors

		public Point()
		{
		}

		public Point(double x, double y)
		{
			X = x;
			Y = y;
		}

#endregion

#region Methods

		/// <summary>
		/// Compares the doubles exactly. This is an overload rather than an override, so
		/// collections that call Object.Equals do not use it.
		/// </summary>
		public bool Equals(Point pt)
		{
			return (pt.X == X) && (pt.Y == Y);
		}

		public double SquaredDistance(Point point)
		{
			return Math.Pow(X - point.X, 2)+Math.Pow(Y - point.Y, 2);
		}

		/// <summary>
		/// t is the fraction of the way from a to b. A point (4,3) on a=(0,0), b=(10,0) gives t=0.4
		/// and returns (4,0). If t falls outside 0 to 1, or a equals b, the result is null.
		/// </summary>
		public Point GetLineSegmentProjection(Point a, Point b)
		{
			Vector2 seg = new Vector2(b.X - a.X, b.Y - a.Y);
			double seglen = seg.LengthSquared();
			if (seglen > 0)
			{
				double t = Vector2.Dot(new Vector2(X - a.X, Y - a.Y), seg) / seglen;
				if (t >= 0.0 && t <= 1.0)
				{
					Vector2 projVector = new Vector2(a.X, a.Y) + t * seg;
					return new Point(projVector.X, projVector.Y);
				}
			}
			return null;
		}

		/// <summary>
		/// True only when this point is at least the given LocationManager distance from both ends.
		/// </summary>
		public bool FitsSegmentWithin(Point a, Point b, double distance)
		{
			return LocationManager.DistanceBetween(this, a) >= distance && LocationManager.DistanceBetween(this, b) >= distance;
		}

#endregion

	}
}

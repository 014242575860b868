/*
 * Stored path piece between two stops, kept as a point list under short LiteDB field names.
 * GetSegmentMidPointAndDirection finds the point halfway along the path and the step that contains
 * it.
 */
using System.Collections.Generic;
using LiteDB;
using XnaGeometry;
using TalteTor.Helpers;

namespace TalteTor.Client.Models
{
	public class Segment
	{
		[BsonField("Ss")]
		public int StartStopId { get; set; }

		[BsonField("Es")]
		public int EndStopId { get; set; }

		[BsonField("Ln")]
		public int Length { get; set; }

		[BsonField("Pts")]
		public List<Point> Points { get; set; }

		[BsonIgnore]
		public string EndStopName { get; set; }

		public Segment()
		{
			this.Points = new List<Point>();
			this.EndStopName = string.Empty;
		}

		/// <summary>
		/// Returns false, with both outputs zero, in three cases: there are fewer than two points,
		/// every step has zero length, or any step turns more than 60 by GetAngle from the first
		/// non-zero step. The check is against that first step, not the previous one, so a gradual
		/// curve can also fail it.
		/// </summary>
		public bool GetSegmentMidPointAndDirection(out Vector2 midPoint, out Vector2 direction)
		{
			midPoint = Vector2.Zero;
			direction = Vector2.Zero;

			if (Points.Count > 1)
			{
				Vector2 baseLine = Vector2.Zero;
				double totalLength = 0;
				double segmentMidDistance;

				for (int i = 1; i < Points.Count; i++)
				{
					Point p1 = Points[i];
					Point p0 = Points[i - 1];
					var line = new Vector2(p1.X - p0.X, p1.Y - p0.Y);

					if (line != Vector2.Zero)
					{
						// The first step of non-zero length sets the baseline, so a repeated first
						// point does not leave it zero.
						if (baseLine == Vector2.Zero)
						{
							baseLine = line;
						}
						else
						{
							if (baseLine.GetAngle(line) > 60)
							{
								return false;
							}
						}

						totalLength += line.Length();
					}
				}

				segmentMidDistance = totalLength / 2;

				totalLength = 0;

				for (int i = 1; i < Points.Count; i++)
				{
					Point p1 = Points[i];
					Point p0 = Points[i - 1];
					Vector2 line = new Vector2(p1.X - p0.X, p1.Y - p0.Y);

					if (line != Vector2.Zero)
					{
						double lineLength = line.Length();
						totalLength += lineLength;

						// Example: points (0,0), (4,0), (10,0) give a total of 10 and a half of 5.
						// The second step brings the sum to 10, so the over length is 5. midPoint
						// is (10,0) minus (6,0) times 5/6, which is (5,0), and direction is (6,0),
						// not normalized.
						if (totalLength > segmentMidDistance)
						{
							double overLength = totalLength - segmentMidDistance;
							direction = line;
							midPoint = new Vector2(p1.X, p1.Y) - line * (overLength / lineLength);

							return true;
						}
					}
				}
			}

			return false;
		}
	}
}

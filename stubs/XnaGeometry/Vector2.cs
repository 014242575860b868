// Stands in for the XnaGeometry library (double-precision 2D vector), with the members the app calls.
using System;

namespace XnaGeometry
{
    /// <summary>
    /// A double-precision 2D vector with component-wise equality and arithmetic; Normalize divides
    /// by the length, so a zero vector gives NaN components.
    /// </summary>
    public struct Vector2 : IEquatable<Vector2>
    {
        public double X;
        public double Y;

        public static Vector2 Zero => new Vector2(0, 0);

        public Vector2(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double Length() => Math.Sqrt(LengthSquared());

        public double LengthSquared() => X * X + Y * Y;

        public static double Dot(Vector2 a, Vector2 b) => a.X * b.X + a.Y * b.Y;

        public static Vector2 Normalize(Vector2 v)
        {
            double length = v.Length();
            return new Vector2(v.X / length, v.Y / length);
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.X + b.X, a.Y + b.Y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.X - b.X, a.Y - b.Y);
        public static Vector2 operator *(Vector2 v, double f) => new Vector2(v.X * f, v.Y * f);
        public static Vector2 operator *(double f, Vector2 v) => v * f;
        public static bool operator ==(Vector2 a, Vector2 b) => a.X == b.X && a.Y == b.Y;
        public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);

        public bool Equals(Vector2 other) => this == other;
        public override bool Equals(object obj) => obj is Vector2 v && this == v;
        public override int GetHashCode() => HashCode.Combine(X, Y);
    }
}

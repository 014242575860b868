// Stands in for the XnaGeometry library's MathHelper, with the members the app calls.
using System;

namespace XnaGeometry
{
    public static class MathHelper
    {
        public static double ToDegrees(double radians) => radians * 180.0 / Math.PI;
    }
}

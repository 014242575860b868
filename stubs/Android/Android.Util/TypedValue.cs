// Stands in for android.util.TypedValue: unit conversion by the display metrics.
namespace Android.Util
{
    public enum ComplexUnitType
    {
        Dip = 1,
        Sp = 2,
    }

    public static class TypedValue
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            // Other units come back unscaled, unlike Android's pt, in and mm.
            return unit switch
            {
                ComplexUnitType.Dip => value * metrics.Density,
                ComplexUnitType.Sp => value * metrics.ScaledDensity,
                _ => value,
            };
        }
    }
}

// Stands in for android.support.v4.graphics.drawable.DrawableCompat.
namespace Android.Support.V4.Graphics.Drawable
{
    public static partial class DrawableCompat
    {
    }
}

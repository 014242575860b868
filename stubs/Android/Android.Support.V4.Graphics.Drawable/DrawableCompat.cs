// Stands in for android.support.v4.graphics.drawable.DrawableCompat: the tint of a drawable.
using Android.Content.Res;

namespace Android.Support.V4.Graphics.Drawable
{
    public static partial class DrawableCompat
    {
        /// <summary>The drawable itself: a stand-in drawable takes a tint as it is.</summary>
        public static Android.Graphics.Drawables.Drawable Wrap(Android.Graphics.Drawables.Drawable drawable) => drawable;

        public static void SetTintList(Android.Graphics.Drawables.Drawable drawable, ColorStateList tint) => drawable.TintList = tint;
    }
}

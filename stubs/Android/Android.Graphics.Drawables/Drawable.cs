// Stands in for android.graphics.drawable.Drawable: something drawn into its bounds on a canvas, with the
// colour filter and tint the code sets.
using Android.Content.Res;

namespace Android.Graphics.Drawables
{
    public partial class Drawable : Java.Lang.Object
    {
        /// <summary>-1 when the drawable has no size of its own.</summary>
        public virtual int IntrinsicWidth => -1;
        public virtual int IntrinsicHeight => -1;

        public Rect Bounds { get; private set; } = new Rect();

        public void SetBounds(int left, int top, int right, int bottom) => Bounds = new Rect(left, top, right, bottom);

        public ColorFilter ColorFilter { get; private set; }

        public void SetColorFilter(Color color, PorterDuff.Mode mode) => ColorFilter = new PorterDuffColorFilter(color, mode);

        /// <summary>The tint set by DrawableCompat.SetTintList.</summary>
        public ColorStateList TintList { get; internal set; }

        public virtual void Draw(Canvas canvas) { }
    }
}

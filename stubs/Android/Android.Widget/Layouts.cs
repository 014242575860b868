// Stands in for android.widget.LinearLayout, FrameLayout and ImageView.
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class LinearLayout : ViewGroup
    {
        public new partial class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }

        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public partial class FrameLayout : ViewGroup
    {
        public new partial class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }

            public GravityFlags Gravity { get; set; }
        }

        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public partial class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public Android.Graphics.Drawables.Drawable Drawable { get; private set; }

        public int ImageAlpha { get; set; } = 255;

        public void SetImageDrawable(Android.Graphics.Drawables.Drawable drawable) => Drawable = drawable;

        public void SetImageResource(int resId) => Drawable = resId == 0 ? null : Context.Resources.GetDrawable(resId);

        public ScaleType Scale { get; private set; }

        public void SetScaleType(ScaleType scaleType) => Scale = scaleType;

        /// <summary>
        /// Reads only a src or srcCompat that is a resource reference. A color literal src and
        /// android:scaleType are ignored, unlike Android, which applies both.
        /// </summary>
        internal override void Inflated(Context context, AttributeSet attrs)
        {
            base.Inflated(context, attrs);
            var src = attrs.GetAttributeValue("src") ?? attrs.GetAttributeValue("srcCompat");
            if (src != null && src.StartsWith("@"))
                Drawable = context.Resources.GetDrawable(Android.Content.Res.Resources.GetIdentifier(src));
        }

        public enum ScaleType
        {
            Center = 5,
        }
    }
}

namespace Android.Widget
{
    public partial class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Android.Content.Context context) : base(context) { }
        public HorizontalScrollView(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }
    }
}

// Stands in for android.graphics.Paint, ColorFilter, LightingColorFilter and PorterDuffColorFilter: the
// drawing settings the code sets, and text measured by a fixed glyph box (there are no fonts).
using System.Linq;

namespace Android.Graphics
{
    public partial class Paint : Java.Lang.Object
    {
        public Color Color { get; set; } = Color.Black;

        public float TextSize { get; set; } = 12;

        public Typeface Typeface { get; private set; }

        public ColorFilter ColorFilter { get; private set; }

        public Typeface SetTypeface(Typeface typeface) => Typeface = typeface;

        public ColorFilter SetColorFilter(ColorFilter filter) => ColorFilter = filter;

        /// <summary>Glyphs are 0.55 of the text size wide (bold 0.6) and 0.7 high above the baseline; ()[]{}gjpqy,;| reach 0.2 below it.</summary>
        public void GetTextBounds(string text, int start, int end, Rect bounds)
        {
            var part = text.Substring(start, end - start);
            bounds.Left = 0;
            bounds.Right = (int)(part.Length * TextSize * (Typeface?.IsBold == true ? .6f : .55f));
            bounds.Top = part.Length == 0 ? 0 : -(int)(TextSize * .7f);
            bounds.Bottom = part.Any(c => "()[]{}gjpqy,;|".Contains(c)) ? (int)(TextSize * .2f) : 0;
        }
    }

    public partial class ColorFilter : Java.Lang.Object
    {
    }

    public partial class LightingColorFilter : ColorFilter
    {
        public LightingColorFilter(int mul, int add)
        {
            ColorMultiply = mul;
            ColorAdd = add;
        }

        public int ColorMultiply { get; }
        public int ColorAdd { get; }
    }

    public partial class PorterDuffColorFilter : ColorFilter
    {
        public PorterDuffColorFilter(Color color, PorterDuff.Mode mode)
        {
            Color = color;
            Mode = mode;
        }

        public Color Color { get; }
        public PorterDuff.Mode Mode { get; }
    }
}

// Stands in for android.graphics.Bitmap, Canvas, Rect, Typeface and PorterDuff: sizes and settings are
// kept, nothing is drawn.
namespace Android.Graphics
{
    public partial class Bitmap : Java.Lang.Object
    {
        public enum Config
        {
            Argb8888 = 5,
        }
    }

    public partial class Canvas : Java.Lang.Object
    {
        public Canvas(Bitmap bitmap) { Bitmap = bitmap; }

        public Bitmap Bitmap { get; }
    }

    public partial class Rect : Java.Lang.Object
    {
    }

    public partial class Typeface : Java.Lang.Object
    {
    }

    public static partial class PorterDuff
    {
        public enum Mode
        {
            Multiply = 13,
        }
    }
}

// Stands in for android.content.res.ColorStateList: a colour resource as a list with one (default) colour.
namespace Android.Content.Res
{
    public partial class ColorStateList : Java.Lang.Object
    {
        ColorStateList(int color) { DefaultColor = color; }

        public int DefaultColor { get; }

        public static ColorStateList ValueOf(int color) => new ColorStateList(color);
    }
}

// Stands in for android.graphics.drawable.Drawable: something that can be drawn (nothing is drawn here).
namespace Android.Graphics.Drawables
{
    public partial class Drawable : Java.Lang.Object
    {
    }
}

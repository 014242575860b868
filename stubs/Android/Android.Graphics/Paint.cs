// Stands in for android.graphics.Paint: the drawing settings the code sets (nothing is drawn).
namespace Android.Graphics
{
    public partial class Paint : Java.Lang.Object
    {
    }
}

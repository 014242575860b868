// Stands in for android.text.method.LinkMovementMethod (links in a text view are followed).
namespace Android.Text.Method
{
    public partial class LinkMovementMethod : Java.Lang.Object
    {
        public static LinkMovementMethod Instance { get; } = new LinkMovementMethod();
    }
}

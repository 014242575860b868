// Stands in for android.view.ContextThemeWrapper: a context wrapper (themes are not applied).
using Android.Content;

namespace Android.Views
{
    public partial class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper(Context @base) : base(@base) { }
    }
}

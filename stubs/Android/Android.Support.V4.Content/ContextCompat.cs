// Stands in for android.support.v4.content.ContextCompat: resource values through the context.
using Android.Content;

namespace Android.Support.V4.Content
{
    public static partial class ContextCompat
    {
        /// <summary>The colour resource as ARGB, from the values of the context's locale.</summary>
        public static int GetColor(Context context, int id) => context.Resources.GetColorValue(id);
    }
}

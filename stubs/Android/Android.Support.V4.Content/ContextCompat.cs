// Stands in for android.support.v4.content.ContextCompat: resource values through the context, and the
// runtime permissions the user has granted.
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics.Drawables;

namespace Android.Support.V4.Content
{
    public static partial class ContextCompat
    {
        /// <summary>The colour resource as ARGB, from the values of the context's locale.</summary>
        public static int GetColor(Context context, int id) => context.Resources.GetColorValue(id);

        public static ColorStateList GetColorStateList(Context context, int id) => ColorStateList.ValueOf(GetColor(context, id));

        /// <summary>A new drawable made from the resource's file.</summary>
        public static Drawable GetDrawable(Context context, int id) => context.Resources.GetDrawable(id);

        public static Permission CheckSelfPermission(Context context, string permission)
        {
            return PackageManager.GrantedPermissions.Contains(permission) ? Permission.Granted : Permission.Denied;
        }
    }
}

// Stands in for android.support.v4.widget.DrawerLayout and GravityCompat: the drawer is open or closed.
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.Widget
{
    public partial class DrawerLayout : ViewGroup
    {
        bool open;

        public DrawerLayout(Context context) : base(context) { }
        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public bool IsDrawerOpen(int gravity) => open;

        public void OpenDrawer(int gravity) => open = true;

        public void CloseDrawers() => open = false;
    }
}

namespace Android.Support.V4.View
{
    public static class GravityCompat
    {
        public const int Start = 0x800003;
    }
}

// Stands in for android.support.v4.widget.DrawerLayout and GravityCompat: the drawer is open or closed,
// and its listeners hear when it opens or closes.
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.Widget
{
    public partial class DrawerLayout : ViewGroup
    {
        bool open;
        readonly List<IDrawerListener> listeners = new List<IDrawerListener>();

        public DrawerLayout(Context context) : base(context) { }
        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>
        /// The gravity is ignored in this stub, which keeps one open flag; Android checks the
        /// drawer at that edge.
        /// </summary>
        public bool IsDrawerOpen(int gravity) => open;

        public void OpenDrawer(int gravity)
        {
            open = true;
            listeners.ForEach(l => l.OnDrawerOpened(this));
        }

        public void CloseDrawers()
        {
            open = false;
            listeners.ForEach(l => l.OnDrawerClosed(this));
        }

        public void AddDrawerListener(IDrawerListener listener) => listeners.Add(listener);

        public interface IDrawerListener
        {
            void OnDrawerOpened(Android.Views.View drawerView);
            void OnDrawerClosed(Android.Views.View drawerView);
        }
    }
}

namespace Android.Support.V4.View
{
    public static class GravityCompat
    {
        public const int Start = 0x800003;
    }
}

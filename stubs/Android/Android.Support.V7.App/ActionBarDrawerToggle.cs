// Stands in for android.support.v7.app.ActionBarDrawerToggle: with a toolbar, its navigation button opens
// the drawer (PerformNavigationClick is the user's tap); as the drawer's listener it follows whether the
// drawer is open, which its icon shows.
using Android.App;
using Android.Content.Res;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;

namespace Android.Support.V7.App
{
    public partial class ActionBarDrawerToggle : Java.Lang.Object, DrawerLayout.IDrawerListener
    {
        readonly DrawerLayout drawerLayout;

        // What the icon shows: the drawer open (an arrow) or closed (the menu bars).
        bool showsOpen;

        public void OnDrawerOpened(Android.Views.View drawerView) => showsOpen = true;

        public void OnDrawerClosed(Android.Views.View drawerView) => showsOpen = false;

        public ActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, int openDrawerContentDescRes, int closeDrawerContentDescRes)
        {
            this.drawerLayout = drawerLayout;
        }

        public ActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, Toolbar toolbar, int openDrawerContentDescRes, int closeDrawerContentDescRes)
            : this(activity, drawerLayout, openDrawerContentDescRes, closeDrawerContentDescRes)
        {
            if (toolbar != null)
                toolbar.NavigationClick = () => drawerLayout.OpenDrawer(GravityCompat.Start);
        }

        public void SyncState() { }

        public void OnConfigurationChanged(Configuration newConfig) { }
    }
}

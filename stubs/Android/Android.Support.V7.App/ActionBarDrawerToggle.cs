// Stands in for android.support.v7.app.ActionBarDrawerToggle: with a toolbar, its navigation button opens
// the drawer (PerformNavigationClick is the user's tap); it listens to the drawer, whose state only its
// icon would show, and nothing is drawn.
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

        // Android turns the icon between the menu bars and the arrow here; nothing is drawn on the
        // stand-in, so the drawer's news changes nothing.
        public void OnDrawerOpened(Android.Views.View drawerView) { }

        public void OnDrawerClosed(Android.Views.View drawerView) { }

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

/*
 * Base activity for screens that share a side navigation drawer. A subclass calls InitDrawerUI
 * with the menu item id of its own screen. That call wires the toolbar, the drawer toggle and the
 * item-selected handler, and remembers the id. Choosing a different drawer item starts the
 * matching activity and usually finishes the current one. After each resume, the stored cards are
 * checked on a worker thread, and a dot is drawn or cleared on the cards menu item.
 */
namespace TalteTor
{
    using Android.Content;
    using Android.Content.Res;
    using Android.OS;
    using Android.Support.Design.Widget;
    using Android.Support.V4.Content;
    using Android.Support.V4.Widget;
    using Android.Support.V7.App;
    using Android.Support.V7.Widget;
    using System.Threading.Tasks;
    using TalteTor.Client.Models;
    using TalteTor.Helpers;
    using Android.Widget;
    using Android.Graphics.Drawables;
    using Android.Graphics;
    using Android.Views;

    public class NavigationDrawerActivity : BaseActivity
    {
        /// <summary>
        /// Intent extra key. InitDrawerUI only checks whether the extra is present, not its value,
        /// and if it is, builds the toggle without the toolbar.
        /// </summary>
        public static string OverrideToggle = "OverrideToggle";

        public DrawerLayout DrawerLayout;
        public ActionBarDrawerToggle DrawerToggle;
        public NavigationView NavigationView;
        /// <summary>
        /// Tracks whether the dot is currently drawn on the cards item; SwitchCardNotification is
        /// the only code here that sets it.
        /// </summary>
        public bool CardNotificationSet { get; set; } = false;

        /// <summary>
        /// Menu item id of this screen, stored by InitDrawerUI; selecting that same item again does
        /// not navigate.
        /// </summary>
        private int OwnItemId;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        protected override void OnPostResume()
        {
            base.OnPostResume();
            // Runs on every resume, so the dot reflects the stored cards whenever the screen
            // returns to the foreground.
            CheckCardNotifications();
        }

        /// <summary>
        /// Needs the current layout to contain toolbar, drawer_layout and nav_view. Any exception
        /// is swallowed, which can leave DrawerLayout, DrawerToggle or NavigationView null.
        /// </summary>
        public void InitDrawerUI(int itemId, bool overrideToggle = false)
        {
            try
            {
                var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
                SetSupportActionBar(toolbar);
                SupportActionBar.SetHomeButtonEnabled(true);
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);

                DrawerLayout = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
                // The toolbar-bound toggle is used unless the launching intent carries the extra
                // or the caller passes true.
                if (!Intent.HasExtra(OverrideToggle) && !overrideToggle)
                {
                    DrawerToggle = new ActionBarDrawerToggle(this, DrawerLayout, toolbar, Resource.String.show_menu, Resource.String.hide_menu);
                }
                else
                {
                    DrawerToggle = new ActionBarDrawerToggle(this, DrawerLayout, Resource.String.show_menu, Resource.String.hide_menu);
                }

                DrawerLayout.AddDrawerListener(DrawerToggle);

                NavigationView = FindViewById<NavigationView>(Resource.Id.nav_view);
                NavigationView.SetCheckedItem(itemId);
                // Removing the handler before adding it keeps a single subscription when
                // InitDrawerUI runs more than once.
                NavigationView.NavigationItemSelected -= NavigationView_NavigationItemSelected;
                NavigationView.NavigationItemSelected += NavigationView_NavigationItemSelected;
                OwnItemId = itemId;
            }
            catch { }
        }

        public bool DrawerIsOpen { get { return DrawerLayout.IsDrawerOpen(Android.Support.V4.View.GravityCompat.Start); } }
        public void OpenDrawer()
        {
            DrawerLayout.OpenDrawer(Android.Support.V4.View.GravityCompat.Start);
        }

        /// <summary>
        /// Re-reads every drawer title from the resources of the given context. Only the trips
        /// screen also refreshes its own title.
        /// </summary>
        public void ReloadDrawerUI(Context context)
        {
            try
            {
                var resources = context.Resources;
                var menu = NavigationView.Menu;
                menu.FindItem(Resource.Id.trips).SetTitle(resources.GetString(Resource.String.trips));
                menu.FindItem(Resource.Id.find_routes).SetTitle(resources.GetString(Resource.String.find_way));
                menu.FindItem(Resource.Id.routes).SetTitle(resources.GetString(Resource.String.routes));
                menu.FindItem(Resource.Id.stops).SetTitle(resources.GetString(Resource.String.stops));
                menu.FindItem(Resource.Id.cards).SetTitle(resources.GetString(Resource.String.cards));
                menu.FindItem(Resource.Id.settings).SetTitle(resources.GetString(Resource.String.settings));
                menu.FindItem(Resource.Id.about).SetTitle(resources.GetString(Resource.String.about));

                if (OwnItemId == Resource.Id.trips)
                {
                    Title = resources.GetString(Resource.String.trips);
                }
            }
            catch { }
        }

        /// <summary>
        /// Fire-and-forget: the card query runs on the thread pool, and SwitchCardNotification runs
        /// after the await completes.
        /// </summary>
        public async void CheckCardNotifications()
        {
            bool notify = false;
            await Task.Run(() =>
            {
                var cards = DatabaseRepository.Instance.GetCards(null);
                if (cards != null)
                {
                    foreach (var card in cards)
                    {
                        if (card.NotificationRequired)
                        {
                            notify = true;
                            // Leaves only the lambda, stopping at the first card that needs a
                            // notification.
                            return;
                        }
                    }
                }
            });

            // Null cards, or no flagged card, gives false, which clears the dot.
            SwitchCardNotification(notify);
        }

        public void SwitchCardNotification(bool on)
        {
            try
            {
                // The cards menu item's action view is cast to ImageView, and the dot is drawn
                // into it.
                var ivCardNotifications = (ImageView)NavigationView.Menu.FindItem(Resource.Id.cards).ActionView;
                // Drawing and clearing only swap the drawable; the view itself stays attached to
                // the menu item.
                if (on)
                {
                    var notificationIndicator = ContextCompat.GetDrawable(this, Resource.Drawable.circle_shape);
                    ((GradientDrawable)notificationIndicator).SetColor(ContextCompat.GetColor(this, Resource.Color.accent));
                    // FrameLayout.LayoutParams sizes are raw pixels, so the dot is 16x16 px
                    // regardless of screen density.
                    var notificationIndicatorParams = new FrameLayout.LayoutParams(16, 16)
                    {
                        Gravity = GravityFlags.CenterVertical,
                    };
                    ivCardNotifications.LayoutParameters = notificationIndicatorParams;
                    ivCardNotifications.SetImageDrawable(notificationIndicator);
                    CardNotificationSet = true;
                }
                else
                {
                    ivCardNotifications.SetImageDrawable(null);
                    CardNotificationSet = false;
                }
            }
            catch { }
        }

        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);

            // Null-conditional because the toggle is unset if InitDrawerUI was never called or
            // failed before creating it.
            DrawerToggle?.SyncState();
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);

            // Forwards the change so the toggle's indicator stays consistent with the new
            // configuration.
            DrawerToggle?.OnConfigurationChanged(newConfig);
        }

        /// <summary>
        /// Example: in a screen whose own id is stops, tapping stops only closes the drawer. In
        /// MainActivity, tapping trips always starts TripsActivity.
        /// </summary>
        private void NavigationView_NavigationItemSelected(object sender, NavigationView.NavigationItemSelectedEventArgs e)
        {
            // The drawer closes for every selection, including the screen's own item.
            DrawerLayout.CloseDrawers();
            if (e.MenuItem.ItemId != OwnItemId || (this is MainActivity && e.MenuItem.ItemId == Resource.Id.trips))
            {
                switch (e.MenuItem.ItemId)
                {
                    case Resource.Id.trips:
                        StartActivity(new Intent(this, typeof(TripsActivity)));
                        break;

                    case Resource.Id.find_routes:
                        if (this is MainActivity)
                        {
                            ((MainActivity)this).InitFindWay();
                            // Returning here skips Finish, so MainActivity stays open and switches
                            // to its find-way view.
                            return;
                        }
                        else
                        {
                            var intent = new Intent(this, typeof(MainActivity));
                            // InitDrawerUI reads this extra and builds the new screen's toggle
                            // without the toolbar.
                            intent.PutExtra(OverrideToggle, true);
                            StartActivity(intent);
                        }
                        break;

                    case Resource.Id.routes:
                        StartActivity(new Intent(this, typeof(RoutesActivity)));
                        break;

                    case Resource.Id.stops:
                        StartActivity(new Intent(this, typeof(StopsActivity)));
                        break;

                    case Resource.Id.cards:
                        StartActivity(new Intent(this, typeof(CardsActivity)));
                        break;

                    case Resource.Id.settings:
                        StartActivity(new Intent(this, typeof(SettingsActivity)));
                        break;
                 
                    case Resource.Id.about:
                        StartActivity(new Intent(this, typeof(AboutActivity)));
                        break;
                }
                // Reached for every id that passed the check, including ids the switch does not
                // list. In that case the activity finishes without starting another.
                Finish();
            }
        }

        /// <summary>
        /// Example: with the drawer closed, the first Back press opens it. With the drawer open,
        /// the base Back handling runs instead of closing the drawer.
        /// </summary>
        public override void OnBackPressed()
        {
            if (!DrawerIsOpen)
            {
                OpenDrawer();
                return;
            }
            base.OnBackPressed();
        }
    }
}

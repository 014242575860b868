/*
 * Shows bus and trolleybus routes in two swipeable tabs with a numeric search box. Routes are
 * loaded on a background task from the local database, and each one gets its start and end stop
 * names. OnStart chooses between loading what the database already holds (AddRoutes) and running a
 * data update first (UpdateRoutes). Both fill the shared Routes list, split it by route type into
 * the two fragments, and use the refresher spinner as a busy flag. Pulling the second refresh
 * layout starts a manual update, search text filters the selected tab's list, and a returned
 * result with a changed route color redraws that route.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Android.Support.V4.Content;
using Android.Support.V4.Graphics.Drawable;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Support.Design.Widget;

using TalteTor.Fragments;
using TalteTor.Adapters;
using TalteTor.Interfaces;
using TalteTor.Helpers;
using TalteTor.Client.Models;

using SearchView = Android.Support.V7.Widget.SearchView;

namespace TalteTor
{
    [Activity(Label = "@string/routes", Theme = "@style/TalteTorTheme")]
    public class RoutesActivity : NavigationDrawerActivity, IDialogListener
    {
        /// <summary>
        /// The bus fragment is added to the pager first, so it is tab 0 and the trolleybus fragment
        /// is tab 1. The tab and search handlers below depend on that order.
        /// </summary>
        private RouteRecyclerFragment busRecyclerFragment;
        private RouteRecyclerFragment trolleyRecyclerFragment;

        private TabLayout tabLayout;

        /// <summary>
        /// Stays null until OnCreateOptionsMenu runs, which is why TabLayout_TabSelected checks it
        /// before clearing the query.
        /// </summary>
        private SearchView searchView;
        /// <summary>
        /// Pulling is disabled on this layout. Only its Refreshing flag is used: it shows progress
        /// and tells OnStart and UpdateRoutes that a load is already running.
        /// </summary>
        private SwipeRefreshLayout refresher;
        /// <summary>
        /// The layout the user can pull. Its own spinner is turned off at once, and progress is
        /// shown on refresher instead.
        /// </summary>
        private SwipeRefreshLayout refresher2;

        /// <summary>
        /// Replaced by a new list at the start of every load. An empty list is what lets OnStart
        /// load again.
        /// </summary>
        public List<RouteView> Routes { get; set; }
        #region Override Members
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.Routes);

            // Must exist before OnStart reads Routes.Count.
            Routes = new List<RouteView>();

            InitUI();
        }
        protected override void OnStart()
        {
            base.OnStart();
            // Loads only while nothing is held or loading, so coming back to the activity keeps
            // the list already shown or still coming.
            if (Routes.Count == 0 && !refresher.Refreshing)
            {
                // If the database is not ready, an update is started unless one is already
                // running. In that case AddRoutes waits for the running update instead of starting
                // a second one.
                if (!DatabaseRepository.Instance.Initialized())
                {
                    if (!DataUpdater.Updating)
                        UpdateRoutes(true);
                    else
                        AddRoutes();
                }
                else
                {
                    AddRoutes();
                }
            }
        }
        #endregion
        #region Members
        void InitUI()
        {
            InitDrawerUI(Resource.Id.routes, false);

            ViewPager viewPager = FindViewById<ViewPager>(Resource.Id.viewpager);
            // The pager gets its adapter before the tab layout is tied to it, because
            // SetupWithViewPager builds its tabs from the adapter's pages.
            SetupViewPager(viewPager);

            tabLayout = FindViewById<TabLayout>(Resource.Id.tabs);
            SetupTabLayout(tabLayout, viewPager);

            refresher = FindViewById<SwipeRefreshLayout>(Resource.Id.refresher);
            refresher2 = FindViewById<SwipeRefreshLayout>(Resource.Id.refresher2);

            refresher.SetColorSchemeResources(Resource.Color.primary, Resource.Color.primaryDark, Resource.Color.primaryLight, Resource.Color.accent);

            // Pulling is disabled here, but the spinner can still be shown from code by setting
            // Refreshing.
            refresher.Enabled = false;
            refresher2.Refresh += Refresher_Refresh;
        }

        /// <summary>
        /// Stops refresher2's own spinner right away, because UpdateRoutes shows progress on
        /// refresher. Passing false marks the update as manual, so a success toast is shown.
        /// </summary>
        void Refresher_Refresh(object sender, EventArgs e)
        {
            refresher2.Refreshing = false;
            UpdateRoutes(false);
        }
        #region TabLayout
        /// <summary>
        /// Clears the filter of the list not at the new position (tab 0 selected clears the
        /// trolleybus list, tab 1 clears the bus list) and empties the search box. The search then
        /// starts blank on the newly shown tab.
        /// </summary>
        void TabLayout_TabSelected(object sender, TabLayout.TabSelectedEventArgs e)
        {
            if (e.Tab.Position == 0)
            {
                trolleyRecyclerFragment.InvokeFilter("");
            }
            else
            {
                busRecyclerFragment.InvokeFilter("");
            }

            if (searchView != null)
            {
                searchView.SetQuery("", false);
            }
        }
        void SetupViewPager(ViewPager viewPager)
        {
            busRecyclerFragment = new RouteRecyclerFragment((int)RouteType.BUS, false);
            trolleyRecyclerFragment = new RouteRecyclerFragment((int)RouteType.TROLLEYBUS, false);

            TabAdapter adapter = new TabAdapter(SupportFragmentManager);

            adapter.AddFragment(busRecyclerFragment);
            adapter.AddFragment(trolleyRecyclerFragment);

            viewPager.Adapter = adapter;
        }
        /// <summary>
        /// Replaces the tab titles with bus and trolleybus icons. Each icon is tinted with the
        /// tablayout_icons color state list, so it follows the tab's state. The count check keeps
        /// GetTabAt(1) from being reached when there is only one tab.
        /// </summary>
        void SetupTabLayout(TabLayout tabLayout, ViewPager viewPager)
        {
            tabLayout.SetupWithViewPager(viewPager);

            tabLayout.TabSelected += TabLayout_TabSelected;

            if (tabLayout.TabCount >= 2)
            {
                var colorStateList = ContextCompat.GetColorStateList(this, Resource.Color.tablayout_icons);

                ImageView icon0 = new ImageView(this);

                icon0.SetImageResource(Resource.Mipmap.ic_bus_white_24dp);
                icon0.SetPadding(0, 0, 0, 0);

                // The drawable is wrapped through DrawableCompat so the tint list can be applied
                // on older platform versions.
                Drawable drawable0 = DrawableCompat.Wrap(icon0.Drawable);

                DrawableCompat.SetTintList(drawable0, colorStateList);
                icon0.SetImageDrawable(drawable0);

                tabLayout.GetTabAt(0).SetCustomView(icon0);

                ImageView icon1 = new ImageView(this);

                icon1.SetImageResource(Resource.Mipmap.ic_trolley_white_24dp);
                icon1.SetPadding(0, 0, 0, 0);

                Drawable drawable1 = DrawableCompat.Wrap(icon1.Drawable);

                DrawableCompat.SetTintList(drawable1, colorStateList);
                icon1.SetImageDrawable(drawable1);

                tabLayout.GetTabAt(1).SetCustomView(icon1);
            }
        }
        #endregion
        #region Menu
        /// <summary>
        /// Search is limited to digits and at most three characters. For example, "123" is accepted
        /// and a fourth digit is dropped.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.routes_toolbar_menu, menu);

            var searchItem = menu.FindItem(Resource.Id.search);

            searchView = searchItem.ActionView.JavaCast<SearchView>();
            searchView.InputType = (int)InputTypes.ClassNumber;

            var searchEdit = searchView.FindViewById<TextView>(Resource.Id.search_src_text);
            searchEdit.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(3) });
   
            // Each change in the text filters only the fragment of the selected tab. For example,
            // typing "5" on tab 0 filters the bus list.
            searchView.QueryTextChange += (s, e) =>
            {
                if (tabLayout.SelectedTabPosition == 0)
                {
                    busRecyclerFragment.InvokeFilter(e.NewText);
                }
                else
                {
                    trolleyRecyclerFragment.InvokeFilter(e.NewText);
                }
            };

            return true;
        }
        #endregion
        /// <summary>
        /// Reads routes from the database without updating it. On the background thread it first
        /// waits while an update runs, checking every 500 ms for up to 30000 ms (60 checks). It
        /// then reads only if the database is initialized. After the await, the code is back on the
        /// UI thread to hand the lists to the fragments.
        /// </summary>
        async void AddRoutes()
        {
            refresher.Refreshing = true;

            try
            {
                // A fresh list is filled by the background task and read here after the await, so
                // earlier routes are never mixed with new ones.
                Routes = new List<RouteView>();

                await Task.Run(() =>
                {
                    int waitedMilliseconds = 0;
                    while(DataUpdater.Updating && waitedMilliseconds < 30000)
                    {
                        waitedMilliseconds += 500;
                        Thread.Sleep(500);
                    }

                    if (DatabaseRepository.Instance.Initialized())
                    {
                        // The stop names are in the app's current language. A stop id missing from
                        // the map gives null, which is stored as an empty name.
                        var stopMap = DatabaseRepository.Instance.GetStopMap(App.Language, null);

                        // Sorting by OrderBy fixes the order in which rows appear in both tabs.
                        foreach (var item in from r in DatabaseRepository.Instance.GetRouteStubs(null)
                                             orderby r.OrderBy
                                             select r)
                        {
                            var r = item.ToRouteView();

                            // EndStops[0] holds the start stop and EndStops[1] the end stop,
                            // matching StartStopId and EndStopId.
                            r.EndStops[0].Name = stopMap.GetValueOrDefault(item.StartStopId) ?? string.Empty;
                            r.EndStops[1].Name = stopMap.GetValueOrDefault(item.EndStopId) ?? string.Empty;

                            Routes.Add(r);
                        }
                    }
                });

                // An empty result, for example because the database stayed uninitialized after the
                // wait, shows the error dialog instead of empty tabs.
                if (Routes.Count > 0)
                {
                    busRecyclerFragment.SetRoutes(Routes.Where(r => r.Type == (int)RouteType.BUS));
                    trolleyRecyclerFragment.SetRoutes(Routes.Where(r => r.Type == (int)RouteType.TROLLEYBUS));
                }
                else
                {
                    DisplayRoutesLoadingErrorDialog();
                }
            }
            finally
            {
                refresher.Refreshing = false;
            }
        }
        /// <summary>
        /// Runs DataUpdater.Update and then reloads the list from the database, even if the update
        /// failed, so stored routes still show. With routes present, a successful update shows a
        /// toast only when auto is false, and a failed update shows the failure toast over the old
        /// data. No routes, or an exception, also shows the failure toast. Nothing starts while an
        /// update or load is already running.
        /// </summary>
        async void UpdateRoutes(bool auto)
        {
            // Nothing is started while another update or load is running.
            if (!DataUpdater.Updating && !refresher.Refreshing)
            {
                refresher.Refreshing = true;
                try
                {
                    Routes = new List<RouteView>();

                    bool updated = false;
                    await Task.Run(() =>
                    {
                        updated = DataUpdater.Update(PlatformSpecific.CertificateManager.Instance(this), true);

                        // Reading here does not depend on updated, so a failed update still shows
                        // whatever the database already holds.
                        var stopMap = DatabaseRepository.Instance.GetStopMap(App.Language, null);

                        foreach (var item in from r in DatabaseRepository.Instance.GetRouteStubs(null)
                                             orderby r.OrderBy
                                             select r)
                        {
                            var r = item.ToRouteView();

                            r.EndStops[0].Name = stopMap.GetValueOrDefault(item.StartStopId) ?? string.Empty;
                            r.EndStops[1].Name = stopMap.GetValueOrDefault(item.EndStopId) ?? string.Empty;

                            Routes.Add(r);
                        }
                    });

                    if (Routes.Count > 0)
                    {
                        busRecyclerFragment.SetRoutes(Routes.Where(r => r.Type == (int)RouteType.BUS));
                        trolleyRecyclerFragment.SetRoutes(Routes.Where(r => r.Type == (int)RouteType.TROLLEYBUS));

                        if (updated)
                        {
                            if (!auto)
                                Toast.MakeText(this, Resources.GetString(Resource.String.routes_reloaded), ToastLength.Long).Show();
                        }
                        else
                        {
                            Toast.MakeText(this, Resources.GetString(Resource.String.failed_loading_routes), ToastLength.Long).Show();
                        }
                    }
                    else
                    {
                        Toast.MakeText(this, Resources.GetString(Resource.String.failed_loading_routes), ToastLength.Long).Show();
                    }
                }
                catch
                {
                    Toast.MakeText(this, Resources.GetString(Resource.String.failed_loading_routes), ToastLength.Long).Show();
                }
                finally
                {
                    // Clears the spinner on success and on failure, so the next OnStart or pull
                    // can load again.
                    refresher.Refreshing = false;
                }
            }
        }
        /// <summary>
        /// The activity is passed as the dialog's listener, so its negative result reaches
        /// OnDialogNegativeResult. Any exception while showing the dialog is ignored.
        /// </summary>
        void DisplayRoutesLoadingErrorDialog()
        {
            try
            {
                var df = new ConfirmDialogFragment(-1, 0, Resource.String.failed_loading_routes, 0, Resource.String.ok, this);

                df.Show(SupportFragmentManager, "RoutesLoadingErrorDialog");
            }
            catch { }
        }
        /// <summary>
        /// Opens the navigation drawer after the loading error dialog, so the user can leave this
        /// screen.
        /// </summary>
        public void OnDialogNegativeResult(int dialogId)
        {
            OpenDrawer();
        }
        /// <summary>
        /// A child activity returns Ok with a RouteView under "ColorChanged", and only the fragment
        /// of that route's type redraws it. If the extra is not a RouteView, the as-cast gives
        /// null, and the exception that follows is swallowed by the empty catch.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (resultCode == Result.Ok && data.HasExtra("ColorChanged"))
            {
                try
                {
                    var route = data.GetParcelableExtra("ColorChanged") as RouteView;
                    if (route.Type == (int)RouteType.BUS)
                        busRecyclerFragment.NotifyDataSetChanged(route);
                    else if (route.Type == (int)RouteType.TROLLEYBUS)
                        trolleyRecyclerFragment.NotifyDataSetChanged(route);
                }
                catch
                {

                }
            }
        }
        #endregion
    }
}

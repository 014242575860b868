/*
 * Lets the user pick routes from the bus and trolleybus tabs and returns the picked RouteView
 * objects in the result intent. Routes are loaded once from the local database, with an update run
 * first if it is not initialized. Ids passed in the "Selected" int array extra are marked selected
 * before the lists are shown. OnRouteStateChanged keeps the shared Routes list in step with each
 * change, enforces the selection cap, and shows or hides the filter menu item, which switches both
 * lists between all routes and selected routes only. The done button returns the selection and
 * closes the screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Android.Support.V4.Graphics.Drawable;
using Android.Support.V4.Content;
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
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace TalteTor
{
    [Activity(Label = "@string/routes", Theme = "@style/TalteTorTheme")]
    public class RoutesSelectActivity : BaseActivity, IDialogListener, IMenuItemOnActionExpandListener
    {
        /// <summary>
        /// The bus fragment is added first, so it is tab 0 and the trolleybus fragment is tab 1.
        /// The search handler uses that order.
        /// </summary>
        RouteRecyclerFragment busRecyclerFragment;
        RouteRecyclerFragment trolleyRecyclerFragment;

        TabLayout tabLayout;

        SearchView searchView;
        /// <summary>
        /// Pulling is disabled. Refreshing only shows loading progress and, in OnStart, stops a
        /// second load from starting.
        /// </summary>
        SwipeRefreshLayout refresher;

        /// <summary>
        /// Null until the options menu is created. AddRoutes checks for null, but
        /// OnRouteStateChanged and ToggleSelectedRoutesMenuItem use it directly.
        /// </summary>
        IMenuItem filterSelectedMenuItem;
        /// <summary>
        /// True while both lists show selected routes only. TabLayout_TabSelected then leaves the
        /// filters untouched so the mode survives a tab switch.
        /// </summary>
        bool selectedRoutesOnly;

        public List<RouteView> Routes { get; set; }

        #region Override Members
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.Routes);

            Routes = new List<RouteView>();

            InitUI();
        }
        protected override void OnStart()
        {
            base.OnStart();
            // Loads only while nothing is held or loading, so selections survive a return to this
            // screen.
            if(Routes.Count == 0 && !refresher.Refreshing)
                AddRoutes();
        }
        #endregion
        #region Members
        void InitUI()
        {
            Toolbar toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            // The up arrow is handled as Android.Resource.Id.Home in OnOptionsItemSelected, which
            // closes the screen without setting a result.
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            ViewPager viewPager = FindViewById<ViewPager>(Resource.Id.viewpager);
            SetupViewPager(viewPager);

            tabLayout = FindViewById<TabLayout>(Resource.Id.tabs);
            SetupTabLayout(tabLayout, viewPager);

            FloatingActionButton doneButton = FindViewById<FloatingActionButton>(Resource.Id.doneButton);
            // The done button of the shared Routes layout is made visible in this activity.
            doneButton.Visibility = ViewStates.Visible;
            doneButton.Click += DoneButton_Click;

            refresher = FindViewById<SwipeRefreshLayout>(Resource.Id.refresher);
            refresher.SetColorSchemeResources(Resource.Color.primary, Resource.Color.primaryDark, Resource.Color.primaryLight, Resource.Color.accent);

            refresher.Refresh += Refresher_Refresh;
            refresher.Enabled = false;
        }

        void Refresher_Refresh(object sender, EventArgs e)
        {

        }

        void DoneButton_Click(object sender, EventArgs e)
        {
            // ToArray gives a RouteView array, and array covariance lets it be treated as a list
            // of IParcelable for the intent extra.
            var selected = Routes.Where(r => r.Selected).ToArray() as IList<IParcelable>;

            // With nothing selected no result is set, so the caller receives the default canceled
            // result. The screen closes in both cases.
            if (selected.Count > 0)
            {
                var intent = new Intent(this, typeof(TripActivity));
                intent.PutParcelableArrayListExtra("Routes", selected);
                SetResult(Result.Ok, intent);
            }

            Finish();
        }

        #region TabLayout
        /// <summary>
        /// While the selected-only mode is on, changing tabs does not clear the filters or the
        /// search text.
        /// </summary>
        void TabLayout_TabSelected(object sender, TabLayout.TabSelectedEventArgs e)
        {
            if (!selectedRoutesOnly)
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
        }
        void SetupViewPager(ViewPager viewPager)
        {
            busRecyclerFragment = new RouteRecyclerFragment((int)RouteType.BUS, true);
            trolleyRecyclerFragment = new RouteRecyclerFragment((int)RouteType.TROLLEYBUS, true);

            TabAdapter adapter = new TabAdapter(SupportFragmentManager);

            adapter.AddFragment(busRecyclerFragment);
            adapter.AddFragment(trolleyRecyclerFragment);

            viewPager.Adapter = adapter;
        }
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
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.routes_toolbar_menu, menu);

            // Kept so its visibility, icon and title can be changed later as selections and search
            // state change.
            this.filterSelectedMenuItem = menu.FindItem(Resource.Id.filter);

            var searchItem = menu.FindItem(Resource.Id.search);

            searchView = searchItem.ActionView.JavaCast<SearchView>();
            searchView.InputType = (int)InputTypes.ClassNumber;

            var searchEdit = searchView.FindViewById<TextView>(Resource.Id.search_src_text);
            searchEdit.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(3) });

            // Registering this activity makes the search expand and collapse call
            // OnMenuItemActionExpand and OnMenuItemActionCollapse, which hide and show the filter
            // item.
            searchItem.SetOnActionExpandListener(this);

            // Each change in the text filters only the list of the selected tab. For example, "12"
            // typed on tab 1 filters trolleybuses.
            searchView.QueryTextChange += (s, e) =>
            {
                if(tabLayout.SelectedTabPosition == 0)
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
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    Finish();
                    return true;

                // Flips the mode, then updates the item's icon and title and the filters of both
                // lists to match.
                case Resource.Id.filter:
                    this.selectedRoutesOnly = !this.selectedRoutesOnly;

                    ToggleSelectedRoutesMenuItem(this.selectedRoutesOnly);
                    SwitchSelectedRoutesFilter(this.selectedRoutesOnly);
                    return true;
                    
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }
        /// <summary>
        /// A true value filters both lists with the SELECTED_ROUTES_ONLY value, and false passes an
        /// empty string to show every route. Nothing happens before both fragments exist.
        /// </summary>
        void SwitchSelectedRoutesFilter(bool selected)
        {
            if (busRecyclerFragment != null && trolleyRecyclerFragment != null)
            {
                if (selected)
                {
                    busRecyclerFragment.InvokeFilter(RouteRecyclerAdapter.RouteViewFilter.SELECTED_ROUTES_ONLY);
                    trolleyRecyclerFragment.InvokeFilter(RouteRecyclerAdapter.RouteViewFilter.SELECTED_ROUTES_ONLY);
                }
                else
                {
                    busRecyclerFragment.InvokeFilter("");
                    trolleyRecyclerFragment.InvokeFilter("");
                }
            }
        }
        /// <summary>
        /// The icon and title follow the mode: ic_filter_white with show_selected_routes while it
        /// is on, ic_filter with show_all_routes while it is off.
        /// </summary>
        void ToggleSelectedRoutesMenuItem(bool selected)
        {
            if (selected)
            {
                filterSelectedMenuItem.SetIcon(Resource.Mipmap.ic_filter_white);
                filterSelectedMenuItem.SetTitle(Resource.String.show_selected_routes);
            }
            else
            {
                filterSelectedMenuItem.SetIcon(Resource.Mipmap.ic_filter);
                filterSelectedMenuItem.SetTitle(Resource.String.show_all_routes);
            }
        }
        void DisplayTooManyRoutesDialog()
        {
            try
            {
                // No listener is given, so dismissing this dialog calls nothing back here.
                var df = new ConfirmDialogFragment(-1, 0, Resource.String.too_many_routes, 0, Resource.String.ok, null);

                df.Show(SupportFragmentManager, "TooManyRoutesDialog");
            }
            catch { }
        }
        #endregion

        /// <summary>
        /// Applies a route's new selected flag and direction, then checks the selection cap.
        /// Returning false means the change was rolled back. An unknown id changes nothing and
        /// returns true. Example: with a cap of 5 and five routes selected, selecting a sixth makes
        /// the count 6, which is over the cap, so both fields are restored, the dialog shows, and
        /// false is returned.
        /// </summary>
        public bool OnRouteStateChanged(int id, bool selected, int direction)
        {
            int i = Routes.FindIndex(r => r.Id == id);
            if(i > -1)
            {
                var oldSelected = Routes[i].Selected;
                var oldDirection = Routes[i].Direction;

                Routes[i].Selected = selected;
                Routes[i].Direction = direction;

                // Counted after the new values are written, so this route's change is included.
                int selectedCount = Routes.Count(r => r.Selected);

                if (selectedCount > 0)
                {
                    // The filter item is shown only while the search box is collapsed, because
                    // expanding the search hides it in OnMenuItemActionExpand.
                    if (!filterSelectedMenuItem.IsVisible && searchView.Iconified)
                        filterSelectedMenuItem.SetVisible(true);
                }
                else
                {
                    // When the last selection is cleared, the filter item is hidden and
                    // selected-only mode is turned off, so the lists cannot stay filtered down to
                    // nothing.
                    if(filterSelectedMenuItem.IsVisible)
                    {
                        filterSelectedMenuItem.SetVisible(false);

                        selectedRoutesOnly = false;
                        ToggleSelectedRoutesMenuItem(false);
                        SwitchSelectedRoutesFilter(false);
                    }
                        
                }

                // The change is undone only after the menu updates above have run. Since the count
                // is above zero here, the filter item is correctly left visible.
                if(selectedCount > App.MAX_ROUTE_NUMBER)
                {
                    Routes[i].Selected = oldSelected;
                    Routes[i].Direction = oldDirection;

                    DisplayTooManyRoutesDialog();
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// If the database is not initialized and no update is running, the background task runs
        /// DataUpdater.Update. It then reads only if WaitForInit(20000) reports the database ready,
        /// otherwise the list stays empty and the error dialog is shown.
        /// </summary>
        async void AddRoutes()
        {
            refresher.Refreshing = true;

            try
            {
                Routes = new List<RouteView>();

                await Task.Run(() =>
                {
                    if (!DatabaseRepository.Instance.Initialized() && !DataUpdater.Updating)
                        DataUpdater.Update(PlatformSpecific.CertificateManager.Instance(this), false);

                    if (DatabaseRepository.Instance.WaitForInit(20000))
                    {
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
                    }
                });

                if (Routes.Count > 0)
                {
                    // Marks the routes whose ids were passed in by the caller. The ToList call is
                    // what makes the lazy Select actually run the setter on each match.
                    if(this.Intent.HasExtra("Selected"))
                    {
                        var selRouteIds = this.Intent.GetIntArrayExtra("Selected");

                        Routes.Where(r => selRouteIds.Contains(r.Id)).Select(r => 
                        { r.Selected = true; return r; }).ToList();

                        // The menu may not exist yet when loading finishes, so the item is only
                        // shown if it has been found.
                        if (filterSelectedMenuItem != null)
                            filterSelectedMenuItem.SetVisible(true);
                    }

                    busRecyclerFragment.SetRoutes(Routes.Where(r => r.Type == (int)RouteType.BUS));
                    trolleyRecyclerFragment.SetRoutes(Routes.Where(r => r.Type == (int)RouteType.TROLLEYBUS));
                }
                else
                {
                    // With no routes there is nothing to filter, so the filter item is hidden
                    // before the error dialog.
                    if (filterSelectedMenuItem != null)
                        filterSelectedMenuItem.SetVisible(false);

                    DisplayRoutesLoadingErrorDialog();
                }
            }
            finally
            {
                refresher.Refreshing = false;
            }
        }
        void DisplayRoutesLoadingErrorDialog()
        {
            try
            {
                // The activity is passed as listener, so this dialog's negative result closes the
                // screen through OnDialogNegativeResult.
                var df = new ConfirmDialogFragment(-1, 0, Resource.String.failed_loading_routes, 0, Resource.String.ok, this);

                df.Show(SupportFragmentManager, "RoutesLoadingErrorDialog");
            }
            catch { }
        }
        /// <summary>
        /// Closes the screen after the loading error dialog, since there are no routes to pick
        /// from.
        /// </summary>
        public void OnDialogNegativeResult(int dialogId)
        {
            Finish();
        }
        /// <summary>
        /// When the search closes, the filter item is shown again if any route is still selected.
        /// </summary>
        public bool OnMenuItemActionCollapse(IMenuItem item)
        {
            if (filterSelectedMenuItem != null && Routes != null)
            {
                var selectedRoutes = Routes.Where(r => r.Selected);
                if (selectedRoutes.Count() > 0)
                {
                    filterSelectedMenuItem.SetVisible(true);
                }
            }

            return true;
        }

        /// <summary>
        /// Hides the filter item while the search box is open. OnMenuItemActionCollapse and the
        /// Iconified check in OnRouteStateChanged bring it back.
        /// </summary>
        public bool OnMenuItemActionExpand(IMenuItem item)
        {
            if (filterSelectedMenuItem != null)
            {
                filterSelectedMenuItem.SetVisible(false);
            }

            return true;
        }
        #endregion
    }
}

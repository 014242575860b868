/*
 * Shows the saved trips in a recycler list and lets the user open, add, edit or delete them; a
 * long press starts a multi-select edit mode. The Trips list is handed to the adapter when it is
 * created, changed in place, and each change is followed by an adapter notification. When the
 * activity is started with a positive RouteId extra, that route and its direction go to
 * TripActivity along with the chosen or new trip; otherwise tapping a trip opens MainActivity for
 * it and closes this screen. TripActivity results come back through OnActivityResult, which merges
 * an added, edited or deleted trip into the list and reschedules trips.
 */
using Android.OS;
using Android.Views;
using Android.App;
using Android.Content;
using Android.Widget;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Support.V4.Widget;
using TalteTor.Adapters;
using TalteTor.Client.Models;
using TalteTor.Helpers;
using TalteTor.Interfaces;
using TalteTor.UIHelpers;
using TalteTor.PlatformSpecific;
using TalteTor.Fragments;
using TalteTor.Services;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace TalteTor
{
    [Activity(Label = "@string/trips", Theme = "@style/TalteTorTheme")]
    public class TripsActivity : NavigationDrawerActivity, IDialogListener, IRouteUpdateListener
    {
        /// <summary>
        /// Dialog id given to ConfirmDialogFragment and matched in OnDialogPositiveResult, which
        /// tells it apart from the base class's SELECT_LANGUAGE_DIALOG.
        /// </summary>
        private const int CONFIRM_DELETE_DIALOG = 1;

        public TripRecyclerAdapter Adapter { get; set; }
        private List<Trip> Trips { get; set; }
        private ImageView bgImage;
        /// <summary>
        /// While true, taps toggle a trip's selection instead of navigating. It is cleared by
        /// RefreshActionBarMenu when no trip is selected, by OnBackPressed, and after a deletion
        /// result.
        /// </summary>
        private bool editMode = false;
        private IMenuItem deleteItem;
        private IMenuItem editItem;
        private SwipeRefreshLayout refresher;
        /// <summary>
        /// Non-null only when the launching intent carried a positive RouteId; its Id and Dr are
        /// forwarded to TripActivity on tap and on the add button.
        /// </summary>
        private TripRoute tripRoute = null;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate (savedInstanceState);
            SetContentView (Resource.Layout.Trips);
            InitUI ();

            if (Intent.HasExtra("RouteId"))
            {
                int routeId = Intent.GetIntExtra("RouteId", 0);
                // A missing or zero RouteId leaves tripRoute null, so taps go to MainActivity; a
                // missing Direction defaults to 0.
                if (routeId > 0)
                {
                    tripRoute = new TripRoute() { Id = routeId, Dr = Intent.GetIntExtra("Direction", 0) };
                }
            }

            CheckLanguageSetting();
            DataUpdater.UpdateDataAsync(this, CertificateManager.Instance(this));
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Trips is created in InitUI during OnCreate. Loading only when it is empty means
            // returning to an already filled list does not read the database again.
            if (Trips.Count == 0)
            {
                LoadData();
            }
        }

        private void InitUI()
        {
            InitDrawerUI(Resource.Id.trips);
            bgImage = FindViewById<ImageView>(Resource.Id.bgImage);
            Trips = new List<Trip>();

            Adapter = new TripRecyclerAdapter(Trips);

            RecyclerView recycler = FindViewById<RecyclerView>(Resource.Id.recyclerView);
            recycler.SetLayoutManager(new LinearLayoutManager(this));
            recycler.SetAdapter(Adapter);
            recycler.SetItemClickListener((rv, position, view) =>
            {
                // In edit mode a tap flips selection; RefreshActionBarMenu then ends edit mode if
                // this tap removed the last selection.
                if (editMode)
                {
                    Trips[position].Selected = !Trips[position].Selected;
                    Adapter.NotifyItemChanged(position);
                    this.RefreshActionBarMenu();
                }
                else
                {
                    Trip trip = Trips[position];

                    if (tripRoute != null)
                    {
                        Intent tripIntent = new Intent(this, typeof(TripActivity));
                        tripIntent.PutExtra("TripId", trip.Id);
                        tripIntent.PutExtra("TripName", trip.Name);
                        tripIntent.PutExtra("RouteId", tripRoute.Id);
                        tripIntent.PutExtra("Direction", tripRoute.Dr);
                        tripIntent.PutExtra("Trips", Trips.Count);

                        // Coming from a route, the route is used for this first pick only.
                        // Clearing tripRoute and turning on editMode makes later taps toggle
                        // selection, and the add button then stops passing the route.
                        if(Intent != null && Intent.HasExtra("FromRoute"))
                        {
                            tripIntent.PutExtra("FromRoute", true);
                            editMode = true;
                            tripRoute = null;
                        }

                        StartActivityForResult(tripIntent, 0);
                    }
                    else
                    {
                        // Without a route context the trip is opened in the main screen and this
                        // activity is closed.
                        Intent tripsIntent = new Intent(this, typeof(MainActivity));
                        tripsIntent.PutExtra("TripId", trip.Id);
                        tripsIntent.PutExtra("TripName", trip.Name);
                        StartActivity(tripsIntent);
                        Finish();
                    }

                }
            }
            );

            recycler.SetItemLongClickListener((rv, position, view) =>
            {
                // The menu is refreshed before editMode is set, so RefreshActionBarMenu's check
                // that clears edit mode does not fire here.
                if (!editMode)
                {
                    Trips[position].Selected = true;
                    Adapter.NotifyItemChanged(position);
                    RefreshActionBarMenu();
                    editMode = true;
                }
            }
            );

            refresher = FindViewById<SwipeRefreshLayout>(Resource.Id.refresher);
            refresher.SetColorSchemeResources(Resource.Color.dark_blue, Resource.Color.light_blue, Resource.Color.orange, Resource.Color.dark_orange);
            // Swipe-to-refresh is disabled; the layout serves only as LoadData's progress
            // indicator.
            refresher.Enabled = false;

            FloatingActionButton fab = (FloatingActionButton)FindViewById(Resource.Id.addTripButton);
            fab.Click += Fab_Click;
        }

        private void Fab_Click(object sender, EventArgs e)
        {
            Intent tripIntent = new Intent(this, typeof(TripActivity));
            // The current trip count is passed to TripActivity along with any route context; the
            // result arrives in OnActivityResult with request code 0.
            tripIntent.PutExtra("Trips", Trips.Count);
            if (tripRoute != null)
            {
                tripIntent.PutExtra("RouteId", tripRoute.Id);
                tripIntent.PutExtra("Direction", tripRoute.Dr);
            }
            StartActivityForResult(tripIntent, 0);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult (requestCode, resultCode, data);

            if (resultCode == Result.Ok)
            {
                // A Schedule extra means a trip was saved, and the trip is rebuilt from the
                // returned extras rather than reloaded from the database.
                Trip trip = new Trip();
                if (data.HasExtra("Schedule"))
                {
                    Schedule schedule = data.GetParcelableExtra("Schedule") as Schedule;
                    trip.SetSchedule(schedule.TripSchedule);

					if (data.HasExtra("Routes"))
					{
						trip.SetRoutes(data.GetParcelableArrayListExtra("Routes").Cast<RouteView>().ToList<RouteView>(), false);
						// Bus and trolleybus route names are derived only when routes were
						// returned; otherwise they keep the defaults of a new Trip.
						trip.BusRouteNames = trip.GetRouteNumbers(RouteType.BUS);
						trip.TrolleyRouteNames = trip.GetRouteNumbers(RouteType.TROLLEYBUS);
					}



					if (data.HasExtra("ControlStops"))
                    {
                        trip.SetControlStops(data.GetParcelableArrayListExtra("ControlStops").Cast<StopView>().ToList<StopView>());
                    }

                    // A trip with a matching Id replaces the old one at the same position and is
                    // marked selected; otherwise it is appended to the end.
                    int existingTripIndex = Trips.FindIndex(t => { return t.Id == trip.Id; });
                    if (existingTripIndex > -1)
                    {
                        Trips[existingTripIndex] = trip;
                        Trips[existingTripIndex].Selected = true;
                    }
                    else
                    {
                        Trips.Add(trip);
                    }

                    Adapter.NotifyDataSetChanged();
                }
                else if (data.HasExtra("Deleted"))
                {
                    int deletedTripId = data.GetIntExtra("Deleted", 0);

                    // A missing or zero deleted id is ignored. An id not found in the list also
                    // leaves the list and edit mode untouched.
                    if(deletedTripId > 0)
                    {
                        int existingTripIndex = Trips.FindIndex(t => { return t.Id == deletedTripId; });

                        if (existingTripIndex > -1)
                        {
                            Trips.RemoveAt(existingTripIndex);
                            Adapter.NotifyDataSetChanged();
                            RefreshActionBarMenu();
                            editMode = false;
                        }
                    }
                }

                // This runs for every OK result, including one that carried neither extra.
                FadeBackgroundImage(Trips.Count > 0);
                this.RescheduleTrip();
            }

            // && binds tighter than ||, so this reads as (not OK and no trips) or (any trip
            // selected). For example, cancelling with an empty list calls OnBackPressed; so does
            // an edited trip that was just marked selected, and in edit mode that clears all
            // selections.
            if (resultCode != Result.Ok && Trips.Count == 0 || Trips.Any(t => t.Selected))
            {
                OnBackPressed();
            }
        }


        /// <summary>
        /// A count of -1 means count the selected trips; callers that have just cleared every
        /// selection pass 0. With 2 selected, delete is shown and edit is hidden, because editing
        /// needs exactly one trip. This relies on deleteItem and editItem being assigned in
        /// OnCreateOptionsMenu.
        /// </summary>
        private void RefreshActionBarMenu(int count = -1)
        {
            int selectedTrips = count >= 0 ? count : Trips.Count(t => t.Selected == true);

            deleteItem.SetVisible(selectedTrips > 0);
            editItem.SetVisible(selectedTrips == 1);

            if(editMode && selectedTrips == 0)
            {
                editMode = false;
            }
        }


        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.delete_edit_toolbar_menu, menu);

            deleteItem = menu.FindItem(Resource.Id.delete);
            editItem = menu.FindItem(Resource.Id.edit);

            RefreshActionBarMenu();

            return true;
        }

        public override void OnBackPressed()
        {
            // Back steps down one level at a time: first leave edit mode and clear selections,
            // then open the drawer, and only then finish. Starting from a route, or having the
            // drawer already open, skips the drawer step.
            if(editMode)
            {
                for(var i=0; i < Trips.Count; i++)
                {
                    if(Trips[i].Selected)
                    {
                        Trips[i].Selected = false;
                    }
                }
                Adapter.NotifyDataSetChanged();
                RefreshActionBarMenu(0);
                editMode = false;
            }
            else if (!DrawerIsOpen && (Intent == null || !Intent.HasExtra("FromRoute")))
            {
                OpenDrawer();
            }else
            {
                Finish();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.delete:
                    DisplayDeleteDialog ();
                    return true;
                case Resource.Id.edit:
                    // The first selected trip is edited; the edit item is visible only when
                    // exactly one trip is selected.
                    int existingTripIndex = Trips.FindIndex(t => { return t.Selected == true; });
                    if (existingTripIndex > -1)
                    {
                        Trip trip = Trips[existingTripIndex];
                        Intent tripsIntent = new Intent(this, typeof(TripActivity));
                        tripsIntent.PutExtra("TripId", trip.Id);
                        tripsIntent.PutExtra("TripName", trip.Name);
                        StartActivityForResult(tripsIntent, 0);
                    }
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        private void DisplayDeleteDialog()
        {
            try
            {
                // The plural confirmation text is used when more than one trip is selected.
                int msg = Trips.Count(c => c.Selected) > 1 ?
                          Resource.String.trips_delete_confirm :
                          Resource.String.trip_delete_confirm;

                ConfirmDialogFragment dialog = new ConfirmDialogFragment(CONFIRM_DELETE_DIALOG, 0,
                        msg, Resource.String.delete,
                        0, this);

                dialog.Show(this.SupportFragmentManager, "ConfirmDeleteDialog");
            }
            catch
            { }
        }

        public void OnDialogPositiveResult(int dialogId, int choice, bool confirmed)
        {
            if(dialogId == SELECT_LANGUAGE_DIALOG)
            {
                // The language choice is handed to the base class, then the drawer is rebuilt with
                // the localized context so its labels change.
                base.OnDialogPositiveResult(dialogId, choice, true);
                this.ReloadDrawerUI(LocalizedContext);
            }else if(dialogId == CONFIRM_DELETE_DIALOG)
            {
                this.Delete();
            }
            
        }

        private async void Delete()
        {
            // The selected trips are copied before the await, so the same set is removed from the
            // database and then from the list.
            List<Trip> trips = Trips.Where(c => c.Selected == true).ToList();
            if (trips.Count > 0)
            {
                await Task.Run(() =>
                {
                    DatabaseRepository.Instance.DeleteTrips(trips.Select(t => t.Id).ToList());
                });
                // Removal runs after the background delete finishes and removes each trip by
                // reference from the shared list.
                foreach (Trip trip in trips)
                {
                    Trips.Remove(trip);
                }
                Adapter.NotifyDataSetChanged();
                this.RefreshActionBarMenu(0);
                FadeBackgroundImage(Trips.Count > 0);
            }
        }

        public async void LoadData()
        {
            // The indicator is turned off in finally, so it stops even when loading throws;
            // exceptions are swallowed, leaving the list as it stood.
            this.refresher.Refreshing = true;
            try
            {
                List<Trip> loadedTrips = new List<Trip>();
                await Task.Run(() =>
                {
                    loadedTrips = DatabaseRepository.Instance.GetTrips();
                });

                Trips.Clear();
                // The list is cleared first, but the adapter and background fade are updated only
                // when at least one trip was loaded.
                if (loadedTrips.Count > 0)
                {
                    foreach(Trip t in loadedTrips)
                    {
                        Trips.Add(t);
                    }
                    Adapter.NotifyDataSetChanged();
                    FadeBackgroundImage(Trips.Count > 0);
                }
            }
            catch
            { }
            finally
            {
                this.refresher.Refreshing = false;
            }
        }

        private void FadeBackgroundImage(bool fade)
        {
            // ImageAlpha takes 0-255, while the older View.Alpha takes 0-1, so 90/255f (about
            // 0.35) gives the same dimming when trips exist.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.JellyBean)
            {
                this.bgImage.ImageAlpha = fade ? 90 : 255;
            }
            else
            {
                this.bgImage.Alpha = fade ? 90 / 255f : 1f;
            }
        }

        private void DisplayRouteAlreadyAddedDialog()
        {
            try
            {
                ConfirmDialogFragment dialog = new ConfirmDialogFragment(0, 0,
                        Resource.String.route_already_added, 0,
                        Resource.String.ok, null);

                dialog.Show(this.SupportFragmentManager, "RouteAlreadyAddedDialog");
            }
            catch
            { }
        }

        private async void RescheduleTrip()
        {
            // TripService.RescheduleTrip runs on a worker thread; because the method is async
            // void, callers continue without waiting.
            await Task.Run(() =>
            {
                TripService.RescheduleTrip(this);
            });
        }

        public void OnUpdateComplete(bool success, List<string> routesChanged)
        {
            // Route-change notices appear only after a successful update that reports at least one
            // changed route, and they use the language loaded into App.Language.
            if (success)
            {
                if (routesChanged != null && routesChanged.Count > 0)
                {
                    NotificationHelper.NotifyRoutesChanged(this, routesChanged, App.Language);
                }
            }
        }
    }
}

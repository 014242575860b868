/*
 * Android screen that creates or edits a trip: the user picks routes, control stops, a schedule
 * and a name, and the trip is saved to the local database and handed back to the calling screen.
 * Init reads the intent extras into the working trip and an optional preselected route, and InitUI
 * binds the views and click handlers. OnStart calls LoadData to build route and stop views on a
 * background task when editing or when a route was passed in. Each card opens a child activity
 * under its own request code, and OnActivityResult merges the returned data into the trip and
 * redraws only the matching section. Done saves and returns the trip, and the toolbar delete
 * action removes it after a confirmation dialog.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using TalteTor.Client.Models;
using TalteTor.Fragments;
using TalteTor.Helpers;
using TalteTor.Interfaces;
using LiteDB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TalteTor
{
    [Activity(Label = "@string/add_trip", Theme = "@style/TalteTorTheme")]
    public class TripActivity : BaseActivity, IDialogListener
    {
        /// <summary>
        /// Working copy of the trip being edited. Init creates it from the intent, LoadData and
        /// child activity results fill it, and DoneButton_Click saves it.
        /// </summary>
        private Trip trip;
        /// <summary>
        /// True only when a positive TripId extra was passed. It switches the toolbar title and
        /// lets OnStart load the stored trip.
        /// </summary>
        private bool editMode;
        private IMenuItem deleteMenuItem;

        /// <summary>
        /// Request codes that tell child activity results apart in OnActivityResult.
        /// </summary>
        private const int ROUTE_SELECT_ACTIVITY = 0;
        private const int SCHEDULE_ACTIVITY = 1;
        private const int CONTROL_STOPS_ACTIVITY = 2;

        /// <summary>
        /// Dialog id compared in OnDialogPositiveResult. Its value differs from the request codes
        /// above.
        /// </summary>
        private const int CONFIRM_DELETE_DIALOG = 3;

        private TextView busesTextView;
        private TextView trolleysTextView;
        private TextView scheduleTextView;
        private TextView daysOfWeekTextView;
        private TextView controlStopsTextView;
        private LinearLayout controlStopsContainer;
        private EditText nameEditText;
        private SwipeRefreshLayout refresher;

        /// <summary>
        /// Route and direction preselected by the caller through the RouteId and Direction extras.
        /// LoadData merges it into the trip's route ids.
        /// </summary>
        private TripRoute tripRoute;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.Trip);

            // Init must run before InitUI, because InitUI reads trip.Name and editMode.
            Init();
            InitUI();
        }

        protected override void OnStart()
        {
            base.OnStart();

            // A new trip with no preselected route starts empty and loads nothing. The
            // Routes.Count check means that coming back from a child screen with routes already
            // set does not reload them from the database and overwrite the user's edits.
            if (this.editMode || this.tripRoute != null)
            {
                if (this.trip.Routes.Count == 0)
                {
                    LoadData();
                }
            }
        }

        private void Init()
        {
            // A missing TripId extra gives Id 0, which the rest of the class treats as a trip not
            // yet stored.
            trip = new Trip
            {
                Id = this.Intent.GetIntExtra("TripId", 0),
            };

            if (this.Intent.HasExtra("TripName"))
            {
                trip.Name = this.Intent.GetStringExtra("TripName");
            }

            // The presence of RouteId alone decides whether a preselected route exists. A missing
            // Direction defaults to 0.
            if (this.Intent.HasExtra("RouteId"))
            {
                tripRoute = new TripRoute
                {
                    Id = this.Intent.GetIntExtra("RouteId", 0),
                    Dr = this.Intent.GetIntExtra("Direction", 0)
                };
            }

            // For example, TripId 5 gives edit mode, and a missing TripId gives 0 and a new trip.
            editMode = trip.Id > 0;
        }

        private void InitUI()
        {
            // Set toolbar
            var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            // The Up button is handled in OnOptionsItemSelected, where it finishes without saving.
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            if (editMode)
            {
                this.SupportActionBar.SetTitle(Resource.String.edit_trip);
            }

            // Set OnClick Listeners
            FindViewById<CardView>(Resource.Id.routesCard).Click += RoutesCardView_Click;
            FindViewById<CardView>(Resource.Id.stopsCard).Click += ControlStopsCardView_Click;
            FindViewById<CardView>(Resource.Id.scheduleCard).Click += ScheduleCardView_Click;

            this.nameEditText = FindViewById<EditText>(Resource.Id.name);
            // The name field is prefilled only when a TripName extra was passed.
            if (!string.IsNullOrEmpty(this.trip.Name))
            {
                this.nameEditText.Text = this.trip.Name;
            }

            busesTextView = FindViewById<TextView>(Resource.Id.buses);
            trolleysTextView = FindViewById<TextView>(Resource.Id.trolleys);
            scheduleTextView = FindViewById<TextView>(Resource.Id.schedule);
            daysOfWeekTextView = FindViewById<TextView>(Resource.Id.daysOfWeek);
            controlStopsContainer = FindViewById<LinearLayout>(Resource.Id.stopsContainer);
            controlStopsTextView = FindViewById<TextView>(Resource.Id.controlStop);

            this.refresher = FindViewById<SwipeRefreshLayout>(Resource.Id.refresher);
            // The swipe layout serves only as a progress spinner. It is disabled so the user
            // cannot start a refresh by swiping, while LoadData still toggles Refreshing from
            // code.
            this.refresher.SetColorSchemeResources(Resource.Color.accent, Resource.Color.primary, Resource.Color.primaryDark, Resource.Color.AndColor);
            this.refresher.Enabled = false;

            // Done button
            FindViewById<FloatingActionButton>(Resource.Id.doneButton).Click += DoneButton_Click;
        }

        private void DoneButton_Click(object sender, EventArgs e)
        {
            // A trip needs at least one route before it can be saved. Otherwise the user is
            // prompted to select routes and the screen stays open.
            if (trip.Routes.Count > 0)
            {
                trip.BusRouteNames = trip.GetRouteNumbers(RouteType.BUS);
                trip.TrolleyRouteNames = trip.GetRouteNumbers(RouteType.TROLLEYBUS);

                // An empty name falls back to the numbers of all route types, so a saved trip
                // always has a name.
                trip.Name = string.IsNullOrEmpty(this.nameEditText.Text) ? trip.GetRouteNumbers(RouteType.ALL) : this.nameEditText.Text;

                // The trip upsert finishes before the result is built. Route colours are written
                // later on a background task.
                this.Save();

                var intent = new Intent(this, typeof(TripsActivity));
                intent.PutExtra("Schedule", new Schedule(trip));

                // Control stops and routes are added to the result only when non-empty.
                if (trip.ControlStops.Count > 0)
                {
                    intent.PutParcelableArrayListExtra("ControlStops", trip.ControlStops.ToArray());
                }
                if (trip.Routes.Count > 0)
                {
                    intent.PutParcelableArrayListExtra("Routes", trip.Routes.ToArray());
                }

                // The result must be set before Finish so the calling screen receives it.
                this.SetResult(Result.Ok, intent);
                this.Finish();
            }
            else
            {
                this.DisplaySelectTripRoutesDialog();
            }
        }

        /// <summary>
        /// Builds display data for the trip on a worker thread, then copies it into this.trip after
        /// the await returns to the UI thread. UI fields are touched only outside the Task.Run
        /// block.
        /// </summary>
        private async void LoadData()
        {
            if (this.trip.Routes.Count == 0)
            {
                this.refresher.Refreshing = true;

                Trip loadedTrip = null;

                await Task.Run(() =>
                {
                    // For a new trip with a preselected route, the load starts from an empty Trip
                    // instead of the database. Otherwise the stored trip is read by id, and a null
                    // result leaves this.trip unchanged.
                    if (this.tripRoute != null && this.trip.Id == 0)
                    {
                        loadedTrip = new Trip();
                    }
                    else
                    {
                        loadedTrip = DatabaseRepository.Instance.GetTrip(this.trip.Id);
                    }

                    if (loadedTrip != null)
                    {
                        if (this.tripRoute != null)
                        {
                            // If the preselected route is already in the trip, only its direction
                            // is replaced. Otherwise the route is appended. SingleOrDefault throws
                            // if the id appears more than once.
                            var sameTripRoute = loadedTrip.RouteIds.SingleOrDefault(x => x.Id == this.tripRoute.Id);

                            if (sameTripRoute != null)
                            {
                                sameTripRoute.Dr = this.tripRoute.Dr;
                            }
                            else
                            {
                                loadedTrip.RouteIds.Add(this.tripRoute);
                            }
                        }

                        if(loadedTrip.RouteIds.Count > 0)
                        {
                            // Collects all route ids for a single Query.In lookup on _id, plus a
                            // map from id to direction in which the first occurrence of a
                            // duplicate id wins. For example, RouteIds (7,1),(7,0),(9,0) gives ids
                            // [7,7,9] and directions {7:1, 9:0}.
                            var routeIdsArr = new BsonArray();
                            var routeDirections = new Dictionary<int, int>();
                            foreach( var tripRoute in loadedTrip.RouteIds)
                            {
                                routeIdsArr.Add(tripRoute.Id);
                                if(!routeDirections.ContainsKey(tripRoute.Id))
                                {
                                    routeDirections.Add(tripRoute.Id, tripRoute.Dr);
                                }
                            }
                            var routes = DatabaseRepository.Instance.GetRoutes(LiteDB.Query.In("_id", routeIdsArr));

                            if (routes.Count > 0)
                            {
                                // Stop names for the current app language, used for both end stops
                                // and control stops. Ids missing from the map get an empty name
                                // rather than null.
                                var stops = DatabaseRepository.Instance.GetStopMap(App.Language);

                                foreach (var route in routes)
                                {
                                    // A stored colour of 0 counts as unassigned, so the route
                                    // takes the next colour from the swatch. SaveColorInfo later
                                    // stores that colour on the route.
                                    var routeView = new RouteView
                                    {
                                        Id = route.Id,
                                        Name = route.Name,
                                        Type = route.Type,
                                        Color = route.Color == 0 ? ColorSwatch.Instance.Next() : route.Color,
                                        Selected = false
                                    };

                                    // End stops come from the first direction only. A start or end
                                    // id of 0 or less leaves that slot unset.
                                    if (route.Directions.Count > 0)
                                    {
                                        var direction = route.Directions.First();

                                        if (direction.StartStopId > 0)
                                        {
                                            routeView.EndStops[0] = new StopView
                                            {
                                                Id = direction.StartStopId,
                                                Name = stops.GetValueOrDefault(direction.StartStopId) ?? string.Empty
                                            };
                                        }

                                        if (direction.EndStopId > 0)
                                        {
                                            routeView.EndStops[1] = new StopView
                                            {
                                                Id = direction.EndStopId,
                                                Name = stops.GetValueOrDefault(direction.EndStopId) ?? string.Empty
                                            };
                                        }
                                    }

                                    // The direction comes from the trip's stored route ids. A
                                    // route without an entry keeps the RouteView default.
                                    if (routeDirections.ContainsKey(route.Id))
                                    {
                                        routeView.Direction = routeDirections[route.Id];
                                    }

                                    loadedTrip.Routes.Add(routeView);
                                }

                                // Control stops are built in StopIds order, and only when at least
                                // one route was found in the database.
                                foreach (var controlStopId in loadedTrip.StopIds)
                                {
                                    loadedTrip.ControlStops.Add(new StopView
                                    {
                                        Id = controlStopId,
                                        Name = stops.GetValueOrDefault(controlStopId) ?? string.Empty
                                    });
                                }
                            }
                        }
                    }
                });

                // Copies the results into the existing trip instead of replacing it, so the id and
                // name set by Init are kept.
                if (loadedTrip != null)
                {
                    this.trip.SetRoutes(loadedTrip.Routes, false);
                    this.trip.SetControlStops(loadedTrip.ControlStops);
                    this.trip.SetSchedule(loadedTrip);
                }

                // The spinner is cleared even when nothing was loaded.
                this.refresher.Refreshing = false;
            }

            // The three sections are redrawn whether or not a load happened, so the initial
            // placeholders are always shown.
            this.RefreshRoutesInfo();
            this.RefreshControlStopsInfo();
            this.RefreshScheduleInfo();
        }

        private void ControlStopsCardView_Click(object sender, EventArgs e)
        {
            // Control stops are chosen per route, so routes must be picked first.
            if (this.trip.Routes.Count == 0)
            {
                this.DisplaySelectTripRoutesDialog();
                return;
            }

            var routeList = this.trip.Routes.ToArray();

            if (routeList.Count() > 0)
            {
                Intent intent = new Intent(this, typeof(ControlStopsActivity));
                intent.PutParcelableArrayListExtra("Routes", routeList);
                // The child screen receives both the routes and the current control stops, and it
                // returns both in OnActivityResult.
                intent.PutParcelableArrayListExtra("ControlStops", this.trip.ControlStops.ToArray());
                this.StartActivityForResult(intent, CONTROL_STOPS_ACTIVITY);
            }
        }

        private void RefreshScheduleInfo()
        {
            // A set schedule shows its text, the medium appearance and the set icon. An unset
            // schedule shows a placeholder in the subtitle style and hides the days row.
            if (this.trip.ScheduleIsSet())
            {
                this.scheduleTextView.Text = this.trip.GetScheduleString();
                TextViewCompat.SetTextAppearance(this.scheduleTextView, Resource.Style.TalteTorTextAppearance_Medium);
                this.scheduleTextView.SetCompoundDrawablesWithIntrinsicBounds(Resource.Drawable.sched_transp_087, 0, 0, 0);

                var selectAllText = this.Resources.GetString(Resource.String.daily);
                var selectWeekdaysText = this.Resources.GetString(Resource.String.weekdays);
                var selectWeekendsText = this.Resources.GetString(Resource.String.weekend);
                var daysOfWeekStrings = this.Resources.GetStringArray(Resource.Array.days_of_week_array);

                // Passes localized labels for daily, weekdays, weekend and each day name. An empty
                // result hides the days row.
                var daysOfWeekText = this.trip.GetDaysOfWeekString(App.Language, selectWeekdaysText, selectWeekendsText, selectAllText, daysOfWeekStrings);

                if (!string.IsNullOrEmpty(daysOfWeekText))
                {
                    this.daysOfWeekTextView.Text = daysOfWeekText;
                    this.daysOfWeekTextView.Visibility = ViewStates.Visible;
                }
                else
                {
                    this.daysOfWeekTextView.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                this.scheduleTextView.SetText(Resource.String.schedule_not_set);
                TextViewCompat.SetTextAppearance(this.scheduleTextView, Resource.Style.TalteTorTextAppearance_Subtitle1);
                this.scheduleTextView.SetCompoundDrawablesWithIntrinsicBounds(Resource.Drawable.sched_transp_054, 0, 0, 0);
                this.daysOfWeekTextView.Visibility = ViewStates.Gone;
            }
        }

        private void RefreshControlStopsInfo()
        {
            // The extra rows are cleared first so repeated refreshes don't duplicate them. The
            // first stop fills the fixed text view, and each later stop gets a new TextView. For
            // example, three stops give one fixed line and two added rows.
            this.controlStopsContainer.RemoveAllViews();

            if (this.trip.ControlStops != null && this.trip.ControlStops.Count > 0)
            {
                this.controlStopsTextView.Text = this.trip.ControlStops.First().Name;

                TextViewCompat.SetTextAppearance(this.controlStopsTextView, Resource.Style.TalteTorTextAppearance_Medium);
                this.controlStopsTextView.SetCompoundDrawablesWithIntrinsicBounds(Resource.Drawable.notify_transp_087, 0, 0, 0);

                if (this.trip.ControlStops.Count > 1)
                {
                    for (int i = 1; i < this.trip.ControlStops.Count; i++)
                    {
                        var textview = new TextView(this)
                        {
                            Text = this.trip.ControlStops[i].Name,
                            LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent)
                        };

                        TextViewCompat.SetTextAppearance(textview, Resource.Style.TalteTorTextAppearance_Medium);

                        this.controlStopsContainer.AddView(textview);
                    }
                }
            }
            else
            {
                this.controlStopsTextView.SetText(Resource.String.stops_not_selected);
                TextViewCompat.SetTextAppearance(this.controlStopsTextView, Resource.Style.TalteTorTextAppearance_Subtitle1);
                this.controlStopsTextView.SetCompoundDrawablesWithIntrinsicBounds(Resource.Drawable.notify_transp_054, 0, 0, 0);
            }
        }

        private void RefreshRoutesInfo()
        {
            // Route names are recomputed on each refresh so they follow trip.Routes after any
            // selection change.
            this.trip.BusRouteNames = this.trip.GetRouteNumbers(RouteType.BUS);
            this.trip.TrolleyRouteNames = this.trip.GetRouteNumbers(RouteType.TROLLEYBUS);

            // The bus line is the main line. With no buses but some trolleybuses, the trolley
            // names and icon move onto it and the second line is hidden. With neither, it shows
            // the not-selected placeholder.
            if (string.IsNullOrEmpty(this.trip.BusRouteNames))
            {
                if (string.IsNullOrEmpty(this.trip.TrolleyRouteNames))
                {
                    this.busesTextView.Text = this.Resources.GetString(Resource.String.routes_not_selected);
                    TextViewCompat.SetTextAppearance(this.busesTextView, Resource.Style.TalteTorTextAppearance_Subtitle1);
                    this.busesTextView.SetCompoundDrawablesWithIntrinsicBounds(Resource.Drawable.bus_transp_054, 0, 0, 0);
                }
                else
                {
                    this.busesTextView.Text = this.trip.TrolleyRouteNames;
                    TextViewCompat.SetTextAppearance(this.busesTextView, Resource.Style.TalteTorTextAppearance_Medium);
                    this.busesTextView.SetCompoundDrawablesWithIntrinsicBounds(Resource.Drawable.trolley_transp_087, 0, 0, 0);
                }

                this.trolleysTextView.Visibility = ViewStates.Gone;
            }
            else
            {
                this.busesTextView.Text = this.trip.BusRouteNames;
                TextViewCompat.SetTextAppearance(this.busesTextView, Resource.Style.TalteTorTextAppearance_Medium);
                this.busesTextView.SetCompoundDrawablesWithIntrinsicBounds(Resource.Drawable.bus_transp_087, 0, 0, 0);

                if (string.IsNullOrEmpty(this.trip.TrolleyRouteNames))
                {
                    this.trolleysTextView.Visibility = ViewStates.Gone;
                }
                else
                {
                    this.trolleysTextView.Text = this.trip.TrolleyRouteNames;
                    this.trolleysTextView.Visibility = ViewStates.Visible;
                }
            }
        }

        private void RoutesCardView_Click(object sender, EventArgs e)
        {
            var intent = new Intent(this, typeof(RoutesSelectActivity));

            if (this.trip.Routes.Count > 0)
            {
                // Current route ids are sent under Selected only when the trip has routes.
                intent.PutExtra("Selected", this.trip.Routes.Select(r => r.Id).ToArray());
            }

            this.StartActivityForResult(intent, ROUTE_SELECT_ACTIVITY);
        }

        private void Save()
        {
            // UpsertTrip covers both new and stored trips. SaveColorInfo is not awaited, so Save
            // returns before the colours are written.
            DatabaseRepository.Instance.UpsertTrip(this.trip);

            this.SaveColorInfo(this.trip.Routes);
        }

        /// <summary>
        /// Runs in the background, fire and forget. Each route's colour is marked occupied in the
        /// swatch and written to both the full route record and its stub, each only if it exists.
        /// </summary>
        private async void SaveColorInfo(List<RouteView> routeViews)
        {
            await Task.Run(() =>
            {
                foreach (var routeView in routeViews)
                {
                    ColorSwatch.Instance.Occupy(routeView.Color);

                    var route = DatabaseRepository.Instance.GetRoute(routeView.Id);
                    if (route != null)
                    {
                        route.Color = routeView.Color;
                        DatabaseRepository.Instance.UpdateRoute(route);
                    }

                    var routeStub = DatabaseRepository.Instance.GetRouteStub(routeView.Id);
                    if (routeStub != null)
                    {
                        routeStub.Color = routeView.Color;
                        DatabaseRepository.Instance.UpdateRouteStub(routeStub);
                    }
                }
            });
        }

        private void ScheduleCardView_Click(object sender, EventArgs e)
        {
            var intent = new Intent(this, typeof(ScheduleActivity));
            // The current schedule is sent wrapped in a Schedule parcel. The result replaces or
            // clears it.
            intent.PutExtra("Schedule", new Schedule(this.trip));

            this.StartActivityForResult(intent, SCHEDULE_ACTIVITY);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Canceled results leave the trip untouched.
            if (resultCode == Result.Ok)
            {
                switch (requestCode)
                {
                    case ROUTE_SELECT_ACTIVITY:
                        if (data.HasExtra("Routes"))
                        {
                            // Route selection replaces the trip's routes and redraws only the
                            // routes section. Control stops are not touched here.
                            this.trip.SetRoutes(data.GetParcelableArrayListExtra("Routes").Cast<RouteView>().ToList(), false);

                            this.RefreshRoutesInfo();
                        }
                        break;
                    case CONTROL_STOPS_ACTIVITY:
                        if (data.HasExtra("Routes"))
                        {
                            // Routes and control stops are both replaced. The ControlStops extra
                            // is read whenever Routes is present.
                            this.trip.SetRoutes(data.GetParcelableArrayListExtra("Routes").Cast<RouteView>().ToList(), false);
                            this.trip.SetControlStops(data.GetParcelableArrayListExtra("ControlStops").Cast<StopView>().ToList());
                            this.RefreshControlStopsInfo();
                        }
                        break;
                    case SCHEDULE_ACTIVITY:
                        // An Ok result without a Schedule extra clears the trip's schedule rather
                        // than keeping it.
                        if (data != null && data.HasExtra("Schedule"))
                        {
                            var schedule = data.GetParcelableExtra("Schedule") as Schedule;
                            this.trip.SetSchedule(schedule.TripSchedule);
                        }
                        else
                        {
                            this.trip.ClearSchedule();
                        }

                        this.RefreshScheduleInfo();
                        break;
                }
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            this.MenuInflater.Inflate(Resource.Menu.delete_toolbar_menu, menu);
            this.deleteMenuItem = menu.FindItem(Resource.Id.delete);

            // Delete is hidden for a trip that has not been stored yet.
            if (this.trip.Id == 0)
            {
                this.deleteMenuItem.SetVisible(false);
            }

            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    // Finishing here sets no result, so the caller gets the default canceled
                    // result and nothing is saved.
                    this.Finish();
                    return true;
                case Resource.Id.delete:
                    this.DisplayDeleteDialog();
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        private void DisplaySelectTripRoutesDialog()
        {
            // Dialog id -1 and a null listener make this an informational prompt with only an OK
            // button and no callback.
            var newFragment = new ConfirmDialogFragment(-1, 0, Resource.String.select_trip_routes, 0, Resource.String.ok, null);
            newFragment.Show(this.SupportFragmentManager, "SelectTripRoutesDialog");
        }

        private void DisplayDeleteDialog()
        {
            // This activity is passed as the listener with CONFIRM_DELETE_DIALOG so
            // OnDialogPositiveResult can recognise the reply.
            var newFragment = new ConfirmDialogFragment(CONFIRM_DELETE_DIALOG, 0, Resource.String.trip_delete_confirm, Resource.String.ok, 0, this);
            newFragment.Show(this.SupportFragmentManager, "ConfirmDeleteDialog");
        }

        public void OnDialogPositiveResult(int dialogId, int choice, bool confirmed)
        {
            // Any positive dialog result finishes the screen. Only the delete dialog, for a stored
            // trip, deletes it and returns its id under Deleted.
            if (dialogId == CONFIRM_DELETE_DIALOG)
            {
                if (this.trip.Id > 0)
                {
                    // Delete is not awaited, so the result is set and the activity finishes while
                    // the database delete may still be running.
                    this.Delete();

                    var intent = new Intent();
                    intent.PutExtra("Deleted", this.trip.Id);
                    this.SetResult(Result.Ok, intent);
                }
            }

            this.Finish();
        }

        /// <summary>
        /// Removes the trip from the database on a worker thread.
        /// </summary>
        private async void Delete()
        {
            await Task.Run(() =>
            {
                DatabaseRepository.Instance.DeleteTrip(this.trip.Id);
            });
        }
    }
}

/*
 * Binds a list of trips to RecyclerView rows, each showing a name, optional bus routes, trolley
 * routes and schedule, and a scrim for selected trips. The adapter holds the caller's list by
 * reference, so changes to that list appear once the view is notified of them.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using TalteTor.Client.Models;

namespace TalteTor.Adapters
{
    public class TripRecyclerAdapter : RecyclerView.Adapter
    {
        private List<Trip> Items { get; set; }

        public TripRecyclerAdapter(List<Trip> trips) : base()
        {
            Items = trips;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View v = LayoutInflater.From(parent.Context)
                                  .Inflate(Resource.Layout.trip_list_item, parent, false);

            return new TripViewHolder(v);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {            
            // position must lie within Items; the list indexer throws otherwise.
            Trip trip = Items [position];
            TripViewHolder tripHolder = holder as TripViewHolder;

            tripHolder.Name.Text = trip.Name;

            // Rows are recycled, so every optional field is set to Visible or Gone on each bind;
            // dropping an else branch would leave text from an earlier trip showing.
            if (!string.IsNullOrEmpty (trip.BusRouteNames))
            {
                tripHolder.BusRouteNumbers.Text = trip.BusRouteNames;
                tripHolder.BusRouteNumbers.Visibility = ViewStates.Visible;
            }
            else tripHolder.BusRouteNumbers.Visibility = ViewStates.Gone;

            if (!string.IsNullOrEmpty(trip.TrolleyRouteNames))
            {
                tripHolder.TrolleyRouteNumbers.Text = trip.TrolleyRouteNames;
                tripHolder.TrolleyRouteNumbers.Visibility = ViewStates.Visible;
            }
            else tripHolder.TrolleyRouteNumbers.Visibility = ViewStates.Gone;

            // A trip whose schedule is not set hides the schedule row instead of showing empty
            // text.
            if (trip.ScheduleIsSet ())
            {
                tripHolder.Schedule.Text = trip.GetScheduleString();
                tripHolder.Schedule.Visibility = ViewStates.Visible;
            }
            else tripHolder.Schedule.Visibility = ViewStates.Gone;

            // The scrim view is shown only while trip.Selected is true.
            if (trip.Selected)
                tripHolder.Scrim.Visibility = ViewStates.Visible;
            else tripHolder.Scrim.Visibility = ViewStates.Gone;
        }

        public override int ItemCount
        {
            get { return Items.Count; }
        }



        public class TripViewHolder : RecyclerView.ViewHolder
        {
            public TextView Name { get; set; }
            public TextView BusRouteNumbers { get; set; }
            public TextView TrolleyRouteNumbers { get; set; }            
            public TextView Schedule { get; set; }            
            public View Scrim { get; set; }

            /// <summary>
            /// Views are looked up once per holder and reused on every bind, which keeps
            /// FindViewById out of OnBindViewHolder.
            /// </summary>
            public TripViewHolder(View view) : base(view)
            {
                Name = view.FindViewById<TextView>(Resource.Id.name);
                BusRouteNumbers = view.FindViewById<TextView>(Resource.Id.buses);
                TrolleyRouteNumbers = view.FindViewById<TextView>(Resource.Id.trolleys);
                Schedule = view.FindViewById<TextView>(Resource.Id.schedule);
                Scrim = view.FindViewById<View>(Resource.Id.scrim);
            }
        }
    }
}

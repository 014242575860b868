/*
 * Turns a list of journey options into RecyclerView rows. RecyclerView asks OnCreateViewHolder for
 * a row view, whose holder finds its four child views once, and then calls OnBindViewHolder to
 * fill them from the option at each position. The list is held by reference and ItemCount reads
 * its current count, so outside changes appear only after a Notify call. The context is used only
 * to read the localized kilometre unit while binding.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using TalteTor.Client.Models;

namespace TalteTor.Adapters
{
    /// <summary>
    /// Lists suggested journey options: the route, an optional transfer route and the total length.
    /// </summary>
    public class WayOptionRecyclerAdapter : RecyclerView.Adapter
    {
        private List<WayOptionView> Items { get; set; }
        private Context Context { get; set; }

        public WayOptionRecyclerAdapter(List<WayOptionView> wayOptions, Context context) : base()
        {
            Items = wayOptions;
            Context = context;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var v = LayoutInflater.From(parent.Context)
                                  .Inflate(Resource.Layout.way_option_list_item, parent, false);

            return new WayOptionViewHolder(v);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {            
            WayOptionView wayOption = Items [position];
            // A holder of any other type becomes null here, and the next line would then throw.
            WayOptionViewHolder wayOptionHolder = holder as WayOptionViewHolder;

            wayOptionHolder.RouteNumber.Text = wayOption.RouteName;

            // Any route type other than TROLLEYBUS gets the bus icon.
            int resource = wayOption.RouteType == RouteType.TROLLEYBUS ? 
                Resource.Mipmap.trolley : Resource.Mipmap.bus;
            // The icon goes on the start side at its own size, and the zeros clear any drawables
            // on the other sides.
            wayOptionHolder.RouteNumber.SetCompoundDrawablesWithIntrinsicBounds(resource, 0, 0, 0);

            // Both branches set the visibility because reused holders keep the last row's state.
            // Invisible, unlike Gone, still reserves the transfer area's space.
            if (!string.IsNullOrEmpty (wayOption.TransitRouteName))
            {
                wayOptionHolder.TransitRouteNumber.Text = wayOption.TransitRouteName;

                resource = wayOption.TransitRouteType == RouteType.TROLLEYBUS ? 
                    Resource.Mipmap.trolley : Resource.Mipmap.bus;

                wayOptionHolder.TransitRouteNumber.SetCompoundDrawablesWithIntrinsicBounds(resource, 0, 0, 0);

                wayOptionHolder.TransitLayout.Visibility = ViewStates.Visible;
            }
            else wayOptionHolder.TransitLayout.Visibility = ViewStates.Invisible;

            // Length is divided by 1000 and shown to one decimal, so 2350 gives "(2.4 km)" with
            // the localized unit. The float cast keeps the fraction.
            wayOptionHolder.Distance.Text = string.Format("({0:0.0} {1})",
                (float)wayOption.Length/1000, Context.Resources.GetString(Resource.String.km));
        }

        public override int ItemCount
        {
            get { return Items.Count; }
        }



        public class WayOptionViewHolder : RecyclerView.ViewHolder
        {
            public TextView RouteNumber { get; set; }
            public LinearLayout TransitLayout { get; set; }
            public TextView TransitRouteNumber { get; set; }
            public TextView Distance { get; set; }

            /// <summary>
            /// The child views are looked up once per holder, not on every bind. A missing id
            /// leaves its property null.
            /// </summary>
            public WayOptionViewHolder(View view) : base(view)
            {
                RouteNumber = view.FindViewById<TextView>(Resource.Id.routeNumber);
                TransitLayout = view.FindViewById<LinearLayout>(Resource.Id.transitLayout);
                TransitRouteNumber = view.FindViewById<TextView>(Resource.Id.transitRouteNumber);
                Distance = view.FindViewById<TextView>(Resource.Id.distance);
            }
        }
    }
}

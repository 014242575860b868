/*
 * Shows a list of routes as text badges in a RecyclerView, with selected routes drawn on a
 * different background. The adapter keeps the caller's list itself rather than a copy, so both
 * sides share the same RouteView objects. ToggleSelected flips one item's Selected flag and asks
 * the view to rebind that row. OnBindViewHolder then picks the matching drawable for that flag.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using TalteTor.Client.Models;

namespace TalteTor.Adapters
{
    public class StopRouteRecyclerAdapter : RecyclerView.Adapter
    {
        private List<RouteView> Items { get; set; }
        private Context Context { get; set; }
        private Drawable RouteDrawable { get; set; }
        private Drawable SelectedRouteDrawable { get; set; }

        public StopRouteRecyclerAdapter(Context context, List<RouteView> routes) : base()
        {
            Context = context;
            Items = routes;
            // Both shapes are loaded once here, so each bind only clones one and needs no resource
            // lookup.
            RouteDrawable = ContextCompat.GetDrawable(Context, Resource.Drawable.stop_route_shape);
            SelectedRouteDrawable = ContextCompat.GetDrawable(Context, Resource.Drawable.stop_route_selected_shape);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var v = LayoutInflater.From(parent.Context)
                                  .Inflate(Resource.Layout.route_stop_list_item, parent, false);

            return new RouteViewHolder(v);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {            
            RouteView routeView = Items[position];
            RouteViewHolder routeViewHolder = holder as RouteViewHolder;

            routeViewHolder.NumberView.Text = routeView.Name;

            // Each badge gets a drawable of its own: one drawable has one size and one view to
            // redraw.
            if (routeView.Selected)
                routeViewHolder.NumberView.Background = SelectedRouteDrawable.GetConstantState().NewDrawable();
            else
                routeViewHolder.NumberView.Background = RouteDrawable.GetConstantState().NewDrawable();
        }

        public override int ItemCount
        {
            get { return Items.Count; }
        }

        public void ToggleSelected(int position)
        {
            // Positions outside 0..Count-1 are ignored, so a stale index such as -1
            // (RecyclerView's no-position value) leaves the list and view untouched.
            if (position > -1 && position < Items.Count)
            {
                Items[position].Selected = !Items[position].Selected;
                NotifyItemChanged(position);
            }
        }


        public class RouteViewHolder : RecyclerView.ViewHolder
        {            
            public TextView NumberView { get; set; }

            public RouteViewHolder(View view) : base(view)
            {
                // The inflated layout root itself must be a TextView; otherwise the as-cast yields
                // null and binding fails on NumberView.
                NumberView = view as TextView;
            }
        }
    }
}

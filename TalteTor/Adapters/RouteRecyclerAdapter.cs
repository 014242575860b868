/*
 * Lists RouteView rows, each showing a name, two end stops, a selection check box and a colour
 * dot, and filters them through the nested RouteViewFilter. OriginalItems holds the full list and
 * Items holds the visible subset. Filtering reads OriginalItems, and PublishResults replaces Items
 * and then redraws. A click on a colour dot reports the row's position in the current Items to a
 * listener set with SetOnColorButtonClickListener, passing null as the dialog argument. After
 * filtering, positions refer to the filtered list rather than to OriginalItems.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using TalteTor.Client.Models;
using TalteTor.UIHelpers;
using System;
using System.Collections.Generic;
using System.Linq;


namespace TalteTor.Adapters
{
    public class RouteRecyclerAdapter : RecyclerView.Adapter, IFilterable
    {
        private Context Context;

        private List<RouteView> Items { get; set; }

        /// <summary>
        /// This is the unfiltered source for every filter pass. In the list-taking constructor it
        /// starts as the same list object as Items, until PublishResults assigns a new list to
        /// Items.
        /// </summary>
        private List<RouteView> OriginalItems { get; set; }

        private Android.Content.IDialogInterfaceOnClickListener ColorClickListener { get; set; }

        /// <summary>
        /// When true, each row's check box is made visible; otherwise it keeps the layout's own
        /// visibility.
        /// </summary>
        private bool Selectable { get; set; }

        public RouteRecyclerAdapter() : base()
        {
            Items = new List<RouteView>();
            OriginalItems = new List<RouteView>();
            this.Filter = new RouteViewFilter(this);
        }

        public RouteRecyclerAdapter(Context context, List<RouteView> routes, bool selectable = false) : base()
        {
            Items = routes;
            OriginalItems = routes;
            Selectable = selectable;
            this.Filter = new RouteViewFilter(this);
            Context = context; 
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.route_list_item, parent, false);
            return new RouteViewHolder(view, Selectable);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            RouteView route = Items[position];
            RouteViewHolder view = holder as RouteViewHolder;
            view.NumberView.Text = route.Name;
            view.EndStopAView.Text = route.StartStopName;
            view.EndStopBView.Text = route.EndStopName;
            view.SelectedView.Checked = route.Selected;
            // The Tag carries the position to the single shared click handler. The handler is
            // removed before it is added so that a rebound, recycled row is subscribed only once
            // and a click fires once.
            view.ColorButton.Tag = position;
            view.ColorButton.Click -= ColorButton_Click;
            view.ColorButton.Click += ColorButton_Click;

            // Mutated, so colouring this dot leaves the other rows' dots as they are.
            Drawable drawable = ContextCompat.GetDrawable(Context, Resource.Drawable.circle_shape).Mutate();
            // Each dot is a 24×24 pixel circle tinted from route.Color, an int colour value.
            drawable.SetBounds(0, 0, 24, 24);
            (drawable as GradientDrawable).SetColor(new Color(route.Color));
            view.ColorButton.SetImageDrawable(drawable);
            view.ColorButton.SetScaleType(ImageView.ScaleType.Center);
            view.ColorButton.SetPadding(0, 0, 0, 48);

        }

        private void ColorButton_Click(object sender, EventArgs e)
        {
            if (ColorClickListener != null)
            {
                // The bounds check drops clicks whose stored position no longer falls inside the
                // current Items, for example after a filter has shortened the list.
                int pos = (int)(sender as View).Tag;
                if (pos > -1 && pos < ItemCount)
                {
                    ColorClickListener.OnClick(null, pos);
                }
            }

        }

        public override int ItemCount => Items.Count;

        public class RouteViewHolder : RecyclerView.ViewHolder
        {
            public TextView NumberView { get; set; }

            public TextView EndStopAView { get; set; }

            public TextView EndStopBView { get; set; }

            public CheckBox SelectedView { get; set; }

            public ImageView ColorButton { get; set; }

            public RouteViewHolder(View view, bool selectable = false) : base(view)
            {
                NumberView = view.FindViewById<TextView>(Resource.Id.routeNumber);
                EndStopAView = view.FindViewById<TextView>(Resource.Id.endStopA);
                EndStopBView = view.FindViewById<TextView>(Resource.Id.endStopB);
                SelectedView = view.FindViewById<CheckBox>(Resource.Id.selected);
                ColorButton = view.FindViewById<ImageView>(Resource.Id.colorButton);
                if (selectable)
                    SelectedView.Visibility = ViewStates.Visible;
            }

        }

        /// <summary>
        /// Returns null for a position at or past the end of the visible Items.
        /// </summary>
        public RouteView GetItem(int position)
        {
            if (position < Items.Count)
            {
                return Items[position];
            }

            return null;
        }

        public void SetOnColorButtonClickListener(IDialogInterfaceOnClickListener listener)
        {
            ColorClickListener = listener;
        }

        public Filter Filter { get; private set; }

        public class RouteViewFilter : Filter
        {
            /// <summary>
            /// Passing this exact string as the constraint keeps only routes marked Selected,
            /// instead of matching by name.
            /// </summary>
            public static string SELECTED_ROUTES_ONLY = "SELECTED_ROUTES";

            private readonly RouteRecyclerAdapter adapter;
            public RouteViewFilter(RouteRecyclerAdapter adapter)
                : base()
            {
                this.adapter = adapter;
            }

            /// <summary>
            /// This builds the result set from OriginalItems, so successive filters never narrow an
            /// already filtered list.
            /// </summary>
            protected override FilterResults PerformFiltering(Java.Lang.ICharSequence constraint)
            {
                var returnObj = new FilterResults();
                var results = new List<RouteView>();
                // If no original list was ever set, the current Items serve as the source.
                if (adapter.OriginalItems == null)
                    adapter.OriginalItems = adapter.Items;

                // A null constraint lists every route.
                string filterString = constraint?.ToString();
                // A null or empty source gives zero results whatever the constraint is.
                if (adapter.OriginalItems != null && adapter.OriginalItems.Any())
                {
                    if (filterString == SELECTED_ROUTES_ONLY)
                    {
                        results.AddRange(adapter.OriginalItems.Where(routeView => routeView.Selected));
                    }
                    else if (filterString != null)
                    {
                        // Name and query are both lowercased, so "32a" and "32A" find the same
                        // routes.
                        results.AddRange(adapter.OriginalItems.Where(routeView => routeView.Name.ToLower().Contains(filterString.ToLower())));
                    }
                    else
                    {
                        // Any null constraint, which includes a missing query, reaches this
                        // branch.
                        results.AddRange(adapter.OriginalItems);
                    }
                }

                // FilterResults carries Java objects, so each RouteView is wrapped with
                // ToJavaObject and packed into a Java array. PublishResults unwraps them again.
                returnObj.Values = Java.Lang.Object.FromArray(results.Select(r => r.ToJavaObject()).ToArray());
                returnObj.Count = results.Count;

                constraint?.Dispose();

                return returnObj;
            }

            /// <summary>
            /// This runs on the UI thread after PerformFiltering and turns the wrapped array back
            /// into RouteView objects, which become the new Items while OriginalItems stays
            /// untouched.
            /// </summary>
            protected override void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results)
            {
                using (var values = results.Values)
                    adapter.Items = values.ToArray<Java.Lang.Object>().Select(r => r.ToNetObject<RouteView>()).ToList();

                // The whole list is redrawn because the filtered set can differ from the old one
                // in any row.
                adapter.NotifyDataSetChanged();
                constraint?.Dispose();
                results.Dispose();
            }
        }


    }



}

/*
 * Lists routes in a RecyclerView in one of two modes. As a picker, each tap cycles a route through
 * selection states and reports them to RoutesSelectActivity; as a browser, a tap opens
 * RouteActivity for that route. The fragment and its adapter share one Routes list, which
 * SetRoutes refills in place and then refilters. A color-button click from the adapter arrives
 * through OnClick and opens a color picker, and a changed color is applied to the item, redrawn
 * and saved to the database.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;

using TalteTor.Adapters;
using Android.Content;
using TalteTor.Client.Models;
using System;
using TalteTor.Helpers;
using TalteTor.UIHelpers;

namespace TalteTor.Fragments
{
    /// <summary>
    /// A fragment containing a recycler view.
    /// </summary>
    public class RouteRecyclerFragment : Fragment, IDialogInterfaceOnClickListener
    {
        #region Properties

        private RouteRecyclerAdapter Adapter { get; set; }
        private List<RouteView> Routes { get; set; }
        private int Type { get; set; }
        private bool Selectable { get; set; }
        private RouteView Route { get; set; }

        #endregion Properties

        /// <summary>
        /// Lets the platform re-create the fragment; Type and Selectable then keep their default
        /// values, so the list is not selectable.
        /// </summary>
        public RouteRecyclerFragment() { }

        public RouteRecyclerFragment(int routeType, bool selectable) : base()
        {
            this.Type = routeType;
            this.Selectable = selectable;
        }

        #region Life Cycle

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            this.RetainInstance = true;

            this.Routes = new List<RouteView>();
            // The adapter receives the same list object that SetRoutes later clears and refills,
            // so that object must not be replaced afterwards.
            this.Adapter = new RouteRecyclerAdapter(this.Activity, this.Routes, this.Selectable);
            this.Adapter.SetOnColorButtonClickListener(this);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.route_recycler_fragment, container, false) as RecyclerView;

            view.SetLayoutManager(new LinearLayoutManager(view.Context));
            view.SetAdapter(this.Adapter);

            view.SetItemClickListener((rv, position, itemView) => {

                RouteView route = this.Adapter.GetItem(position);

                // Each tap moves the route one step: from unselected to selected in direction 0,
                // then to selected in direction 1, then back to unselected with direction reset to
                // 0.
                if (this.Selectable)
                {
                    bool isSelected = route.Selected;
                    int direction = route.Direction;

                    if (route.Selected)
                    {
                        if (route.Direction == 0)
                        {
                            direction = 1;
                        }
                        else
                        {
                            direction = 0;
                            isSelected = false;
                        }
                    }
                    else
                    {
                        direction = 0;
                        isSelected = true;
                    }

                    // The activity can refuse the new state; only an accepted change is written to
                    // the item and redrawn.
                    if (((RoutesSelectActivity)this.Activity).OnRouteStateChanged(route.Id, isSelected, direction))
                    {
                        route.Direction = direction;
                        route.Selected = isSelected;


                        this.Adapter.NotifyItemChanged(position);
                    }

                    return;
                }

                var intent = new Intent(itemView.Context, typeof(RouteActivity));
                intent.PutExtra("Route", route);
                // Request code 0 marks this launch in the fragment's result callback.
                this.StartActivityForResult(intent, 0);
            });

            return view;
        }

        #endregion Life Cycle

        #region Helpers

        public void SetRoutes(IEnumerable<RouteView> routes)
        {
            // Clearing and refilling keeps the list object the adapter already holds.
            if (this.Routes == null)
                this.Routes = new List<RouteView>();
            else
                this.Routes.Clear();

            this.Routes.AddRange(routes);

            if (this.Adapter != null)
            {
                // A filter that ran before left the adapter its own list, so it runs again over the new routes.
                this.Adapter.Filter.InvokeFilter(string.Empty);
            }
        }

        public void InvokeFilter(string filter)
        {
            // Does nothing before OnCreate, when there is no adapter yet, or when the filter is
            // null.
            if (this.Adapter != null && this.Adapter.Filter != null && filter != null)
            {
                this.Adapter.Filter.InvokeFilter(filter);
            }
        }

        private void DisplayColorDialog()
        {
            if (this.Route != null)
            {
                var customColorDialogFragment = new ColorPickerDialogFragment(this.Activity, ColorSwatch.Instance.Colors, new Android.Graphics.Color(Route.Color), this.Route.Name);
                customColorDialogFragment.Dismissed += ColorDialog_Dismissed;
                customColorDialogFragment.Show(this.Activity.SupportFragmentManager, "ColorPickerDialog");
            }
        }

        private void ColorDialog_Dismissed(object sender, DialogEventArgs args)
        {
            var color = args.Color.ToArgb();
            // Closing with the same color does nothing and leaves Route set. A real change updates
            // the item, redraws the list, saves the color and only then clears Route.
            if (this.Route != null && this.Route.Color != color)
            {
                this.Route.Color = color;
                this.Adapter.NotifyDataSetChanged();

                DatabaseRepository.Instance.UpdateRouteColor(this.Route.Id, color);
                this.Route = null;
            }
        }

        #endregion Helpers

        #region IDialogInterfaceOnClickListener

        public void OnClick(IDialogInterface dialog, int which)
        {
            // which is treated as an adapter position, and that route is remembered for the
            // dismiss handler.
            this.Route = this.Adapter.GetItem(which);
            this.DisplayColorDialog();
        }

        #endregion IDialogInterfaceOnClickListener

        #region External Interfaces

        public void NotifyDataSetChanged(RouteView route)
        {
            if (this.Adapter != null && route != null)
            {
                // Copies only the color into the entry with the same Id; the list is redrawn even
                // when no entry matches.
                int index = this.Routes.FindIndex(r => r.Id == route.Id);
                if (index > -1)
                {
                    this.Routes[index].Color = route.Color;
                }

                this.Adapter.NotifyDataSetChanged();
            }
        }

        #endregion External Interfaces
    }
}

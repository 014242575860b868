/*
 * Shows the card types defined in resources as rows of a coloured circle and a name, with a check
 * mark on the selected row. The constructor reads the name and colour arrays once and pairs them
 * by index. Binding colours each row's circle, adds or clears the check mark by comparing the
 * position with SelectedIndex, and sets the name.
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

namespace TalteTor.Adapters
{
    /// <summary>
    /// Lists card types from resources with a coloured circle and a check mark on the selected one.
    /// </summary>
    public class CardTypeRecyclerAdapter : RecyclerView.Adapter
    {
        private List<Color> Colors { get; set; }

        private string[] Items { get; set; }

        private Context Context { get; set; }

        /// <summary>
        /// Public and settable, but nothing here refreshes the rows when it changes, so callers
        /// must notify the adapter before the check mark moves.
        /// </summary>
        public int SelectedIndex { get; set; }

        public CardTypeRecyclerAdapter(CARD_TYPE type, Context context)
        {
            Items = context.Resources.GetStringArray(Resource.Array.CardTypeNames);
            Colors = new List<Color>();
            // Resource colours arrive as packed ARGB integers, and each is wrapped in a Color.
            foreach (int color in context.Resources.GetIntArray(Resource.Array.CardTypeColors))
            {
                Colors.Add(new Android.Graphics.Color(color));
            }

            // Guarantees at least one colour so Colors[0] in binding never throws.
            if (Colors.Count == 0)
            {
                Colors.Add(new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.colorLightGray)));
            }

            // A negative type value passes the range check below unchanged, so no row then shows
            // the check mark.
            Context = context;
            // An out-of-range type selects index 0.
            SelectedIndex = (int)type < Items.Length ? (int)type : 0;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.card_type_list_item, parent, false);
            return new CardTypeViewHolder(view);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Types without their own colour reuse the first colour.
            var color = Colors.Count > position ? Colors[position] : Colors[0];
            // The row's circle background must be a GradientDrawable; otherwise the cast below
            // yields null and setting its colour throws.
            CardTypeViewHolder view = holder as CardTypeViewHolder;
            (view.ColorImageView.Background as GradientDrawable).SetColor(color);
            if (position == SelectedIndex)
            {
                view.ColorImageView.SetImageDrawable(ContextCompat.GetDrawable(Context, Resource.Mipmap.ic_done_white_24dp));
            }
            else if (view.ColorImageView.Drawable != null)
            {
                // A recycled row may still hold the check mark from a previously selected row, so
                // it is cleared here.
                view.ColorImageView.SetImageDrawable(null);
            }

            view.NameTextView.Text = Items[position];
        }

        /// <summary>
        /// The row count follows the names array, so colours beyond its length are never shown.
        /// </summary>
        public override int ItemCount => Items.Length;

        public class CardTypeViewHolder : RecyclerView.ViewHolder
        {
            public ImageView ColorImageView { get; set; }

            public TextView NameTextView { get; set; }

            public CardTypeViewHolder(View view) : base(view)
            {
                ColorImageView = view.FindViewById<ImageView>(Resource.Id.color);
                NameTextView = view.FindViewById<TextView>(Resource.Id.name);
            }



        }



    }



}

/*
 * Shows a palette of colours as circular swatches and puts a check icon on the selected one. The
 * constructor finds the index of the selected colour. OnCreateViewHolder builds each swatch as an
 * ImageView with a circle drawable as its background, and OnBindViewHolder tints that background
 * and sets or clears the check. SelectedIndex is public, so callers can change it, but this class
 * doesn't refresh the rows when it changes.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;

namespace TalteTor.Adapters
{
    public class ColorRecyclerAdapter : RecyclerView.Adapter
    {
        private List<Color> Items { get; set; }

        private Context Context { get; set; }

        public int SelectedIndex { get; set; }

        public ColorRecyclerAdapter(List<Color> colors, Color selected, Context context)
        {
            // A null list becomes an empty one, so ItemCount is 0 rather than throwing.
            Items = colors != null ? colors : new List<Color>();
            Context = context;

            // SelectedIndex stays -1 when the selected colour isn't in the list, so no swatch is
            // checked; if the colour appears more than once, the first match wins.
            SelectedIndex = -1;
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i].Equals(selected))
                {
                    SelectedIndex = i;
                    break;
                }
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            ImageView imgView = new ImageView(parent.Context);
            // GetDimension returns pixels, which are truncated to an int; the margins of 8 are raw
            // pixels, not dp.
            int dimension = (int)Context.Resources.GetDimension(Resource.Dimension.color_item_form_size);
            var layoutParams = new LinearLayout.LayoutParams(dimension, dimension);
            layoutParams.SetMargins(8, 8, 8, 8);
            imgView.LayoutParameters = layoutParams;

            // Mutated, so each circle keeps the colour it is bound to.
            Drawable drawable = ContextCompat.GetDrawable(Context, Resource.Drawable.circle_shape).Mutate();
            // Before API 16 the Background setter isn't available, so the older
            // SetBackgroundDrawable call is used there.
            if (Android.OS.Build.VERSION.SdkInt < Android.OS.BuildVersionCodes.JellyBean)
            {
                imgView.SetBackgroundDrawable(drawable);
            }
            else
            {
                imgView.Background = drawable;
            }

            return new ColorViewHolder(imgView);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var color = Items[position];
            ColorViewHolder view = holder as ColorViewHolder;
            (view.ColorImageView.Background as GradientDrawable).SetColor(color);

            // The check mark is drawn as the image on top of the tinted background. Rows that
            // aren't selected clear any image they had, which matters when a view that was
            // previously checked gets recycled.
            if (position == SelectedIndex)
            {
                view.ColorImageView.SetImageDrawable(ContextCompat.GetDrawable(Context, Resource.Mipmap.ic_done_white_24dp));
            }
            else if (view.ColorImageView.Drawable != null)
            {
                view.ColorImageView.SetImageDrawable(null);
            }
        }

        public override int ItemCount => Items.Count;

        public class ColorViewHolder : RecyclerView.ViewHolder
        {
            public ImageView ColorImageView { get; set; }

            public ColorViewHolder(View view) : base(view)
            {
                // The view is the bare ImageView that OnCreateViewHolder creates, so this cast
                // finds the swatch directly.
                ColorImageView = view as ImageView;
            }

        }



    }



}

/*
 * Renders a list of SettingView items using one of four row layouts, chosen by the item's
 * SettingType: seek bar, colour swatch, switch, or plain text. GetItemViewType exposes that type
 * as an int, so RecyclerView asks OnCreateViewHolder for the matching holder, and OnBindViewHolder
 * picks its branch from the holder's ItemViewType. Seek bar and switch rows write the user's
 * changes back into SettingView.Value as strings, through shared handlers that find the row by the
 * view's Tag. Colour and text rows only display their values. Callers read the edited settings
 * back through GetItem.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using TalteTor.Client.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalteTor.Adapters
{
    public class SettingRecyclerAdapter : RecyclerView.Adapter
    {
        private List<SettingView> Items { get; set; }

        private Context Context { get; set; }

        public SettingRecyclerAdapter(List<SettingView> settings)
        {
            // The list is kept by reference, so values written by the row handlers land in the
            // same SettingView objects the caller passed in.
            Items = settings;
        }

        public override int GetItemViewType(int position)
        {
            // The enum value doubles as the view type; any value other than the three handled
            // types falls through to the plain text layout.
            return (int)Items[position].Type;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Each type gets its own layout and holder, and every other type uses
            // setting_list_item with SettingViewHolder.
            if (viewType == (int)SettingType.SeekBar)
            {
                View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.setting_seekbar_list_item, parent, false);
                return new SettingSeekBarViewHolder(view);
            }
            else if (viewType == (int)SettingType.Color)
            {
                View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.setting_color_list_item, parent, false);
                return new SettingColorViewHolder(view);
            }
            else if (viewType == (int)SettingType.Switch)
            {
                View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.setting_switch_list_item, parent, false);
                return new SettingSwitchViewHolder(view);
            }
            else
            {
                View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.setting_list_item, parent, false);
                return new SettingViewHolder(view);
            }

            
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            SettingView settingView = Items[position];
            // The branch follows the holder's view type, which matches the item's Type because the
            // holder was created from GetItemViewType.
            if (holder.ItemViewType == (int)SettingType.SeekBar)
            {
                SettingSeekBarViewHolder view = holder as SettingSeekBarViewHolder;
                view.CaptionView.Text = settingView.Caption;
                // IconId becomes the caption's left drawable; passing 0 for the other sides leaves
                // them empty.
                view.CaptionView.SetCompoundDrawablesWithIntrinsicBounds(settingView.IconId, 0, 0, 0);
                // Unparsable values show the 100 default.
                int progress;
                if (!int.TryParse(settingView.Value, out progress))
                    progress = 100;
                // The tag is set before the progress, so the change it raises is written to this
                // row's setting, not to the one the recycled view showed before.
                view.ValueView.Tag = position;
                view.ValueView.Progress = progress;
                // A holder is bound many times, so the handler is removed before it is added to
                // keep exactly one subscription.
                view.ValueView.ProgressChanged -= ValueView_ProgressChanged;
                view.ValueView.ProgressChanged += ValueView_ProgressChanged;
            }
            else if (holder.ItemViewType == (int)SettingType.Color)
            {
                SettingColorViewHolder view = holder as SettingColorViewHolder;
                view.CaptionView.Text = settingView.Caption;
                view.CaptionView.SetCompoundDrawablesWithIntrinsicBounds(settingView.IconId, 0, 0, 0);

                int color;
                // Value holds a colour as a signed ARGB int; for example "-65536" is 0xFFFF0000,
                // opaque red. A value that doesn't parse shows iconColorDark instead.
                if (int.TryParse(settingView.Value, out color))
                {
                    (view.ValueView.Background as GradientDrawable).SetColor(new Android.Graphics.Color(color));
                }
                else
                {
                    (view.ValueView.Background as GradientDrawable).SetColor(ContextCompat.GetColor(view.ValueView.Context, Resource.Color.iconColorDark));
                }
            }
            else if (holder.ItemViewType == (int)SettingType.Switch)
            {
                SettingSwitchViewHolder view = holder as SettingSwitchViewHolder;
                view.CaptionView.Text = settingView.Caption;
                view.CaptionView.SetCompoundDrawablesWithIntrinsicBounds(settingView.IconId, 0, 0, 0);

                bool val;
                // The tag lets the shared handler find which setting changed; it is set before the
                // state, so the change that raises is written to this row's setting.
                view.ValueView.Tag = position;
                // If Value doesn't parse as a bool, the switch keeps whatever checked state the
                // view already had.
                if (bool.TryParse(settingView.Value, out val))
                    view.ValueView.Checked = val;
                view.ValueView.CheckedChange -= ValueView_CheckedChange;
                view.ValueView.CheckedChange += ValueView_CheckedChange;
            }
            else
            {
                SettingViewHolder view = holder as SettingViewHolder;
                view.CaptionView.Text = settingView.Caption;
                view.CaptionView.SetCompoundDrawablesWithIntrinsicBounds(settingView.IconId, 0, 0, 0);
                // Plain rows show the raw Value string unchanged.
                view.ValueView.Text = settingView.Value;
            }
        }

        private void ValueView_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {

            // Reads the row position stored at bind time. The type check skips the write if the
            // item now at that position isn't a switch setting.
            int pos = (int)(sender as View).Tag;
            if (pos > -1 && pos < ItemCount && Items[pos].Type == SettingType.Switch)
            {
                // Stored as "True" or "False", which bool.TryParse reads back on the next bind.
                Items[pos].Value = e.IsChecked.ToString();
            }
        }

        private void ValueView_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
        {
            // Uses the same Tag scheme as the switch handler, but only writes to seek bar
            // settings.
            int pos = (int)(sender as View).Tag;
            if (pos > -1 && pos < ItemCount && Items[pos].Type == SettingType.SeekBar)
            {
                // Progress is stored as a decimal string, for example "75", which int.TryParse
                // reads back on the next bind.
                Items[pos].Value = e.Progress.ToString();
            }
        }

        public override int ItemCount => Items.Count;

        /// <summary>
        /// Returns null for a position at or past the end of the list, and otherwise the live item,
        /// including any edits.
        /// </summary>
        public SettingView GetItem(int position)
        {
            if (position < Items.Count)
            {
                return Items[position];
            }

            return null;
        }



        public class SettingViewHolder : RecyclerView.ViewHolder
        {
            public TextView CaptionView { get; set; }

            public TextView ValueView { get; set; }

                        

            public SettingViewHolder(View view) : base(view)
            {
                CaptionView = view.FindViewById<TextView>(Resource.Id.caption);
                ValueView = view.FindViewById<TextView>(Resource.Id.value);
            }

        }

        public class SettingColorViewHolder : RecyclerView.ViewHolder
        {
            public TextView CaptionView { get; set; }

            /// <summary>
            /// Typed as a plain View; binding expects its background to be a GradientDrawable,
            /// which gets tinted with the setting's colour.
            /// </summary>
            public View ValueView { get; set; }

            public SettingColorViewHolder(View view) : base(view)
            {
                CaptionView = view.FindViewById<TextView>(Resource.Id.caption);
                ValueView = view.FindViewById<View>(Resource.Id.value);
            }

        }

        public class SettingSeekBarViewHolder : RecyclerView.ViewHolder
        {
            public TextView CaptionView { get; set; }

            public SeekBar ValueView { get; set; }

            public SettingSeekBarViewHolder(View view) : base(view)
            {
                CaptionView = view.FindViewById<TextView>(Resource.Id.caption);
                ValueView = view.FindViewById<SeekBar>(Resource.Id.value);
            }

        }

        public class SettingSwitchViewHolder : RecyclerView.ViewHolder
        {
            public TextView CaptionView { get; set; }

            public Android.Support.V7.Widget.SwitchCompat ValueView { get; set; }

            public SettingSwitchViewHolder(View view) : base(view)
            {
                CaptionView = view.FindViewById<TextView>(Resource.Id.caption);
                ValueView = view.FindViewById<Android.Support.V7.Widget.SwitchCompat>(Resource.Id.value);
            }

        }




    }



}

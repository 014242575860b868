/*
 * Lets the user pick a color from a six-column grid and hands the choice back through the
 * Dismissed event. The dialog's icon is a circle tinted with the current choice. It is loaded
 * before the grid is set up, so setup can tint it with the starting color, and each tap retints
 * it. A tap only moves the highlight and updates SelectedColor; the event fires only when Done is
 * pressed, and Cancel closes without it. When a context is passed, the title and button labels are
 * read through it instead of through the activity.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Support.V7.App;
using Android.Widget;
using Android.Gms.Maps.Model;
using Android.Support.V4.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using TalteTor.UIHelpers;
using Android.Support.V7.Widget;
using TalteTor.Adapters;
using Android.Content;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace TalteTor.Fragments
{
    /// <summary>
    /// Carries the color confirmed with Done.
    /// </summary>
    public class DialogEventArgs : EventArgs
    {
        public Color Color { get; set; }
        public DialogEventArgs() : base()
        {
        }
    }

    public class ColorPickerDialogFragment : BaseDialogFragment
    {
        ColorRecyclerAdapter Adapter { get; set; }

        List<Color> Colors { get; set; }
        Color SelectedColor { get; set; }

        string Title { get; set; }
        Drawable iconDrawable;

        Context LocalizedContext { get; set; }

        public event DialogEventHandler Dismissed;

        public ColorPickerDialogFragment() : base()
        {
        }

        /// <summary>
        /// A null or empty title falls back to the choose_color string.
        /// </summary>
        public ColorPickerDialogFragment(Context context, List<Color> colors, Color selectedColor, string title = null)
        {
            LocalizedContext = context;
            SelectedColor = selectedColor;
            Colors = colors;
            Title = title;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            using (var builder = new AlertDialog.Builder(Activity, Resource.Style.AlertDialogCustom))
            {
                    var view = Activity.LayoutInflater.Inflate(Resource.Layout.color_picker_dialog, null);

                    iconDrawable = ContextCompat.GetDrawable(Activity, Resource.Drawable.circle_shape);

                    var items = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);
                    SetupRecyclerView(items);

                    builder.SetIcon(iconDrawable);

                    if (string.IsNullOrEmpty(Title))
                    {
                        if (LocalizedContext != null)
                        {
                            builder.SetTitle(LocalizedContext.GetString(Resource.String.choose_color));
                        }
                        else
                        {
                            builder.SetTitle(Resource.String.choose_color);
                        }
                    }
                    else
                    {
                        builder.SetTitle(Title);
                    }
                    builder.SetView(view);
                    // The two branches differ only in where the button text comes from: string
                    // lookups through the given context, or resource ids resolved by the builder
                    // against the activity.
                    if (LocalizedContext != null)
                    {
                        builder.SetNegativeButton(LocalizedContext.GetString(Resource.String.cancel), (a, b) =>
                        {
                            Dismiss();
                        });
                        builder.SetPositiveButton(LocalizedContext.GetString(Resource.String.done), (a, b) =>
                        {
                            Dismiss();
                            // Dismiss runs before the event, so handlers see a dialog that is
                            // already closing.
                            Dismissed?.Invoke(this, new DialogEventArgs() { Color = SelectedColor });
                        });
                    }
                    else
                    {
                        builder.SetNegativeButton(Resource.String.cancel, (a, b) =>
                        {
                            Dismiss();
                        });
                        builder.SetPositiveButton(Resource.String.done, (a, b) =>
                        {
                            Dismiss();
                            Dismissed?.Invoke(this, new DialogEventArgs() { Color = SelectedColor });
                        });
                    }

                    return builder.Create();

            }
        }

        void SetupRecyclerView(RecyclerView recyclerView)
        {
            recyclerView.SetLayoutManager(new GridLayoutManager(Activity, 6, GridLayoutManager.Vertical, false));
            Adapter = new ColorRecyclerAdapter(Colors, SelectedColor, Activity);
            recyclerView.SetAdapter(Adapter);

            // A negative SelectedIndex means the adapter marked no row, so the icon keeps the
            // drawable's own color.
            if (Adapter.SelectedIndex > -1 && iconDrawable != null)
            {
                // The cast assumes the circle_shape drawable is a shape drawable; any other resource
                // type throws here.
                var gradientDrawable = (GradientDrawable)iconDrawable;
                gradientDrawable.SetColor((int)Colors[Adapter.SelectedIndex]);
            }

            recyclerView.SetItemClickListener((rv, position, view) =>
            {
                // Both the old and the new row are redrawn so the highlight moves: picking row 4
                // after row 1 refreshes rows 1 and 4, and with no earlier pick (-1) only the new
                // row is refreshed.
                var lastPosition = Adapter.SelectedIndex;
                Adapter.SelectedIndex = position;

                if (lastPosition > -1)
                {
                    Adapter.NotifyItemChanged(lastPosition);
                }
                Adapter.NotifyItemChanged(position);

                // Colors is indexed by the same position as the adapter rows, so the list must
                // match what the adapter shows.
                SelectedColor = Colors[position];
                var gradientDrawable = (GradientDrawable)iconDrawable;
                gradientDrawable.SetColor((int)SelectedColor);

            });
        }
    }
}

/*
 * Builds a single-choice alert dialog whose items come from one of three sources, tried in order
 * by OnCreateDialog: an ArrayAdapter over a string array, an explicit string array, or a
 * string-array resource id. LoadFromResources resolves the title and the cancel label from
 * resources, and the constructors call it when they are given a context. Every item tap reports
 * the dialog id and the tapped index to the listener and then dismisses; the cancel button only
 * dismisses and never calls the listener.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Support.V7.App;
using Android.Widget;
using System;

using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace TalteTor.Fragments
{
    public class SingleChoiceDialogFragment : BaseDialogFragment
    {
        #region Constructors

        /// <summary>
        /// Used by the platform to re-create the fragment; such an instance has none of the fields
        /// set.
        /// </summary>
        public SingleChoiceDialogFragment() { }

        public SingleChoiceDialogFragment(int dialogId, int titleResId, int itemsResId, int choice, ISingleChoiceDialogListener listener, Context context)
        {
            DialogId = dialogId;
            DialogListener = listener;
            TitleId = titleResId;
            ItemsId = itemsResId;
            SelectedItemIndex = choice;
            // Without a context, the title, cancel label and items stay unset until
            // LoadFromResources is called, and OnCreateDialog then reads the list straight from
            // ItemsId.
            if (context != null)
            {
                LoadFromResources(context.Resources);
            }
        }

        /// <summary>
        /// With initAdapter the items appear as a plain list whose taps report at once, and
        /// SelectedItemIndex is not shown.
        /// </summary>
        public SingleChoiceDialogFragment(int dialogId, int titleResId, string[] items, bool initAdapter, int choice, ISingleChoiceDialogListener listener, Context context)
        {
            DialogId = dialogId;
            DialogListener = listener;
            TitleId = titleResId;
            SelectedItemIndex = choice;
            if (initAdapter)
            {
                // This path uses context with no null check, so a context is required when
                // initAdapter is true.
                Adapter = new ArrayAdapter<string>(context, Resource.Layout.simple_list_item, items);
                LoadFromResources(context.Resources);
            }
            else
            {
                Items = items;
                if (context != null)
                {
                    LoadFromResources(context.Resources);
                }
            }
        }

        #endregion Constructors

        #region Properties

        private ISingleChoiceDialogListener DialogListener { get; set; }
        private int DialogId { get; set; }
        private int TitleId { get; set; }
        private int ItemsId { get; set; }
        private int SelectedItemIndex { get; set; }
        private string Title { get; set; }
        private string NegativeLabel { get; set; }
        private string[] Items { get; set; }

        #endregion Properties

        public IListAdapter Adapter { get; private set; }

        #region Helpers

        public void LoadFromResources(Resources res)
        {
            if (res != null)
            {
                // A TitleId of 0 or less gives an empty title, which OnCreateDialog leaves off the
                // dialog.
                Title = (TitleId > 0) ? res.GetString(TitleId) : string.Empty;
                NegativeLabel = res.GetString(Resource.String.cancel);
                // Filling Items here makes OnCreateDialog take the Items branch rather than the
                // resource-id branch.
                if (ItemsId > 0)
                {
                    Items = res.GetStringArray(ItemsId);
                }
            }
        }

        #endregion Helpers

        #region DialogFragment Overrides

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // The builder is disposed when this block ends, after the dialog has been created from
            // it.
            using (var builder = new AlertDialog.Builder(Activity, Resource.Style.AlertDialogTheme))
            {
                if (!string.IsNullOrEmpty(Title))
                {
                    builder.SetTitle(Title);
                }

                if (Adapter != null)
                {
                    builder.SetAdapter(Adapter, (s, e) =>
                    {
                        if (DialogListener != null)
                        {
                            DialogListener.OnFinishSingleChoiceDialog(DialogId, e.Which);
                        }

                        Dismiss();
                    });
                }
                else
                {
                    if (Items != null && Items.Length > 0)
                    {
                        builder.SetSingleChoiceItems(Items, SelectedItemIndex, (s, e) =>
                        {
                            if (DialogListener != null)
                            {
                                DialogListener.OnFinishSingleChoiceDialog(DialogId, e.Which);
                            }

                            Dismiss();
                        });
                    }
                    else
                    {
                        // Reached when Items is null or empty; the list is then read from the
                        // ItemsId resource.
                        builder.SetSingleChoiceItems(ItemsId, SelectedItemIndex, (s, e) =>
                        {
                            if (DialogListener != null)
                            {
                                DialogListener.OnFinishSingleChoiceDialog(DialogId, e.Which);
                            }

                            Dismiss();
                        });
                    }
                }
                builder.SetNegativeButton(NegativeLabel, (s, e) => { Dismiss(); });

                return builder.Create();
            }
        }

        #endregion DialogFragment Overrides
    }
}

/*
 * Shows the app's languages as a single-choice list that must be answered, because back and
 * outside taps cannot close it. The title and the Done button are shown in the language currently
 * picked, taken from two arrays indexed like the language list. Each tap updates them and reports
 * the index to the listener with false; Done closes the dialog and reports the last index with
 * true. Show is replaced so the fragment is added with a commit that allows state loss.
 */
using System;
using Android.App;
using Android.OS;
using Android.Support.V7.App;
using Android.Widget;
using Android.Gms.Maps.Model;
using Android.Support.V4.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using TalteTor.Adapters;
using Android.Support.V7.Widget;
using TalteTor.UIHelpers;
using Android.Content;
using Android.Views;
using TalteTor.Interfaces;
using Android.Support.V4.App;
using Android.Support.V4.View;
using TalteTor.Helpers;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using FragmentManager = Android.Support.V4.App.FragmentManager;

namespace TalteTor.Fragments
{
    public class LanguageDialogFragment : BaseDialogFragment
    {
        IDialogListener DialogListener { get; set; }
        int DialogId { get; set; }

        public int SelectedItemIndex { get; set; }

        public LanguageDialogFragment() : base()
        {
        }

        public LanguageDialogFragment(int dialogId, int selected, IDialogListener listener)
        {
            DialogId = dialogId;
            SelectedItemIndex = selected;
            DialogListener = listener;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Cancelable = false;
            using (var builder = new AlertDialog.Builder(Activity, Resource.Style.AlertDialogCustom))
            {
                int selected = SelectedItemIndex;

                string[] chooseLangTitles = Resources.GetStringArray(Resource.Array.Choose_language_titles);
                string[] chooseLangButtons = Resources.GetStringArray(Resource.Array.Choose_language_buttons);

                // An index outside either array, such as -1 for no choice, falls back to the
                // generic language title and done label.
                string title = selected > -1 && selected < chooseLangTitles.Length ? chooseLangTitles[selected] : Resources.GetString(Resource.String.language);
                string btn = selected > -1 && selected < chooseLangButtons.Length ? chooseLangButtons[selected] : Resources.GetString(Resource.String.done);

                builder.SetTitle(title);
                builder.SetCancelable(false);
                // The arrays are assumed to share TALTETOR_LANGS order; a shorter array just
                // leaves the title or button unchanged.
                builder.SetSingleChoiceItems(Resource.Array.TALTETOR_LANGS, selected, (s, e) =>
                {
                    // e.Which is the tapped row, so SelectedItemIndex holds the latest tap even if
                    // Done is never pressed.
                    SelectedItemIndex = e.Which;

                    if (SelectedItemIndex>-1)
                    {
                        if (SelectedItemIndex < chooseLangTitles.Length)
                        {
                            Dialog.SetTitle(chooseLangTitles[SelectedItemIndex]);
                        }
                        if (SelectedItemIndex < chooseLangButtons.Length)
                        {
                            // The button is fetched from the created dialog at tap time; if the
                            // cast or lookup gives null, the label is left as it is.
                            var positiveButton = (Dialog as AlertDialog)?.GetButton((int)DialogButtonType.Positive);
                            if (positiveButton != null)
                            {
                                positiveButton.Text = chooseLangButtons[SelectedItemIndex];
                            }
                        }

                        if (DialogListener != null)
                        {
                            DialogListener.OnDialogPositiveResult(DialogId, SelectedItemIndex, false);
                        }
                    }

                });
                builder.SetPositiveButton(btn, (a, b) =>
                {
                    Dismiss();
                    if (DialogListener != null)
                    {
                        DialogListener.OnDialogPositiveResult(DialogId, SelectedItemIndex, true);
                    }
                });

                return builder.Create();

            }
        }

        public override void Show(FragmentManager manager, string tag)
        {
            if (manager != null)
            {
                // CommitAllowingStateLoss lets the dialog be added even after the activity has
                // saved its state, at the cost of the dialog being lost if that state is restored;
                // a null manager shows nothing.
                manager.BeginTransaction().Add(this, tag).CommitAllowingStateLoss();
            }
        }
    }
}

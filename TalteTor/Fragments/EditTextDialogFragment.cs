/*
 * Asks the user to edit a piece of text in a dialog and returns the final text together with the
 * dialog id. The title and button labels are resource ids, and a value of 0 or less leaves that
 * part out. Only the starting text is a plain string.
 */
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
using Android.Views;
using TalteTor.UIHelpers;
using TalteTor.Interfaces;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace TalteTor.Fragments
{
    public class EditTextDialogFragment : BaseDialogFragment
    {
        IEditTextDialogListener DialogListener { get; set; }

        /// <summary>
        /// Returned to the listener so it can tell which dialog answered.
        /// </summary>
        int DialogId { get; set; }

        int Title { get; set; }
        string Text { get; set; }
        int PositiveLabel { get; set; }
        int NegativeLabel { get; set; }

        public EditTextDialogFragment() : base()
        {
        }

        public EditTextDialogFragment(int id, int title, string text, int positiveLabel, int negativeLabel, IEditTextDialogListener listener)
        {
            DialogId = id;
            Title = title;
            Text = text;
            PositiveLabel = positiveLabel;
            NegativeLabel = negativeLabel;
            DialogListener = listener;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            using (var builder = new AlertDialog.Builder(Activity, Resource.Style.AlertDialogCustom))
            {
                if (Title > 0)
                {
                    builder.SetTitle(Title);
                }

                var view = Android.Views.LayoutInflater.From(Activity).Inflate(Resource.Layout.edit_text_dialog, null);
                builder.SetView(view);

                var textEdit = view.FindViewById<EditText>(Resource.Id.editText);

                // A null starting text leaves the field as the layout defines it; otherwise the
                // cursor goes to the end, so for "abc" the selection is at 3.
                if (Text != null)
                {
                    textEdit.Text = Text;
                    textEdit.SetSelection(Text.Length);
                }

                if (NegativeLabel > 0)
                {
                    builder.SetNegativeButton(NegativeLabel, (a, b) =>
                    {
                        // Cancel reports only the id, and the typed text is dropped.
                        Dismiss();
                        if (DialogListener!=null)
                        {
                            DialogListener.OnDialogNegativeResult(DialogId);
                        }
                    });
                }

                if (PositiveLabel > 0)
                {
                    builder.SetPositiveButton(PositiveLabel, (a, b) =>
                    {
                        Dismiss();
                        if (DialogListener != null)
                        {
                            // The text is read when Done is tapped, not when the dialog was built,
                            // so the listener gets what the user typed.
                            DialogListener.OnDialogPositiveResult(DialogId, textEdit.Text);
                        }
                    });
                }
          
                return builder.Create();

            }
        }
    }
}

/*
 * Builds a yes/no style dialog whose title, message and two buttons are each optional. Text comes
 * either straight from strings or from resource ids that are turned into strings once the fragment
 * has an activity, and any part or button with empty text is left out. Button taps close the
 * dialog and report to a listener with the id given at construction, so one listener can tell
 * several dialogs apart. A separate dismiss listener, if set, is told of every dismissal.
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
using TalteTor.Client.Models;
using Android.Content;
using Android.Content.Res;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace TalteTor.Fragments
{
    public class ConfirmDialogFragment : BaseDialogFragment
    {
        IDialogListener DialogListener { get; set; }
        IDialogInterfaceOnDismissListener DismissListener { get; set; }

        int DialogId { get; set; }

        /// <summary>
        /// Zero means no resource; LoadFromResources then yields an empty string, which hides that
        /// part.
        /// </summary>
        int TitleId { get; set; } = 0;
        int MessageId { get; set; } = 0;
        int PositiveLabelId { get; set; } = 0;
        int NegativeLabelId { get; set; } = 0;

        string Title { get; set; }
        string Message { get; set; }
        string PositiveLabel { get; set; }
        string NegativeLabel { get; set; }

        public ConfirmDialogFragment() : base()
        {
        }

        public ConfirmDialogFragment(int id, string title, string message, string positiveLabel, string negativeLabel, IDialogListener listener)
        {
            DialogId = id;
            Title = title;
            Message = message;
            PositiveLabel = positiveLabel;
            NegativeLabel = negativeLabel;
            DialogListener = listener;
        }

        public ConfirmDialogFragment(int id, int title, int message, int positiveLabel, int negativeLabel, IDialogListener listener)
        {
            DialogId = id;
            TitleId = title;
            MessageId = message;
            PositiveLabelId = positiveLabel;
            NegativeLabelId = negativeLabel;
            DialogListener = listener;
        }

        /// <summary>
        /// Overwrites all four strings; with a null Resources nothing changes.
        /// </summary>
        public void LoadFromResources(Resources res)
        {
            if (res != null)
            {
                Title = TitleId > 0 ? res.GetString(TitleId) : "";
                Message = MessageId > 0 ? res.GetString(MessageId) : "";
                PositiveLabel = PositiveLabelId > 0 ? res.GetString(PositiveLabelId) : "";
                NegativeLabel = NegativeLabelId > 0 ? res.GetString(NegativeLabelId) : "";
            }
        }

        /// <summary>
        /// May be called before or after the dialog is created; OnDismiss reads it at dismissal
        /// time.
        /// </summary>
        public void SetOnDismissListener(IDialogInterfaceOnDismissListener dismissListener)
        {
            DismissListener = dismissListener;
        }

        /// <summary>
        /// Forwards after the base handling, so the listener fires whenever the dialog is
        /// dismissed, not only on button taps.
        /// </summary>
        public override void OnDismiss(IDialogInterface dialog)
        {
            base.OnDismiss(dialog);
            if (DismissListener != null)
            {
                DismissListener.OnDismiss(dialog);
            }
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // An empty message with a message id means the resource-id constructor was used, so
            // the text is resolved here once Activity exists.
            if (string.IsNullOrEmpty(Message) && MessageId > 0)
            {
                LoadFromResources(Activity?.Resources);
            }
            using (var builder = new AlertDialog.Builder(Activity, Resource.Style.AlertDialogCustom))
            {
                
                
                if (!string.IsNullOrEmpty(Title))
                {
                    builder.SetTitle(Title);
                }

                if (!string.IsNullOrEmpty(Message))
                {
                    builder.SetMessage(Message);
                }


                // With no label the button is not added, so that answer cannot be given from the
                // dialog.
                if (!string.IsNullOrEmpty(NegativeLabel))
                {
                    builder.SetNegativeButton(NegativeLabel, (a, b) =>
                    {
                        Dismiss();
                        if (DialogListener!=null)
                        {
                            DialogListener.OnDialogNegativeResult(DialogId);
                        }
                    });
                }

                if (!string.IsNullOrEmpty(PositiveLabel))
                {
                    builder.SetPositiveButton(PositiveLabel, (a, b) =>
                    {
                        Dismiss();
                        if (DialogListener != null)
                        {
                            // Passes -1 and true; LanguageDialogFragment makes the same call with
                            // a list index, passing false for taps and true for Done.
                            DialogListener.OnDialogPositiveResult(DialogId, -1, true);
                        }
                    });
                }

                if (DismissListener!=null)
                {
                    // The dismiss listener is also handed to the builder, so it must be set before
                    // the dialog is created to reach it there.
                    builder.SetOnDismissListener(DismissListener);
                }
          
                return builder.Create();

            }
        }
    }
}

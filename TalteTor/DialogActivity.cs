/*
 * Shows a confirm dialog over a transparent activity and acts on the user's answer. The dialog
 * shows the intent's "Message", with button labels localised to the language in stored settings.
 * Confirming brings MainActivity forward with the intent's TripId, and declining broadcasts TripId
 * 0 to TripActivateReceiver. Any dismissal finishes the activity.
 */
namespace TalteTor
{
    using System;
    using System.Linq;
    using TalteTor.BroadcastReceivers;
    using TalteTor.Client.Models;
    using TalteTor.Fragments;
    using TalteTor.Helpers;
    using global::Android.App;
    using global::Android.Content;
    using global::Android.Content.PM;
    using global::Android.OS;

    [Activity(Theme = "@style/TransparentTheme", NoHistory = true, LaunchMode = LaunchMode.SingleTask, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class DialogActivity : BaseActivity, Interfaces.IDialogListener, IDialogInterfaceOnDismissListener
    {
        private string Message { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.Transparent);
        }

        protected override void OnPostResume()
        {
            // The dialog is shown after resume, once fragment transactions can run. It is shown
            // again on every resume.
            base.OnPostResume();

            DisplayTripOptionsDialog();
        }

        #region IDialogListener implementation

        public void OnDialogNegativeResult(int dialogId)
        {
            var intent = new Intent(this, typeof(TripActivateReceiver));
            // A TripId of 0 is what the receiver gets when the user declines.
            intent.PutExtra("TripId", 0);
            this.SendBroadcast(intent);
        }

        public void OnDialogPositiveResult(int dialogId, int choice, bool confirmed)
        {
            var intent = new Intent(this, typeof(MainActivity));
            // ClearTop, NewTask and ReorderToFront bring an existing MainActivity forward instead
            // of stacking a new one.
            intent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask | ActivityFlags.ReorderToFront);
            intent.PutExtra("TripId", this.Intent.GetIntExtra("TripId", 0));
            this.StartActivity(intent);
        }

        #endregion

        private void DisplayTripOptionsDialog()
        {
            try
            {
                if (Intent != null && Intent.HasExtra("Message"))
                {
                    Message = Intent.GetStringExtra("Message");
                }
                else
                {
                    // A missing extra gives an empty message rather than null.
                    Message = string.Empty;
                }

                // BaseContext is used unless a stored language setting exists. In that case a
                // context with that locale supplies the button strings.
                Context context = BaseContext;

                var settings = DatabaseRepository.Instance.GetSettings();
                if (settings != null && settings.Count > 0)
                {
                    var languageSetting = settings.SingleOrDefault(s => s.Id == (int)Setting.KEYS.LANGUAGE);
                    if (languageSetting != null)
                    {
                        var language = (LANGUAGE)(languageSetting.IntValue);
                        context = LocaleManager.UpdateResources(BaseContext, language.ToLocaleString());
                    }
                }

                var dialog = new ConfirmDialogFragment(0, string.Empty, Message, context.Resources.GetString(Resource.String.ok), context.Resources.GetString(Resource.String.cancel), this);
                dialog.SetOnDismissListener(this);
                dialog.Show(SupportFragmentManager, "TripOptionsDialog");
            }
            catch (Exception ex)
            {
                // On any failure the exception is traced and no dialog is shown.
                App.Trace(ex.ToString());
            }
        }

        #region IDialogInterfaceOnDismissListener implementation

        public void OnDismiss(IDialogInterface dialog)
        {
            Finish();
        }

        #endregion
    }
}

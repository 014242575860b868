/*
 * Handles the "CardsLowBalanceAction" broadcast. When the broadcast carries non-empty Title and
 * Message extras, the receiver loads settings, posts a low-balance notification and, during
 * daytime hours, plays the configured sound. It then aborts the broadcast so receivers of lower
 * priority don't get it. Any exception is shown as a long toast rather than propagating.
 */
using Android.App;
using Android.Content;
using Android.Widget;
using TalteTor.Helpers;
using TalteTor.UIHelpers;
using System;

namespace TalteTor.BroadcastReceivers
{
    [BroadcastReceiver(Enabled = true, Exported = false)]
    [IntentFilter(new[] { "CardsLowBalanceAction" }, Priority = -1000)]
    public class LowBalanceReceiver : BroadcastReceiver
    {
        // Method starts when broadcast received
        public override void OnReceive(Context context, Intent intent)
        {
            try
            {
                if (intent != null && intent.HasExtra("Title") && intent.HasExtra("Message"))
                {
                    // Retreive the broadcast notification parameters
                    string title = intent.GetStringExtra("Title");
                    string message = intent.GetStringExtra("Message");
                    // Both extras must be non-empty; otherwise nothing is shown and the broadcast
                    // continues.
                    if (!(string.IsNullOrEmpty(title) || string.IsNullOrEmpty(message)))
                    {
                        // Load settings
                        App.LoadSettings();

                        // Notify the user
                        NotificationHelper.NotifyLowBalance(context, title, message);

                        // Play notification sound
                        DateTime now = DateTime.Now;
                        // Sound plays only when the hour is 6 through 21, that is from 06:00 to
                        // 21:59 local time; at 22:15, for example, the notification is posted
                        // silently. It also requires the settings to have loaded.
                        if (now.Hour > 5 && now.Hour < 22 && App.SettingsLoaded)
                        {
                            SoundUtils.PlayNotification(context, App.NotificationType, App.NotificationUri, App.NotificationVolume, true);
                        }

                        // Prevent further broadcast
                        InvokeAbortBroadcast();
                    }
                }
            }
            catch (Exception ex)
            {
                // The full exception text is shown to the user in a long toast.
                Toast.MakeText(context, ex.ToString(), ToastLength.Long).Show();
            }
        }
    }
}

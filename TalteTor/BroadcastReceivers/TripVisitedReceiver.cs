/*
 * Handles a broadcast reporting visited stops. When the broadcast carries a Visits extra, the
 * receiver loads settings, posts a notification for those visits and the TripId, plays the
 * configured sound and aborts the broadcast. Unlike the low-balance receiver, the sound plays at
 * any hour. Exceptions are shown as a long toast.
 */
using Android.App;
using Android.Content;
using Android.Widget;
using TalteTor.Client.Models;
using TalteTor.Helpers;
using TalteTor.UIHelpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalteTor.BroadcastReceivers
{
    /// <summary>
    /// With no intent filter, this receiver only gets intents that name its class.
    /// </summary>
    [BroadcastReceiver(Enabled = true, Exported = false)]
    public class TripVisitedReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            try
            {
                // Only the Visits extra is required; a missing TripId reaches the notification as
                // 0.
                if (intent != null && intent.HasExtra("Visits"))
                {
                    // Load settings
                    App.LoadSettings();

                    // Retreive the broadcast notification parameters
                    List<StopVisitView> visits = new List<StopVisitView>(intent.GetParcelableArrayListExtra("Visits").Cast<StopVisitView>());

                    // Notify the user
                    NotificationHelper.NotifyTripVisited(context, visits, intent.GetIntExtra("TripId", 0));

                    // Play notification sound
                    SoundUtils.PlayNotification(context, App.NotificationType, App.NotificationUri, App.NotificationVolume, true);

                    // Prevent further broadcast
                    InvokeAbortBroadcast();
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

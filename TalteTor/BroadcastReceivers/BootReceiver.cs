/*
 * After the device finishes booting, reschedules trips and then the card balance check. The
 * balance check is rescheduled only when the stored daily check count is positive, and any
 * exception from either step is discarded.
 */
using Android.App;
using Android.Content;
using TalteTor.Client.Models;
using TalteTor.Services;

namespace TalteTor.BroadcastReceivers
{
    [BroadcastReceiver(Enabled = true), IntentFilter(new[] { Android.Content.Intent.ActionBootCompleted })]
    public class BootReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            // Both calls share this try, so if rescheduling trips throws, the balance check is
            // skipped as well.
            try
            {
                TripService.RescheduleTrip(context);

                if (App.LoadIntSetting((int)Setting.KEYS.CHECK_BALANCE_TIMES_A_DAY, 2) > 0)
                {
                    CardService.RescheduleCheck(context, 5);
                }
            }
            catch { }
        }
    }
}

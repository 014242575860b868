/*
 * Receives a broadcast that other apps cannot send, because it is not exported, and passes the
 * receiving context to CardService.Run.
 */
using Android.App;
using Android.Content;
using TalteTor.Services;

namespace TalteTor.BroadcastReceivers
{
    [BroadcastReceiver(Exported = false, Enabled = true)]
    public class CardCheckBalanceReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            CardService.Run(context);
        }
    }
}

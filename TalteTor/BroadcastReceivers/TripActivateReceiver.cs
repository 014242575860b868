/*
 * Starts TripService for the trip whose TripId arrives in the broadcast, copying that id into the
 * service intent. On Android 8.0 and later the service is started as a foreground service, and on
 * earlier versions as an ordinary one.
 */
using Android.App;
using Android.Content;
using Android.OS;
using TalteTor.Services;
using System;

namespace TalteTor.BroadcastReceivers
{
    /// <summary>
    /// Activate a trip and start the service to track all scanned stops
    /// </summary>
    [BroadcastReceiver(Enabled = true, Exported = false)]
    public class TripActivateReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            try
            {
                if (intent != null &&
                    intent.HasExtra("TripId"))
                {
                    // Create a new trip
                    Intent i = new Intent(context, typeof(TripService));
                    // getIntExtra returns the default 0 when the extra isn't an int.
                    int tripId = intent.GetIntExtra("TripId", 0);
                    i.PutExtra("TripId", tripId);

                    if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
                    {
                        // A service started this way must call startForeground shortly after it
                        // starts, as Android requires on these versions.
                        context.StartForegroundService(i);
                    }
                    else
                    {
                        context.StartService(i);
                    }
                }
            }
            catch(Exception ex)
            {
                // Failures are only traced, so a bad broadcast doesn't crash the app.
                App.Trace(ex.ToString());
            }
        }
    }
}

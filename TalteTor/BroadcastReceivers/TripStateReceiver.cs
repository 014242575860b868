/*
 * Dispatches TripService broadcasts to an ITripServiceListener. A state update carrying a TripId
 * calls OnTripChanged, and one without a TripId calls OnStatesUpdated. A visited broadcast with a
 * Visits extra passes the decoded stop visits to OnStopVisited. The receiver takes its listener
 * through the constructor, so it is registered from code rather than from the manifest.
 */
using Android.App;
using Android.Content;
using TalteTor.Client.Models;
using TalteTor.Interfaces;
using TalteTor.Services;
using System.Collections.Generic;
using System.Linq;

namespace TalteTor.BroadcastReceivers
{
    /// <summary>
    /// Listening for updates from service and pass the updates to the TripActivity
    /// </summary>
    public class TripStateReceiver : BroadcastReceiver
    {
        private ITripServiceListener Listener { get; set; }

        public TripStateReceiver(ITripServiceListener listener)
        {
            Listener = listener;
        }

        public override void OnReceive(Context context, Intent intent)
        {
            if (Listener != null && intent != null)
            {
                if (intent.Action == TripService.TripStateUpdatedAction)
                {
                    if (intent.HasExtra("TripId"))
                        Listener.OnTripChanged(intent.GetIntExtra("TripId", 0));
                    else
                        Listener.OnStatesUpdated();
                }
                else if (intent.Action == TripService.TripStateVisitedAction &&
                    intent.HasExtra("Visits"))
                {
                    // The parcelable list is cast item by item to StopVisitView and copied into a
                    // new list for the listener.
                    List<StopVisitView> visits = new List<StopVisitView>(intent.GetParcelableArrayListExtra("Visits").Cast<StopVisitView>());
                    Listener.OnStopVisited(visits);
                }
            }
            // The broadcast is aborted even when the receiver had no listener or the action didn't
            // match. This only takes effect for ordered broadcasts.
            InvokeAbortBroadcast();
        }
    }
}

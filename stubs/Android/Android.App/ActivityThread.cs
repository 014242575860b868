// Stands in for the part of Android's activity manager and ActivityThread that runs activities: it creates
// the started activity, runs its lifecycle on the main looper, keeps the back stack (NoHistory honoured)
// and hands a finished activity's result to its caller.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.OS;

namespace Android.App
{
    internal static class ActivityThread
    {
        internal static readonly List<Activity> Stack = new List<Activity>();
        internal static readonly List<Intent> External = new List<Intent>();
        static readonly Dictionary<Intent, (Activity Caller, int RequestCode)> externalCallers = new Dictionary<Intent, (Activity, int)>();

        internal static Activity Top => Stack.LastOrDefault(a => !a.IsFinishing) ?? Stack.LastOrDefault();

        internal static void Start(Activity caller, Intent intent, int requestCode)
        {
            var delivered = intent.Deliver();
            Looper.MainLooper.Post(() => Launch(caller, delivered, requestCode));
        }

        static void Launch(Activity caller, Intent intent, int requestCode)
        {
            // An intent with no app activity class is only recorded here; Android would open a
            // matching app, or throw ActivityNotFoundException when none exists.
            if (intent.Component == null || !typeof(Activity).IsAssignableFrom(intent.Component))
            {
                External.Add(intent);
                if (requestCode >= 0)
                    externalCallers[intent] = (caller, requestCode);
                return;
            }
            var previous = Top;
            // Only ReorderToFront reuses an activity; the attribute's LaunchMode is not read, so
            // SingleTop or SingleTask does not prevent a new instance as it would on Android.
            var existing = (intent.Flags & ActivityFlags.ReorderToFront) != 0 ? Stack.LastOrDefault(a => a.GetType() == intent.Component && !a.IsFinishing) : null;
            if (existing == previous && existing != null)
                return;
            previous?.PerformPause();
            if (existing != null)
            {
                Stack.Remove(existing);
                Stack.Add(existing);
                existing.PerformRestart();
                existing.PerformResume();
            }
            else
            {
                var activity = (Activity)Activator.CreateInstance(intent.Component);
                activity.Intent = intent;
                activity.caller = caller;
                activity.requestCode = requestCode;
                Stack.Add(activity);
                activity.Attach(Application.Context);
                var label = intent.Component.GetCustomAttribute<ActivityAttribute>()?.Label;
                activity.Title = label == null ? null : activity.Resources.Resolve(label);
                activity.PerformCreate();
            }
            if (previous != null && !previous.IsFinishing)
            {
                previous.PerformStop();
                if (previous.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
                {
                    previous.IsFinishing = true;
                    Stack.Remove(previous);
                    previous.PerformDestroy();
                }
            }
        }

        internal static void Finish(Activity activity)
        {
            if (!Stack.Contains(activity))
                return;
            bool wasTop = Top == activity || Stack.Last() == activity;
            Stack.Remove(activity);
            if (wasTop)
            {
                activity.PerformPause();
                var next = Top;
                if (next != null && !next.IsFinishing)
                {
                    next.PerformRestart();
                    Deliver(activity);
                    next.PerformResume();
                }
                activity.PerformStop();
            }
            else
                Deliver(activity);
            activity.PerformDestroy();
        }

        /// <summary>The outside app that handled an intent started for a result gives its result back.</summary>
        internal static void Answer(Intent external, Result resultCode, Intent data)
        {
            if (externalCallers.Remove(external, out var started) && Stack.Contains(started.Caller))
                started.Caller.PerformActivityResult(started.RequestCode, resultCode, data?.Deliver());
        }

        static void Deliver(Activity finished)
        {
            if (finished.requestCode >= 0 && finished.caller != null && Stack.Contains(finished.caller))
                finished.caller.PerformActivityResult(finished.requestCode, finished.resultCode, finished.resultData?.Deliver());
        }
    }
}

// Stands in for android.content.BroadcastReceiver, IntentFilter and the broadcast delivery of Android:
// a broadcast reaches the registered receivers and the app's [BroadcastReceiver] classes whose
// [IntentFilter] names its action (or the class the intent names), on the main looper; an ordered
// broadcast goes by priority and stops at InvokeAbortBroadcast.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.OS;

namespace Android.Content
{
    public abstract partial class BroadcastReceiver : Java.Lang.Object
    {
        static readonly List<(Context Context, BroadcastReceiver Receiver, IntentFilter Filter)> registered = new List<(Context, BroadcastReceiver, IntentFilter)>();
        bool aborted;

        public abstract void OnReceive(Context context, Intent intent);

        public void InvokeAbortBroadcast() => aborted = true;

        internal static void Register(Context context, BroadcastReceiver receiver, IntentFilter filter) => registered.Add((context, receiver, filter));

        /// <summary>Drops the receivers a destroyed context leaked, as Android does.</summary>
        internal static void UnregisterAll(Context context) => registered.RemoveAll(r => r.Context == context);

        internal static void Unregister(BroadcastReceiver receiver)
        {
            if (registered.RemoveAll(r => r.Receiver == receiver) == 0)
                throw new ArgumentException("Receiver not registered: " + receiver);
        }

        internal static void Send(Intent intent, bool ordered)
        {
            var delivered = intent.Deliver();
            Looper.MainLooper.Post(() =>
            {
                var targets = new List<(Context Context, Func<BroadcastReceiver> Receiver, int Priority)>();
                if (delivered.Component != null)
                    targets.Add((Android.App.Application.Context, () => (BroadcastReceiver)Activator.CreateInstance(delivered.Component), 0));
                else
                {
                    // Only the action is matched here; Android's IntentFilter also tests the
                    // intent's data and categories.
                    foreach (var (context, receiver, filter) in registered.ToList())
                        if (filter.HasAction(delivered.Action))
                            targets.Add((context, () => receiver, filter.Priority));
                    // Manifest receivers get every matching action here, while Android 8 and later
                    // withholds most implicit broadcasts from manifest-declared receivers.
                    foreach (var type in Android.Content.Res.Resources.ResourceClass.Assembly.GetTypes().Where(t => typeof(BroadcastReceiver).IsAssignableFrom(t) && t.GetCustomAttribute<BroadcastReceiverAttribute>() != null))
                        foreach (var filter in type.GetCustomAttributes<IntentFilterAttribute>().Where(f => f.Actions.Contains(delivered.Action)))
                            targets.Add((Android.App.Application.Context, () => (BroadcastReceiver)Activator.CreateInstance(type), filter.Priority));
                }
                foreach (var target in ordered ? targets.OrderByDescending(t => t.Priority).ToList() : targets)
                {
                    var receiver = target.Receiver();
                    receiver.aborted = false;
                    receiver.OnReceive(target.Context, ordered ? delivered : delivered.Deliver());
                    if (ordered && receiver.aborted)
                        break;
                }
            });
        }
    }

    public enum IntentFilterPriority
    {
        HighPriority = 1000,
    }

    public partial class IntentFilter : Java.Lang.Object
    {
        readonly List<string> actions = new List<string>();

        public IntentFilter() { }

        public IntentFilter(string action) { actions.Add(action); }

        public int Priority { get; set; }

        public void AddAction(string action) => actions.Add(action);

        public bool HasAction(string action) => actions.Contains(action);
    }

    public abstract partial class Context
    {
        public virtual void SendBroadcast(Intent intent) => BroadcastReceiver.Send(intent, false);

        /// <summary>
        /// The permission is ignored, so every matching receiver gets the broadcast; Android skips
        /// receivers that lack it.
        /// </summary>
        public virtual void SendOrderedBroadcast(Intent intent, string receiverPermission) => BroadcastReceiver.Send(intent, true);

        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            BroadcastReceiver.Register(this, receiver, filter);
            // Always null here because sticky broadcasts are not kept; Android returns the last
            // sticky intent that matches the filter.
            return null;
        }

        public virtual void UnregisterReceiver(BroadcastReceiver receiver) => BroadcastReceiver.Unregister(receiver);

        public virtual ComponentName StartService(Intent service)
        {
            Android.App.Service.Start(service);
            return new ComponentName(this, service.Component);
        }

        public virtual ComponentName StartForegroundService(Intent service) => StartService(service);

        public virtual bool BindService(Intent service, IServiceConnection conn, Bind flags)
        {
            Android.App.Service.Bind(this, service, conn, flags);
            // Always true here; Android returns false when the service cannot be found or bound.
            return true;
        }

        public virtual void UnbindService(IServiceConnection conn) => Android.App.Service.Unbind(conn);
    }
}

// Stands in for android.app.Service, android.os.Binder and ServiceConnection: a service is created once,
// started (OnStartCommand) and bound (OnBind, then OnServiceConnected on the looper), and destroyed when it
// is stopped and no longer bound.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.OS
{
    public interface IBinder : IJavaObject
    {
    }

    public partial class Binder : Java.Lang.Object, IBinder
    {
    }
}

namespace Android.Content
{
    public interface IServiceConnection : IJavaObject
    {
        void OnServiceConnected(ComponentName name, IBinder service);
        void OnServiceDisconnected(ComponentName name);
    }

    [Flags]
    public enum Bind
    {
        AutoCreate = 1,
    }

    public sealed class ComponentName : Java.Lang.Object
    {
        public ComponentName(Context context, Type type) { Type = type; }

        public Type Type { get; }
    }
}

namespace Android.App
{
    public enum StartCommandResult
    {
        Sticky = 1,
    }

    [Flags]
    public enum StartCommandFlags
    {
    }

    public abstract partial class Service : ContextWrapper
    {
        static readonly List<Service> running = new List<Service>();
        static readonly Dictionary<IServiceConnection, Context> boundBy = new Dictionary<IServiceConnection, Context>();
        readonly List<IServiceConnection> connections = new List<IServiceConnection>();
        bool started;
        int startId;

        protected Service() : base(null) { }

        /// <summary>The services that are created and not destroyed.</summary>
        public static IReadOnlyList<Service> Running => running;

        /// <summary>The notification given to StartForeground, while the service is in the foreground.</summary>
        public Notification ForegroundNotification { get; private set; }

        public virtual void OnCreate() { }
        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
        public abstract IBinder OnBind(Intent intent);
        public virtual bool OnUnbind(Intent intent) => false;
        public virtual void OnTaskRemoved(Intent rootIntent) { }
        public virtual void OnDestroy() { }

        public void StartForeground(int id, Notification notification) => ForegroundNotification = NotificationManager.Shows(notification) ? notification : null;

        /// <summary>
        /// The removeNotification argument is ignored here and the notification is always dropped,
        /// whereas Android keeps it shown when the argument is false.
        /// </summary>
        public void StopForeground(bool removeNotification) => ForegroundNotification = null;

        public void StopSelf() => Looper.MainLooper.Post(() =>
        {
            started = false;
            DestroyIfUnused();
        });

        static Service Get(Intent intent, bool create)
        {
            var service = running.FirstOrDefault(s => s.GetType() == intent.Component);
            if (service == null && create)
            {
                service = (Service)Activator.CreateInstance(intent.Component);
                service.Attach(Application.Context);
                running.Add(service);
                service.OnCreate();
            }
            return service;
        }

        internal static void Start(Intent intent)
        {
            var delivered = intent.Deliver();
            Looper.MainLooper.Post(() =>
            {
                var service = Get(delivered, true);
                service.started = true;
                service.OnStartCommand(delivered, 0, ++service.startId);
            });
        }

        internal static void Bind(Context context, Intent intent, IServiceConnection connection, Bind flags)
        {
            boundBy[connection] = context;
            var delivered = intent.Deliver();
            Looper.MainLooper.Post(() =>
            {
                // Without AutoCreate and with no running service, the connection is dropped for
                // good here, whereas Android connects it once the service is later started.
                var service = Get(delivered, (flags & Content.Bind.AutoCreate) != 0);
                if (service == null)
                    return;
                service.connections.Add(connection);
                // OnBind runs for every connection here, whereas Android calls it once per intent
                // and hands later clients the same binder.
                connection.OnServiceConnected(new ComponentName(service, service.GetType()), service.OnBind(delivered));
            });
        }

        /// <summary>Unbinds the connections a destroyed context leaked, as Android does.</summary>
        internal static void UnbindAll(Context context)
        {
            foreach (var connection in boundBy.Where(b => b.Value == context).Select(b => b.Key).ToList())
                Unbind(connection);
        }

        internal static void Unbind(IServiceConnection connection)
        {
            boundBy.Remove(connection);
            var service = running.FirstOrDefault(s => s.connections.Contains(connection));
            if (service == null)
                return;
            service.connections.Remove(connection);
            if (service.connections.Count == 0)
            {
                // The intent is null here, whereas Android passes the intent that was bound.
                service.OnUnbind(null);
                service.DestroyIfUnused();
            }
        }

        void DestroyIfUnused()
        {
            if (started || connections.Count > 0 || !running.Remove(this))
                return;
            OnDestroy();
        }
    }

    public partial class Notification : Java.Lang.Object
    {
    }
}

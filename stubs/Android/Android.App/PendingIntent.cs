// Stands in for android.app.PendingIntent and AlarmManager. A pending intent is kept by kind, request code
// and the intent's action, data and class (not its extras): asking again gives the same one, with the new
// extras under UpdateCurrent. Send starts the activity or sends the broadcast. The alarm
// manager keeps the alarms set (one per pending intent) until they are cancelled or fired.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace Android.App
{
    [Flags]
    public enum PendingIntentFlags
    {
        UpdateCurrent = 0x8000000,
    }

    public sealed class PendingIntent : Java.Lang.Object
    {
        enum Kind { Activity, Broadcast }

        static readonly List<PendingIntent> existing = new List<PendingIntent>();
        readonly Kind kind;
        readonly int requestCode;

        PendingIntent(Kind kind, int requestCode, Intent intent)
        {
            this.kind = kind;
            this.requestCode = requestCode;
            Intent = intent;
        }

        /// <summary>The intent that Send delivers.</summary>
        public Intent Intent { get; private set; }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => Get(Kind.Activity, requestCode, intent, flags);
        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => Get(Kind.Broadcast, requestCode, intent, flags);

        static PendingIntent Get(Kind kind, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            lock (existing)
            {
                var same = existing.FirstOrDefault(p => p.kind == kind && p.requestCode == requestCode && p.Intent.Action == intent.Action
                    && p.Intent.Data?.ToString() == intent.Data?.ToString() && p.Intent.Component == intent.Component);
                if (same == null)
                    existing.Add(same = new PendingIntent(kind, requestCode, new Intent(intent)));
                else if ((flags & PendingIntentFlags.UpdateCurrent) != 0)
                    same.Intent = new Intent(intent);
                return same;
            }
        }

        public void Send()
        {
            var context = Application.Context;
            switch (kind)
            {
                case Kind.Activity:
                    context.StartActivity(Intent);
                    break;
                default:
                    context.SendBroadcast(Intent);
                    break;
            }
        }
    }

    public enum AlarmType
    {
        RtcWakeup = 0,
    }

    public partial class AlarmManager : Java.Lang.Object
    {
        public sealed class Alarm
        {
            internal Alarm(AlarmType type, long triggerAtMillis, PendingIntent operation)
            {
                Type = type;
                TriggerAtMillis = triggerAtMillis;
                Operation = operation;
            }

            public AlarmType Type { get; }
            /// <summary>The wall-clock time in Java milliseconds (JavaSystem.CurrentTimeMillis).</summary>
            public long TriggerAtMillis { get; }
            public PendingIntent Operation { get; }
        }

        static readonly List<Alarm> alarms = new List<Alarm>();

        /// <summary>The alarms set and not yet fired or cancelled.</summary>
        public static IReadOnlyList<Alarm> Alarms
        {
            get { lock (alarms) return alarms.ToArray(); }
        }

        /// <summary>Sets the alarm, replacing one set before with the same pending intent.</summary>
        public void Set(AlarmType type, long triggerAtMillis, PendingIntent operation)
        {
            lock (alarms)
            {
                alarms.RemoveAll(a => a.Operation == operation);
                alarms.Add(new Alarm(type, triggerAtMillis, operation));
            }
        }

        public void SetExact(AlarmType type, long triggerAtMillis, PendingIntent operation) => Set(type, triggerAtMillis, operation);

        public void SetAndAllowWhileIdle(AlarmType type, long triggerAtMillis, PendingIntent operation) => Set(type, triggerAtMillis, operation);

        public void Cancel(PendingIntent operation)
        {
            lock (alarms)
                alarms.RemoveAll(a => a.Operation == operation);
        }

        /// <summary>Fires the alarms due at the given time, earliest first: each goes away and its pending intent is sent.</summary>
        public static void FireDue(long nowMillis)
        {
            List<Alarm> due;
            lock (alarms)
            {
                due = alarms.Where(a => a.TriggerAtMillis <= nowMillis).OrderBy(a => a.TriggerAtMillis).ToList();
                alarms.RemoveAll(due.Contains);
            }
            foreach (var alarm in due)
                alarm.Operation.Send();
        }
    }
}

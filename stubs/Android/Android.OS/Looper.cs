// Stands in for android.os.Looper and Handler: the main thread's message queue. Nothing runs by itself:
// the starter or a test pumps the queue (RunPending, PumpUntilIdle, PumpUntil), and the thread that pumps is
// the UI thread while it does. The UI SynchronizationContext posts to the same queue, so an awaited call in
// an activity comes back on it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Android.OS
{
    public sealed class Looper : Java.Lang.Object
    {
        readonly object sync = new object();
        readonly List<(long Due, long Seq, Action Action)> queue = new List<(long, long, Action)>();
        readonly Stopwatch clock = Stopwatch.StartNew();
        readonly SynchronizationContext context;
        long seq;
        int operations;
        Thread thread;

        Looper()
        {
            context = new UiSynchronizationContext(this);
        }

        public static Looper MainLooper { get; } = new Looper();

        internal bool IsCurrentThread => thread == Thread.CurrentThread;

        public void Post(Action action, long delayMillis = 0)
        {
            lock (sync)
            {
                queue.Add((clock.ElapsedMilliseconds + Math.Max(0, delayMillis), seq++, action));
                Monitor.PulseAll(sync);
            }
        }

        /// <summary>Runs the action now when on the UI thread, else queues it.</summary>
        internal void Run(Action action)
        {
            if (IsCurrentThread)
                action();
            else
                Post(action);
        }

        bool TakeDue(out Action action)
        {
            lock (sync)
            {
                long now = clock.ElapsedMilliseconds;
                int best = -1;
                for (int i = 0; i < queue.Count; i++)
                    if (queue[i].Due <= now && (best < 0 || queue[i].Due < queue[best].Due || (queue[i].Due == queue[best].Due && queue[i].Seq < queue[best].Seq)))
                        best = i;
                action = best < 0 ? null : queue[best].Action;
                if (best >= 0)
                    queue.RemoveAt(best);
                return best >= 0;
            }
        }

        /// <summary>Runs every message that is due, including those they post. Returns how many ran.</summary>
        public int RunPending()
        {
            var previousThread = thread;
            var previousContext = SynchronizationContext.Current;
            thread = Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(context);
            int count = 0;
            try
            {
                while (TakeDue(out var action))
                {
                    action();
                    count++;
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previousContext);
                thread = previousThread;
            }
            return count;
        }

        /// <summary>Pumps until the condition holds; false when the timeout passes first.</summary>
        public bool PumpUntil(Func<bool> condition, int timeoutMillis = 10000)
        {
            var watch = Stopwatch.StartNew();
            while (true)
            {
                RunPending();
                if (condition())
                    return true;
                if (watch.ElapsedMilliseconds > timeoutMillis)
                    return false;
                lock (sync)
                    Monitor.Wait(sync, 10);
            }
        }

        /// <summary>
        /// Pumps until no message has run for quietMillis and no async void method begun on this thread is
        /// still awaiting (background work keeps it going), or until timeoutMillis. Messages delayed beyond
        /// the quiet time stay queued.
        /// </summary>
        public void PumpUntilIdle(int quietMillis = 300, int timeoutMillis = 10000)
        {
            var watch = Stopwatch.StartNew();
            var quiet = Stopwatch.StartNew();
            while ((quiet.ElapsedMilliseconds < quietMillis || Volatile.Read(ref operations) > 0) && watch.ElapsedMilliseconds < timeoutMillis)
            {
                if (RunPending() > 0)
                    quiet.Restart();
                lock (sync)
                    Monitor.Wait(sync, 10);
            }
        }

        sealed class UiSynchronizationContext : SynchronizationContext
        {
            readonly Looper looper;

            public UiSynchronizationContext(Looper looper) { this.looper = looper; }

            public override void Post(SendOrPostCallback d, object state) => looper.Post(() => d(state));

            // an async void method begun on the UI thread counts from its start to its end
            public override void OperationStarted() => Interlocked.Increment(ref looper.operations);

            public override void OperationCompleted() => Interlocked.Decrement(ref looper.operations);

            public override void Send(SendOrPostCallback d, object state)
            {
                if (looper.IsCurrentThread)
                {
                    d(state);
                    return;
                }
                using (var done = new ManualResetEventSlim())
                {
                    looper.Post(() => { try { d(state); } finally { done.Set(); } });
                    done.Wait();
                }
            }

            public override SynchronizationContext CreateCopy() => this;
        }
    }

    public class Handler : Java.Lang.Object
    {
        readonly Looper looper;

        public Handler() : this(Looper.MainLooper) { }

        public Handler(Looper looper) { this.looper = looper; }

        public Looper Looper => looper;

        public bool Post(Action action)
        {
            looper.Post(action);
            return true;
        }
    }
}

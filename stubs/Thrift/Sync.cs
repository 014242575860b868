// Stand-in for the old synchronous Thrift C# library: helper that waits for ApacheThrift's async calls.
extern alias ApacheThrift;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Thrift
{
    internal static class Sync
    {
        /// <summary>
        /// Runs an async call to its end on this thread. The caller's SynchronizationContext (a UI
        /// looper) is taken off while it runs, so no continuation waits for the blocked thread.
        /// </summary>
        public static T Wait<T>(Func<ValueTask<T>> call)
        {
            if (TaskScheduler.Current != TaskScheduler.Default)
                return Task.Run(() => call().AsTask()).GetAwaiter().GetResult();
            var context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                var task = call();
                return task.IsCompletedSuccessfully ? task.Result : task.AsTask().GetAwaiter().GetResult();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        public static void Wait(Func<Task> call)
        {
            Wait(async () => { await call(); return 0; });
        }
    }
}

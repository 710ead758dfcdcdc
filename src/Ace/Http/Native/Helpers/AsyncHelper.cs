/*
 * Blocks the caller until an async delegate finishes, starting it on the default thread-pool
 * scheduler rather than the caller's context.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Ace.Http.Native.Helpers
{
    public static class AsyncHelper
    {     
        private static readonly TaskFactory _taskFactory = new TaskFactory(CancellationToken.None, TaskCreationOptions.None, TaskContinuationOptions.None, TaskScheduler.Default);

        public static TResult RunSync<TResult>(Func<Task<TResult>> func)
        {
            // Unwrap turns the Task<Task<TResult>> from StartNew into the inner task, and
            // GetResult rethrows its original exception unwrapped.
            return _taskFactory.StartNew(func).Unwrap().GetAwaiter().GetResult();
        }

        public static void RunSync(Func<Task> func)
        {
            _taskFactory.StartNew(func).Unwrap().GetAwaiter().GetResult();
        }
    }
}

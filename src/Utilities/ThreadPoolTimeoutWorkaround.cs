using System;
using System.Threading;

namespace BelveNex.Utilities.v11
{
    /// <summary>
    /// WCF dispatches each call on the thread pool, which grows slowly; a burst of calls then waits
    /// and times out. Raising the pool's minimum lets a burst start at once.
    /// </summary>
    public static class ThreadPoolTimeoutWorkaround
    {
        private const int MINIMUM_THREADS = 100;

        public static void DoWorkaround()
        {
            int workerThreads, completionPortThreads;
            ThreadPool.GetMinThreads(out workerThreads, out completionPortThreads);
            ThreadPool.SetMinThreads(Math.Max(workerThreads, MINIMUM_THREADS), Math.Max(completionPortThreads, MINIMUM_THREADS));
        }
    }
}

using System;
using System.Runtime;
using Pritatro.Common.LogUtility;

namespace Pritatro.CommonCPS.RadioManagement.CommonBase.Utility
{
    /// <summary>
    /// Memory cleaner
    /// </summary>
    public static class MemoryCleaner
    {
        private static readonly ILog _logger = LogManager.GetLogger(LoggerName.RMCLoggerName);

        private static readonly object _lockObject = new object();

        /// <summary>
        /// Raised before collecting garbage so that subscribers can clear their caches
        /// </summary>
        public static event Action<object, MemoryCleanerEventArgs> ClearCache;

        /// <summary>
        /// Cleanup garbage from memory
        /// </summary>
        public static void CleanGarbageFromMemory()
        {
            // Serializes concurrent cleanups so the before and after measurements of two calls
            // cannot interleave.
            lock (_lockObject)
            {
                long totalMemoryBefore = GC.GetTotalMemory(false);

                // Raised before the collection so caches released by subscribers are reclaimed in
                // this same pass. Handlers run on the calling thread while the lock is held.
                ClearCache?.Invoke(null, new MemoryCleanerEventArgs());

                // CompactOnce resets after the next blocking full collection, so it has to be set
                // on every call.
                GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
                GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced, true, true);
                GC.WaitForPendingFinalizers();

                long totalMemoryAfter = GC.GetTotalMemory(false);
                // The shift converts bytes to whole megabytes, truncating. For example, 5,767,168
                // bytes freed gives 5. Growth during the pass clamps to 0.
                long freedMemoryMegaBytes = Math.Max(0, (totalMemoryBefore - totalMemoryAfter) >> 20);

                // Do not localize
                _logger.Warn(nameof(CleanGarbageFromMemory), FormattableString.Invariant($"Freed {freedMemoryMegaBytes.ToString("N0")} MB of memory."));
            }
        }
    }

    /// <summary>
    /// Memory cleaner event args
    /// </summary>
    public class MemoryCleanerEventArgs : EventArgs
    {
        public int DocumentChangeset { get; set; }
    }
}

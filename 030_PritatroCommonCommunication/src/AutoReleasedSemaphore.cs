using System.Threading;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// A one-holder lock whose Release only gives back what the calling thread took, so a
    /// Release after a wait that timed out does nothing.
    /// </summary>
    internal sealed class AutoReleasedSemaphore
    {
        /// <summary>
        /// Lets one flash job at a time use an upgrade file.
        /// </summary>
        public static readonly AutoReleasedSemaphore addUpgradeJobSem = new AutoReleasedSemaphore();

        private readonly SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);
        private readonly ThreadLocal<int> held = new ThreadLocal<int>();

        public bool WaitOne(int millisecondsTimeout)
        {
            bool taken = semaphore.Wait(millisecondsTimeout);
            if (taken)
            {
                held.Value++;
            }
            return taken;
        }

        public void Release()
        {
            if (held.Value > 0)
            {
                held.Value--;
                semaphore.Release();
            }
        }
    }
}

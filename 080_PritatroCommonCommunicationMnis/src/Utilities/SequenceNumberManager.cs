using System.Threading;
using Pritatro.Common.Communication.Mnis.Requests;

namespace Pritatro.Common.Communication.Mnis.Utilities
{
    /// <summary>
    /// Numbers requests 1, 2, 3 ... from the last reset; safe to call from several threads.
    /// </summary>
    public class SequenceNumberManager : ISequenceNumberManager
    {
        private int _sequenceNumber;

        public uint GetSequenceNumber()
        {
            return unchecked((uint)Interlocked.Increment(ref _sequenceNumber));
        }

        public void ResetSequenceNumber()
        {
            Interlocked.Exchange(ref _sequenceNumber, 0);
        }
    }
}

using System.Net;
using System.Threading.Tasks;
using Pritatro.Common.Communication.Mnis.Internals;

namespace Pritatro.Common.Communication.Mnis.Interfaces
{
    /// <summary>
    /// Tracks the requests waiting for a reply by sequence number, hands each reply to its handler
    /// and queues the data radios send.
    /// </summary>
    public interface IMnisMessage
    {
        void AddNew(uint sequenceNumber);

        Task UpdateTaskState(uint sequenceNumber, TaskState state);

        Task<TaskState> WaitForTaskToEnd(uint sequenceNumber, int timeoutInMs);

        Task ProcessMessageAsync(OpCodeEnum opCode, byte[] message);

        bool TryAddDataRXQueueForRadio(IPEndPoint radioEndpoint);

        DataRXQueue GetDataRXQueueForRadio(IPEndPoint radioEndpoint);
    }
}

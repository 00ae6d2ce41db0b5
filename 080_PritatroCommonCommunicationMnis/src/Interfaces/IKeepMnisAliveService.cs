using System.Threading;
using System.Threading.Tasks;

namespace Pritatro.Common.Communication.Mnis.Interfaces
{
    public interface IKeepMnisAliveService
    {
        /// <summary>
        /// Sends keep-alive requests until the connection is cancelled or too many go unanswered.
        /// </summary>
        Task StartAsync();

        bool IsAlive();

        Task ProcessKeepAliveResponseAsync(byte[] message, CancellationToken cancellationToken);
    }
}

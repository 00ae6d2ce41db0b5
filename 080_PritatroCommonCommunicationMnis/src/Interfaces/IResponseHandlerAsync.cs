using System.Threading;
using System.Threading.Tasks;
using Pritatro.Common.Communication.Mnis.Responses;

namespace Pritatro.Common.Communication.Mnis.Interfaces
{
    /// <summary>
    /// Handles one type of reply from the MNIS server.
    /// </summary>
    public interface IResponseHandlerAsync<in TResponse> where TResponse : ResponseBase
    {
        Task HandleResponseAsync(TResponse response, CancellationToken cancellationToken);
    }
}

using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Pritatro.Common.Communication.Mnis.Interfaces
{
    /// <summary>
    /// The TCP connection to the MNIS server. The cancellation token source ends the connection's
    /// tasks; Dispose closes the connection.
    /// </summary>
    public interface IMnisConnectionManager : IDisposable
    {
        Task ConnectAsync(string mnisAddress, int mnisPort);

        bool IsConnected();

        IPEndPoint GetRemoteEndPoint();

        CancellationTokenSource GetCancellationTokenSource();

        Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken);

        Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken);
    }
}

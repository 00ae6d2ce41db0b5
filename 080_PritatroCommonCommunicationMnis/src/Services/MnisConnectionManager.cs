/*
 * Holds one TCP client and its stream to the MNIS server, and sends every read and write through
 * RunCancellable. RunCancellable links the caller's token with a token source shared by the whole
 * manager. ConnectAsync must run before ReadAsync or WriteAsync, because only it sets the stream.
 * Dispose cancels the shared source and closes the connection. A later ConnectAsync starts again
 * with a fresh source and a new client.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Pritatro.Common.Communication.Mnis.Interfaces;
using Pritatro.Common.Communication.Mnis.Internals;
using Pritatro.Common.LogUtility;

namespace Pritatro.Common.Communication.Mnis.Services
{
    /// <summary>
    /// The TCP connection to the MNIS server. A read or write that is cancelled, by its own token
    /// or by the manager's, closes the connection and throws OperationCanceledException.
    /// </summary>
    public class MnisConnectionManager : IMnisConnectionManager
    {
        private readonly ILog _logger;
        private TcpClient _tcpClient;
        private NetworkStream _stream;
        private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

        /// <summary>
        /// A null client is created on connect; a null logger takes the MNIS service's log.
        /// </summary>
        public MnisConnectionManager(TcpClient tcpClient, ILog logger)
        {
            _tcpClient = tcpClient;
            _logger = logger ?? LogManager.GetLogger(MnisConfig.MnisServiceNameLoggerName);
        }

        public async Task ConnectAsync(string mnisAddress, int mnisPort)
        {
            // A cancelled source stays cancelled, so every linked token made from it would cancel
            // at once and close the new connection; it is replaced before connecting.
            if (_cancellationTokenSource.IsCancellationRequested)
            {
                _cancellationTokenSource = new CancellationTokenSource();
            }

            // A client is created when there is none, as after Dispose, or when it has no socket.
            if (_tcpClient == null || _tcpClient.Client == null)
            {
                _tcpClient = new TcpClient();
            }

            // A client handed in already connected is used as it is.
            if (!_tcpClient.Connected)
            {
                await _tcpClient.ConnectAsync(mnisAddress, mnisPort);
            }

            _stream = _tcpClient.GetStream();
            _logger.EventInfo($"Connected to MNIS at {mnisAddress}:{mnisPort}");
        }

        public bool IsConnected()
        {
            // TcpClient.Connected reports the state as of the socket's last operation, so this can
            // stay true for a link the server has dropped.
            return _tcpClient?.Client != null && _tcpClient.Connected && _stream != null;
        }

        public IPEndPoint GetRemoteEndPoint()
        {
            return _tcpClient?.Client?.RemoteEndPoint as IPEndPoint;
        }

        public CancellationTokenSource GetCancellationTokenSource()
        {
            return _cancellationTokenSource;
        }

        public Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
        {
            // RunCancellable returns a result, so a write returns 0 to fit it.
            return RunCancellable(async token =>
            {
                await _stream.WriteAsync(buffer, offset, count, token);
                return 0;
            }, cancellationToken);
        }

        public Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
        {
            return RunCancellable(token => _stream.ReadAsync(buffer, offset, count, token), cancellationToken);
        }

        /// <summary>
        /// A network stream does not stop a pending read when its token is cancelled, so the
        /// connection is closed to end it.
        /// </summary>
        private async Task<TResult> RunCancellable<TResult>(Func<CancellationToken, Task<TResult>> operation, CancellationToken cancellationToken)
        {
            // If either token is already cancelled, Register runs Close at once, so the operation
            // fails on a closed stream.
            using (var linked = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, _cancellationTokenSource.Token))
            using (linked.Token.Register(Close))
            {
                try
                {
                    return await operation(linked.Token);
                }
                catch (Exception ex) when (linked.IsCancellationRequested && !(ex is OperationCanceledException))
                {
                    // Closing the stream makes a pending operation fail with some other exception;
                    // when cancellation caused it, that failure becomes an
                    // OperationCanceledException, and errors without cancellation pass through
                    // unchanged.
                    throw new OperationCanceledException(linked.Token);
                }
            }
        }

        private void Close()
        {
            _stream?.Close();
            _tcpClient?.Close();
        }

        public void Dispose()
        {
            // Cancelling first runs the Close registered by every operation in progress.
            _cancellationTokenSource.Cancel();
            Close();
            _stream = null;
            _tcpClient = null;
        }
    }
}

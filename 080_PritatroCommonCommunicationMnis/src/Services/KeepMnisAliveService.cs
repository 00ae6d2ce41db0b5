/*
 * Keeps an MNIS connection marked alive by sending a fixed keep-alive message in a loop until the
 * connection's token is cancelled. The loop in StartAsync counts every send as missed in advance.
 * ProcessKeepAliveResponseAsync, run for each keep-alive response, sets that shared counter back
 * to zero, which is why both sides use Interlocked. IsAlive reports true from the start of
 * StartAsync until its loop ends for any reason.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Pritatro.Common.Communication.Mnis.Interfaces;
using Pritatro.Common.Communication.Mnis.Internals;
using Pritatro.Common.Communication.Mnis.Requests;
using Pritatro.Common.LogUtility;

namespace Pritatro.Common.Communication.Mnis.Services
{
    /// <summary>
    /// Sends a keep-alive request every MnisConstants.KeepAliveIntervalMs. The connection counts
    /// as alive until MnisConstants.MaxMissedKeepAlives requests in a row go unanswered, the
    /// connection is cancelled or a send fails.
    /// </summary>
    public class KeepMnisAliveService : IKeepMnisAliveService
    {
        private readonly IMnisConnectionManager _connectionManager;
        private readonly ILog _logger;
        private readonly IInternalMnisConfiguration _internalMnisConfiguration;
        /// <summary>
        /// Serialized once and reused. SequenceNumber is never set, so every keep-alive carries
        /// sequence number 0 and the same bytes.
        /// </summary>
        private readonly byte[] _keepAliveMessage = new KeepAliveRequest().Serialize();
        private int _missedKeepAlives;
        private volatile bool _isAlive;

        public KeepMnisAliveService(IMnisConnectionManager connectionManager, ILog logger, IInternalMnisConfiguration internalMnisConfiguration)
        {
            _connectionManager = connectionManager;
            _logger = logger;
            _internalMnisConfiguration = internalMnisConfiguration;
        }

        public bool IsAlive() => _isAlive;

        public async Task StartAsync()
        {
            CancellationToken token = _connectionManager.GetCancellationTokenSource().Token;
            // Reset at each start, so misses from an earlier run do not count against a restarted
            // loop.
            _missedKeepAlives = 0;
            _isAlive = true;
            try
            {
                while (!token.IsCancellationRequested)
                {
                    // The counter is raised before each send and cleared by any response. With
                    // MaxMissedKeepAlives of N and no replies, N requests go out, and the next
                    // pass reaches N+1 and stops without sending.
                    if (Interlocked.Increment(ref _missedKeepAlives) > MnisConstants.MaxMissedKeepAlives)
                    {
                        _logger.EventError($"No keep-alive response from MNIS to the last {MnisConstants.MaxMissedKeepAlives} requests");
                        break;
                    }

                    if (_internalMnisConfiguration.EnableSerializationLogging)
                    {
                        _logger.Debug($"Sending keep-alive, Raw bytes :{BitConverter.ToString(_keepAliveMessage)}");
                    }

                    await _connectionManager.WriteAsync(_keepAliveMessage, 0, _keepAliveMessage.Length, token);
                    // The delay takes the token, so a cancellation ends the wait at once. The
                    // cancellation exception is caught below and ends the loop quietly.
                    await Task.Delay((int)MnisConstants.KeepAliveIntervalMs, token);
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Keep-alive failed");
            }
            finally
            {
                // In finally, so a cancellation, a send error or too many misses all leave IsAlive
                // false.
                _isAlive = false;
            }
        }

        public Task ProcessKeepAliveResponseAsync(byte[] message, CancellationToken cancellationToken)
        {
            if (!cancellationToken.IsCancellationRequested)
            {
                // Any keep-alive response clears the misses, whatever it holds, but only while the
                // token is not cancelled.
                Interlocked.Exchange(ref _missedKeepAlives, 0);
            }

            return Task.CompletedTask;
        }
    }
}

/*
 * Runs a client session with an MNIS server over a TCP connection owned by an
 * IMnisConnectionManager. StartAsync connects, starts a background listen loop, then sends a
 * version query and a set-options request and starts the keep-alive service, in that order. Every
 * outgoing request is registered in _mnisMessage under its sequence number, and callers wait on
 * that number while the listen loop feeds incoming frames back to _mnisMessage or to the
 * keep-alive service. A single cancellation token source from the connection manager ends the
 * listen loop, the reads, the receive polling and the send retries, and Stop or Dispose cancels it
 * and tears everything down once.
 */
using System;
using System.Collections.Generic;
using Pritatro.Common.LogUtility;
using Pritatro.Common.Communication.Mnis.Config;
using Pritatro.Common.Communication.Mnis.Exceptions;
using Pritatro.Common.Communication.Mnis.Interfaces;
using Pritatro.Common.Communication.Mnis.Internals;
using Pritatro.Common.Communication.Mnis.Utilities;
using Newtonsoft.Json;
using System.Diagnostics;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Pritatro.Common.Communication.Mnis.Requests;
using Pritatro.Common.Communication.Mnis.Factory;

namespace Pritatro.Common.Communication.Mnis.Services
{
    public class MnisService<T> : IMnisService, IDisposable
    {
        /// <summary>
        /// Either the injected logger or one obtained from LogManager under the MNIS service logger
        /// name, so it is never null after construction.
        /// </summary>
        private readonly ILog _logger;
        private readonly IMnisConnectionManager _connectionManager;
        private readonly IMnisMessage _mnisMessage;
        private readonly IInternalMnisConfiguration _internalMnisConfiguration;
        private readonly MnisConfigParams _mnisConfigParams;
        private readonly IKeepMnisAliveService _keepAliveService;
        /// <summary>
        /// Builds every request and stamps it with a sequence number from the SequenceNumberManager
        /// created in the constructor. It is reset on dispose.
        /// </summary>
        private readonly RequestFactory _requestFactory;
        /// <summary>
        /// Task of the running listen loop, checked by StartAsync to avoid a second loop and
        /// awaited for up to five seconds during dispose.
        /// </summary>
        private Task _listenTask;
        /// <summary>
        /// Task returned by the keep-alive service, kept so Dispose can wait for it alongside the
        /// listen task.
        /// </summary>
        private Task _keepAliveTask;

        /// <summary>
        /// Set only at the end of Dispose(bool). Stop and TestConnection read it to refuse work on
        /// a torn-down service.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// This flag is to prevent Stop being called multiple time
        /// </summary>
        private bool _isStopping = false;

        /// <summary>
        /// Lock object to make sure that the Stop method is thread safe
        /// </summary>
        private readonly object _stopSyncObject = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="MnisService{T}"/> class.
        /// </summary>
        /// <param name="mnisConnectionManager">The Mnis Connection Manager</param>
        /// <param name="internalMnisConfiguration">Flags for internal Mnis configuration</param>
        /// <param name="logger">Optional logger instance</param>
        /// <exception cref="ArgumentNullException">Thrown if any required parameters are null</exception>
        public MnisService(IMnisConnectionManager mnisConnectionManager,
                           IInternalMnisConfiguration internalMnisConfiguration,
                           ILog logger = null)
        {
            // Both required dependencies are checked before the message handler is built, because
            // MnisMessage and KeepMnisAliveService are created from them.
            _connectionManager = mnisConnectionManager ?? throw new ArgumentNullException("mnisConnectionManager");
            _logger = logger ?? LogManager.GetLogger(MnisConfig.MnisServiceNameLoggerName);
            _internalMnisConfiguration = internalMnisConfiguration ?? throw new ArgumentNullException("internalMnisConfiguration");
            // The response handler factory receives this instance, so response handlers created
            // from it can reach back into the service.
            _mnisMessage = new MnisMessage<T>(_logger, new ResponseHandlerFactory(this, _logger), _internalMnisConfiguration);
            _mnisConfigParams = MnisConfigParams.Load();

            // The sequence number manager is passed only to the request factory, so sequence
            // numbers come from the factory alone.
            ISequenceNumberManager sequenceNumberManager = new SequenceNumberManager();
            _requestFactory = new RequestFactory(sequenceNumberManager);
            _keepAliveService = new KeepMnisAliveService(_connectionManager, _logger, _internalMnisConfiguration);

            Dispacher.ResponseHandlerResolver.Initialize();
        }

        public bool IsConnected() => _connectionManager.IsConnected();


        /// <summary>
        /// Connects to the MNIS service at the specified address and port.
        /// </summary>
        /// <param name="mnisAddress">IP address of the MNIS service</param>
        /// <param name="mnisPort">Port number of the MNIS service</param>
        /// <exception cref="Exception">Thrown when the prerequisites to start listening fails</exception>
        /// <exception cref="MnisVersionNotSupportedException">Thrown when the MNIS service does not support the version of the client</exception>
        /// <exception cref="NoResponseFromMnisException">Thrown when the MNIS service does not respond to the request</exception>
        /// <exception cref="SetOptionsFailedException">Thrown when the set options request fails</exception>
        /// <returns>An empty task</returns>
        public async Task StartAsync(string mnisAddress, int mnisPort)
        {
            // Any failure during connect or initialization logs the error, stops the service and
            // rethrows, so a failed start leaves the instance disposed.
            try
            {
                _logger.EventInfo($"Opening connection to Mnis TCP CI at {mnisAddress}:{mnisPort}");
                await ConnectAsync(mnisAddress, mnisPort);
                // The connection manager may return without being connected, so this is checked
                // explicitly and the service is stopped without throwing.
                if (!IsConnected())
                {
                    Stop();
                    return;
                }
                // If a listen loop is still running, this returns before initialization, so the
                // version and options handshake is not repeated on a live session.
                if (_listenTask != null && !_listenTask.IsCompleted)
                {
                    _logger.Warn($"MnisService is already listening to {mnisAddress}:{mnisPort}.");
                    return;
                }
                // The listen loop must be running before the handshake requests go out, because
                // incoming frames reach _mnisMessage only through ListenAsync, and the waits in
                // the handshake depend on them.
                _listenTask = ListenAsync();
                await InitializeConnectionAsync();
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"Failed to connect to Mnis TCP CI at {mnisAddress}:{mnisPort}");
                Stop();
                throw;
            }
        }

        /// <summary>
        /// Connects to the MNIS service asynchronously.
        /// </summary>
        /// <param name="mnisAddress">IP address of the MNIS service</param>
        /// <param name="mnisPort">Port number of the MNIS service</param>
        /// <exception cref="InvalidOperationException">Thrown when attempting to connect to a different address and port while already connected</exception>
        protected async Task ConnectAsync(string mnisAddress, int mnisPort)
        {
            // Reconnecting to the endpoint already in use is a logged no-op, while a different
            // address or port throws instead of silently switching connections.
            if (IsConnected())
            {
                var connectedEndpoint = _connectionManager.GetRemoteEndPoint();
                // The address is compared as a string, so the caller's text must match
                // IPAddress.ToString() exactly to count as the same endpoint.
                if (connectedEndpoint.Address.ToString() == mnisAddress && connectedEndpoint.Port == mnisPort)
                {
                    _logger.Warn($"Attempting to connect to {mnisAddress}:{mnisPort}. MnisService is already connected to the same address and port.");
                    return;
                }
                else if (connectedEndpoint.Address.ToString() != mnisAddress || connectedEndpoint.Port != mnisPort)
                {
                    throw new InvalidOperationException($"Attempting to connect to {mnisAddress}:{mnisPort}. MnisService is already connected to {connectedEndpoint}");
                }
            }

            await _connectionManager.ConnectAsync(mnisAddress, mnisPort);  
        }
        private async Task InitializeConnectionAsync()
        {
            try
            {
                // The handshake is skipped quietly if the connection dropped after StartAsync
                // checked it.
                if (!IsConnected()) return;
                
                // Converts the configured seconds to milliseconds for WaitForTaskToEnd. For
                // example, a 5 second setting gives 5000 ms for each of the two requests.
                int timeoutInMs = (int)TimeSpan.FromSeconds(MnisConfig.ReadMessageTimeoutInSeconds).TotalMilliseconds;
                // The version query goes first and must succeed before options are set. Either
                // step throwing skips the keep-alive start.
                await SendVersionQueryRequest(timeoutInMs);
                await SendSetOptionsRequest(timeoutInMs);
                StartKeepAliveService();
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Failed to initialize connection");
                throw;
            }
        }
        private async Task SendVersionQueryRequest(int timeoutInMs)
        {
            var versionQueryRequest = _requestFactory.GenerateVersionQueryRequest();
            await SendAsync(versionQueryRequest);
            TaskState state = await _mnisMessage.WaitForTaskToEnd(versionQueryRequest.SequenceNumber, timeoutInMs);
            // Failure is checked before the timeout flags, so a failed query reports an
            // unsupported version even if other flags are also set.
            if (state.HasFlag(TaskState.Failure)) throw new MnisVersionNotSupportedException();
            if (state.HasFlag(TaskState.Timeouted) || state.HasFlag(TaskState.Cancelled)) throw new NoResponseFromMnisException();
        }

        private async Task SendSetOptionsRequest(int timeoutInMs)
        {
            var setOptionsRequest = _requestFactory.GenerateSetOptionsRequest();
            await SendAsync(setOptionsRequest);
            TaskState state = await _mnisMessage.WaitForTaskToEnd(setOptionsRequest.SequenceNumber, timeoutInMs);
            // Only Failure is turned into an exception here. A timeout or cancellation lets
            // initialization go on to the keep-alive step.
            if (state.HasFlag(TaskState.Failure)) throw new SetOptionsFailedException();
        }

        private void StartKeepAliveService()
        {
            // The task is stored before the liveness check, so Dispose can still wait on it if the
            // check throws.
            _keepAliveTask = _keepAliveService.StartAsync();
            // The keep-alive service is checked right after starting. If it does not report alive,
            // initialization fails, and StartAsync stops the service.
            if (!_keepAliveService.IsAlive()) throw new KeepAliveMissingException(null);
        }

        /// <summary>
        /// Reports healthy only when the service is not disposed, the TCP client is connected and
        /// keep-alive is alive, checked in that order and logging the first failing condition.
        /// </summary>
        public bool TestConnection() 
        {
            if (_disposed)
            {
                _logger.Warn("MnisService is disposed");
                return false;
            }

            if (!IsConnected())
            {
                _logger.Warn("TCP Client is not connected");
                return false;
            }

            if (!_keepAliveService.IsAlive())
            {
                _logger.Warn("KeepAlive is not working");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Listens for messages from the MNIS server
        /// </summary>
        protected async Task ListenAsync()
        {
            // The loop runs until the shared token is cancelled or the connection drops. After it
            // ends for any reason, Stop tears the service down.
            while (!_connectionManager.GetCancellationTokenSource().IsCancellationRequested 
                    && _connectionManager.IsConnected())
            {
                try
                {         
                    // A null here covers a closed stream, a zero-length frame, cancellation,
                    // disconnection and a read timeout. A silence longer than the read timeout
                    // therefore also ends the loop.
                    var message = await ReadMessageAsync();
                    
                    // even if the connection is not cancelled, but if the message received is null, we assume that the server has closed the connection
                    if (message == null)
                    {
                        _logger.Warn("Disconnected From Server");
                        break;
                    }
                    
                    // The first byte of each frame body is its opcode. Keep-alive responses go to
                    // the keep-alive service, and every other opcode goes to the message handler
                    // that completes pending requests.
                    OpCodeEnum opCode = (OpCodeEnum)message[0];
                    if (opCode == OpCodeEnum.KeepAliveResponse)
                    {
                        await _keepAliveService.ProcessKeepAliveResponseAsync(message, _connectionManager.GetCancellationTokenSource().Token);
                    }
                    else
                    {
                        await _mnisMessage.ProcessMessageAsync(opCode, message);
                    }                    
                }
                catch (Exception ex)
                {
                    // Only errors that HandleException classifies as fatal end the loop. Others
                    // are logged and the next frame is read.
                    if (HandleException(ex))
                    {
                        break;
                    }
                }
            }
            Stop();
        }
        
        private bool HandleException(Exception ex)
        {
            bool shouldBreak = false;
            // The switch uses the exact runtime type name, so derived types such as
            // TaskCanceledException fall to the default branch rather than the
            // OperationCanceledException case.
            switch (ex.GetType().Name)
            {
                case nameof(OperationCanceledException):
                    _logger.Warn(ex, "Operation canceled");
                    shouldBreak = true;
                    break;

                case nameof(ObjectDisposedException):
                    // A disposed stream is expected after cancellation, so the warning is logged
                    // only when no cancellation was requested. The loop ends either way.
                    if (!_connectionManager.GetCancellationTokenSource().IsCancellationRequested)
                    {
                        _logger.Warn(ex, "NetworkStream has been disposed");
                    }
                    shouldBreak = true;
                    break;

                case nameof(KeyNotFoundException):
                    // A response with no registered handler stops the listener rather than
                    // skipping the frame.
                    _logger.Warn(ex, "Unable to handle a response. Handler has not been registered");
                    shouldBreak = true;   
                    break;
                
                case nameof(NotSupportedException):
                    // this seems to be unique to some packet capture software where they don't support setting timeouts on streams. 
                    // so we can just ignore it and not shut down the listen thread, since read will still block if timeout isn't set.
                    _logger.EventWarning(ex.Message);
                    // The only case that keeps the loop running.
                    shouldBreak = false; 
                    break;

                default:
                    _logger.Error(ex, "Error while listening for messages");
                    shouldBreak = true;
                    break;
            }

            return shouldBreak;
        }

        private async Task<byte[]> ReadMessageAsync()
        {
            // Frames have a two-byte length prefix that excludes itself. The header is read first,
            // then exactly that many body bytes.
            var headerBuffer = new byte[2];

            // read the message header to get the length of the entire message 
            int result = await ReadExactAsync(headerBuffer, 2);
            if (result <= 0) return null;
            
            // this is how all Mnis messages are structured, header first saying how long the rest of the message is
            var messageLength = BitConverterRespectingEndianness.ToInt16(headerBuffer);
            var message = new byte[messageLength];

            // read the rest of the message and return
            result = await ReadExactAsync(message, messageLength);
            if (result <= 0) return null;

            return message;
        }

        protected async Task SendAsync(RequestBase request)
        {
            // The sequence number is registered before the connection check and the write, so a
            // reply arriving soon after the write can be matched to it.
            _mnisMessage.AddNew(request.SequenceNumber);

            // A disconnected client here stops the whole service before throwing, so one failed
            // send ends the session.
            if (!IsConnected())
            {
                _logger.EventError("TCP Client is not connected");
                Stop();
                throw new TcpConnectionDisconnectedException("Mnis Disconnected");
            }
            var message = _requestFactory.ToByteArray(request);

            // Serialization logging writes the request as JSON and its raw bytes in hex at debug
            // level, and it is turned on through the internal configuration.
            if (_internalMnisConfiguration.EnableSerializationLogging)
            {
                _logger.Debug($"Sending[1/2] Request of type {request.GetType()}.", JsonConvert.SerializeObject(request));
                _logger.Debug($"Sending[2/2] Request of length {message.Length}, Raw bytes :{BitConverter.ToString(message)}");
            }

            await _connectionManager.WriteAsync(message, 0, message.Length, _connectionManager.GetCancellationTokenSource().Token);

            // The state moves to WaitingForResponse only after the write completes. If the write
            // throws, the entry stays registered in its initial state.
            await _mnisMessage.UpdateTaskState(request.SequenceNumber, TaskState.WaitingForResponse);
        }
        protected async Task<int> ReadExactAsync(byte[] buffer, int length)
        {
            // Returns -1 when not connected, cancelled or timed out, 0 when the stream yields no
            // bytes, and otherwise the full requested length, never a partial count.
            if (!IsConnected())
            {
                _logger.EventError("Cannot Read - Not connected to the server");
                return -1;
            }

            TimeSpan timeout = TimeSpan.FromSeconds(MnisConfig.ReadMessageTimeoutInSeconds);
            using CancellationTokenSource timeoutCancellationTokenSource = new CancellationTokenSource(timeout);

            try
            {
                int totalBytesRead = 0;
                while (totalBytesRead < length)
                {
                    // Re-checked before each chunk so that Stop or a dropped connection ends a
                    // partial read with -1.
                    if (_connectionManager.GetCancellationTokenSource().IsCancellationRequested || !_connectionManager.IsConnected())
                        return -1;
                 
                    int bytesRead = await _connectionManager.ReadAsync(buffer, totalBytesRead, (length - totalBytesRead), timeoutCancellationTokenSource.Token);
                    // return 0 if the next bytes couldn't be read from the stream (for example, the connection is closed)
                    if (bytesRead == 0) return 0;
                    totalBytesRead += bytesRead;
                }

                return totalBytesRead;
            }
            catch (OperationCanceledException ex)
            {
                // Only the read timeout token is passed to ReadAsync, so this catch mainly reports
                // a timeout as -1.
                _logger.Error(ex, "Read operation timed out");
                return -1;
            }
        }

        /// <summary>
        /// Turns the last DataTX state into an outcome. Success and Cancelled return normally, and
        /// any other state, including one still marked RequiresRetry after the retries are used up,
        /// is thrown as the exception from ToException.
        /// </summary>
        private void HandleFinalState(TaskState state)
        {
            if (state.HasFlag(TaskState.Success))
            {
                _logger.EventInfo($"DataTXRequest success");
                return;
            }

            if (state.HasFlag(TaskState.Cancelled))
            {
                _logger.Warn("DataTXRequest cancelled");
                return;
            }
            
            throw state.ToException();
        }
        public async Task SendDataAsync(byte[] payload, IPEndPoint radioEndpoint )
        {
            try
            {               
                // Each attempt builds a new request with a fresh sequence number. A limit of 3
                // allows three sends, with warnings for 2 and 1 remaining, and a limit of 0 or
                // less still sends once because of the do-while.
                int retry = _mnisConfigParams.TxResponseRetryLimit;
                int timeout = _mnisConfigParams.WaitForTxResponseTimeout;
                TaskState result;
                do
                {
                    // when disconnecting and reconnecting the MnisService, we need to break out
                    if (_connectionManager.GetCancellationTokenSource().Token.IsCancellationRequested)
                    {
                        _logger.Warn("DataRXNotificationHandler cancelled");
                        return;
                    }

                    // Generate and send the request
                    var dataTxRequest = _requestFactory.GenerateDataTXRequest(payload, radioEndpoint);
                    await SendAsync(dataTxRequest);
                    result = await _mnisMessage.WaitForTaskToEnd(dataTxRequest.SequenceNumber, timeout);

                    // Any final state without RequiresRetry ends the loop at once and is judged by
                    // HandleFinalState.
                    if (!result.HasFlag(TaskState.RequiresRetry))
                    {
                        break;
                    }

                    retry--;
                    if (retry > 0)
                    {
                        _logger.Warn($"DataTXRequest failed. Retrying {retry} more times");
                    }

                } while (retry > 0);

                HandleFinalState(result);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Failed to send DataTxRequest");
                throw;
            }
        }
        

        #region RX Notifications
        /// <summary>
        /// Blocks the calling thread, polling the radio's queue every 50 ms until data arrives, the
        /// connection drops or cancellation is requested. In the last two cases it returns the
        /// buffer of a freshly constructed Payload.
        /// </summary>
        public byte[] Receive(EndPoint radioEndpoint)
        {
            var stopwatch = Stopwatch.StartNew();

            try
            {
                if (!_connectionManager.IsConnected())
                {
                    _logger.EventError("Unable to receive a message. TCP Client is not connected");
                    throw new TcpConnectionDisconnectedException("Unable to receive a message. The MNIS connection is disconnected.");
                }

                // An endpoint that is not an IPEndPoint becomes null here. The queue for the radio
                // is normally created earlier by SubscribeForDataRXReceived.
                DataRXQueue dataQueue = _mnisMessage.GetDataRXQueueForRadio(radioEndpoint as IPEndPoint);
                Payload data = new Payload();

                _logger.EventInfo($"Getting data from queue for device with address {radioEndpoint}");
                while(_connectionManager.IsConnected() && !_connectionManager.GetCancellationTokenSource().IsCancellationRequested)
                {
                    if (dataQueue.DataQueueCount != 0)
                    {
                        data = dataQueue.GetData();
                        _logger.Debug($"Data dequeued for device with address {radioEndpoint}");
                        break;
                    }

                    Thread.Sleep(50);
                }

                return data.PayloadBuffer;
            }
            finally
            {
                stopwatch.Stop();
                _logger.Debug($"[MnisService Deque] for {radioEndpoint} took {stopwatch.ElapsedMilliseconds} ms");
            }
        }

        public void SubscribeForDataRXReceived(IPEndPoint radioEndpoint)
        {
            // Subscribing more than once is harmless. A second call finds the existing queue, logs
            // that, and still reports the subscription.
            bool dataQueueCreated = _mnisMessage.TryAddDataRXQueueForRadio(radioEndpoint);

            if (dataQueueCreated)
            {
                _logger.Debug($"Queue for device with address {radioEndpoint} created");
            }
            else
            {
                _logger.Debug($"Queue for device with address {radioEndpoint} already exists");
            }
            _logger.EventInfo($"Subscribed for data from device with address {radioEndpoint}");
        }

        #endregion

        public void Stop()
        {
            // In the event we call Stop multiple times, we need to make sure that we don't dispose of the MnisService multiple times as this will destroy the singleton and cause issues
            lock (_stopSyncObject)
            {
                // The flag and the disposed check under the lock make concurrent or repeated Stop
                // calls, from the listen loop, a failed send or a failed start, dispose only once.
                if (_isStopping ||  _disposed)
                {
                    return;
                }
                _isStopping = true;
                _logger.EventInfo("Stopping Mnis connection.");
                Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Guards direct repeated Dispose calls that bypass Stop's flag.
            if (_disposed) return;
            if (disposing)
            {
                // Dispose managed resources
                try
                {
                    // Cancelling the shared token first lets the listen loop, reads, Receive
                    // polling and send retries notice shutdown before the wait.
                    _connectionManager.GetCancellationTokenSource().Cancel();
                    // Waits at most 5000 ms for both background tasks and then continues with
                    // teardown whether they finished or not.
                    Task.WhenAll(new Task[] { _keepAliveTask, _listenTask }).Wait(5000);
                }
                catch (AggregateException ae)
                {
                    // one or more Task did not complete in time and will be terminated
                    _logger.Warn(ae, "One or more task did not complete in time and will be terminated");
                }
                catch (Exception ex)
                {
                    _logger.Warn(ex, "Exception Occured During Mnis Dispose");
                }
                finally
                {
                    // Runs even if the cancel or wait throws, so the connection is always released
                    // and the request factory reset once dispose starts.
                    _connectionManager?.Dispose();
                    _requestFactory.Reset();
                }
            }
            _disposed = true;
        }
    }
}

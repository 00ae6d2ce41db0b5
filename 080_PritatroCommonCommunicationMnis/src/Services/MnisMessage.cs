/*
 * Matches replies to the requests waiting for them and routes received radio data. A sender
 * registers a sequence number with AddNew before sending, then awaits WaitForTaskToEnd. The
 * listener passes each message to ProcessMessageAsync, which deserializes it by opcode and finds
 * the waiting TaskStateInfo by sequence number. It then has the factory build the opcode's handler
 * around that state, and the handler's result completes the wait. DataRX notifications get a fresh
 * state instead, and when their handler succeeds the payload goes to the sending radio's queue.
 * Both dictionaries are concurrent because senders and the listener use them from different
 * threads.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Pritatro.Common.Communication.Mnis.Dispacher;
using Pritatro.Common.Communication.Mnis.Interfaces;
using Pritatro.Common.Communication.Mnis.Internals;
using Pritatro.Common.Communication.Mnis.Responses;
using Pritatro.Common.LogUtility;

namespace Pritatro.Common.Communication.Mnis.Services
{
    /// <summary>
    /// Keeps a TaskStateInfo for each request waiting for its reply, by sequence number, and a
    /// queue of received data for each subscribed radio. Each reply goes to the handler that
    /// ResponseHandlerResolver names for its opcode.
    /// </summary>
    public class MnisMessage<T> : IMnisMessage
    {
        private readonly ILog _logger;
        private readonly IResponseHandlerFactory _responseHandlerFactory;
        private readonly IInternalMnisConfiguration _internalMnisConfiguration;
        private readonly IMnisCISerializer _serializer = new DefaultMnisCISerilizer();
        private readonly ConcurrentDictionary<uint, TaskStateInfo> _tasks = new ConcurrentDictionary<uint, TaskStateInfo>();
        private readonly ConcurrentDictionary<IPEndPoint, DataRXQueue> _dataRXQueues = new ConcurrentDictionary<IPEndPoint, DataRXQueue>();

        public MnisMessage(ILog logger, IResponseHandlerFactory responseHandlerFactory, IInternalMnisConfiguration internalMnisConfiguration)
        {
            _logger = logger;
            _responseHandlerFactory = responseHandlerFactory;
            _internalMnisConfiguration = internalMnisConfiguration;
        }

        public void AddNew(uint sequenceNumber)
        {
            // Must run before the request is sent, or a fast reply finds no entry and is dropped.
            // The indexer replaces any earlier entry under the same number.
            _tasks[sequenceNumber] = new TaskStateInfo();
        }

        public Task UpdateTaskState(uint sequenceNumber, TaskState state)
        {
            // An unknown or already removed number is ignored and returns a completed task.
            return _tasks.TryGetValue(sequenceNumber, out var taskState) ? taskState.UpdateState(state) : Task.CompletedTask;
        }

        /// <summary>
        /// Waits for the final state of the request; past the timeout the state gets Timeouted.
        /// The request is forgotten afterwards.
        /// </summary>
        public async Task<TaskState> WaitForTaskToEnd(uint sequenceNumber, int timeoutInMs)
        {
            if (!_tasks.TryGetValue(sequenceNumber, out var taskState))
            {
                // Thrown when AddNew was not called for this number, or when an earlier wait has
                // already removed it.
                throw new KeyNotFoundException($"No request with sequence number {sequenceNumber}");
            }

            try
            {
                using (var delayCancellation = new CancellationTokenSource())
                {
                    // The first task to finish wins. The delay is then cancelled so its timer does
                    // not outlive the wait.
                    var completed = await Task.WhenAny(taskState.CompletionSource.Task, Task.Delay(timeoutInMs, delayCancellation.Token));
                    delayCancellation.Cancel();
                    if (completed != taskState.CompletionSource.Task)
                    {
                        // The delay won, so the state is set to Timeouted through the same
                        // UpdateState path that handlers use.
                        await taskState.UpdateState(TaskState.Timeouted);
                    }
                }

                // The reply's handler completes the state on the listening thread, which would run
                // the caller's continuation inline: resume elsewhere so the caller cannot hold it.
                await Task.Yield();
                return await taskState.CompletionSource.Task;
            }
            finally
            {
                // Removed on every exit, including exceptions, so a reply arriving later is logged
                // as unmatched and dropped.
                _tasks.TryRemove(sequenceNumber, out _);
            }
        }

        public async Task ProcessMessageAsync(OpCodeEnum opCode, byte[] message)
        {
            if (_internalMnisConfiguration.EnableSerializationLogging)
            {
                _logger.Debug($"Received[1/2] message of length {message.Length}, Raw bytes :{BitConverter.ToString(message)}");
            }

            // The handler type and the response type both follow from the opcode alone.
            Type handlerType = ResponseHandlerResolver.GetResponseHandler(opCode);
            ResponseBase response = _serializer.DeserializeResponse(opCode, message);

            if (_internalMnisConfiguration.EnableSerializationLogging)
            {
                _logger.Debug($"Received[2/2] Response of type {response.GetType()}.", JsonConvert.SerializeObject(response));
            }

            var notification = response as DataRXNotification;
            TaskStateInfo taskState;
            if (notification != null)
            {
                // Notifications arrive unasked, so no request waits for them. Each one gets its
                // own state that only its handler and the check below read.
                taskState = new TaskStateInfo();
            }
            else if (!_tasks.TryGetValue(response.SequenceNumber, out taskState))
            {
                // Replies to requests that already timed out, or that were never registered, end
                // here.
                _logger.Warn($"No request waits for the {opCode} with sequence number {response.SequenceNumber}");
                return;
            }

            object handler = _responseHandlerFactory.CreateHandler(handlerType, taskState);
            // The handler is only known as object, so HandleResponseAsync is found on the
            // interface closed over the runtime response type. A VersionQueryResponse, for
            // example, needs IResponseHandlerAsync<VersionQueryResponse>, and the built handler
            // must implement that interface for Invoke to succeed.
            var handle = typeof(IResponseHandlerAsync<>).MakeGenericType(response.GetType()).GetMethod("HandleResponseAsync");
            await (Task)handle.Invoke(handler, new object[] { response, CancellationToken.None });

            // The payload is queued only when the handler set the Success flag on the
            // notification's state.
            if (notification != null && (await taskState.GetStateAsync()).HasFlag(TaskState.Success))
            {
                EnqueueData(notification);
            }
        }

        private void EnqueueData(DataRXNotification notification)
        {
            uint address = notification.SourceAddress;
            // The address is taken most significant byte first: 0x0A000001 becomes 10.0.0.1.
            var radioEndpoint = new IPEndPoint(new IPAddress(new[] { (byte)(address >> 24), (byte)(address >> 16), (byte)(address >> 8), (byte)address }), notification.SourcePort);
            // IPEndPoint keys compare both address and port, so data is queued only for a
            // subscription made with the same port.
            if (_dataRXQueues.TryGetValue(radioEndpoint, out var queue))
            {
                queue.EnqueueData(notification.Payload);
            }
            else
            {
                _logger.Warn($"Data from device with address {radioEndpoint} dropped: nobody subscribed for it");
            }
        }

        public bool TryAddDataRXQueueForRadio(IPEndPoint radioEndpoint)
        {
            // Returns false when the radio is already subscribed, and the existing queue is kept.
            return _dataRXQueues.TryAdd(radioEndpoint, new DataRXQueue(radioEndpoint));
        }

        public DataRXQueue GetDataRXQueueForRadio(IPEndPoint radioEndpoint)
        {
            // Also subscribes the radio when it has no queue yet, so data received afterwards is
            // queued rather than dropped.
            return _dataRXQueues.GetOrAdd(radioEndpoint, endpoint => new DataRXQueue(endpoint));
        }
    }
}

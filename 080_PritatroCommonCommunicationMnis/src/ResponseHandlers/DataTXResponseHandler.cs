/*
 * Turns a DataTX response into the final flags on the shared TaskStateInfo. A completed state is
 * left alone, and a cancelled token records Cancelled. A failed response has its StatusCode mapped
 * to a reason flag ORed with Failure. TaskStateExtensions.ToException looks up these exact
 * combinations, and any combination it lacks becomes a generic "Unhandled TaskState" exception.
 */
using Pritatro.Common.Communication.Mnis.Internals;
using Pritatro.Common.Communication.Mnis.Interfaces;
using Pritatro.Common.Communication.Mnis.Responses;
using Pritatro.Common.LogUtility;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Pritatro.Common.Communication.Mnis.ResponseHandlers
{
    internal sealed class DataTXResponseHandler : ResponseHandlerBase, IResponseHandlerAsync<DataTXResponse>
    {
        private readonly TaskStateInfo _state;

        public DataTXResponseHandler(IMnisService mnisService, ILog logger, TaskStateInfo state) : base(mnisService, logger)
        {
            _state = state;
        }

        /// <summary>
        /// Each group of status codes becomes one reason flag, and Failure is added for every
        /// branch. For example, NACK gives Failure|MessageNotRecievedByRadio, and an unlisted code
        /// gives plain Failure, which ToException maps to "DataTXRequest failed".
        /// </summary>
        private async Task SetStatusReason(StatusCode statusCode)
        {
            TaskState taskState;

            switch (statusCode)
            {
                case StatusCode.RepeaterNetworkUnreachable:
                case StatusCode.SiteUnreachable:
                case StatusCode.InactiveGW:
                    taskState = TaskState.RepeaterNetworkUnreachable;
                    break;
                case StatusCode.DestinationUnknown:
                case StatusCode.RouteNotFound:
                    taskState = TaskState.TargetDeviceUnreachable;
                    break;
                case StatusCode.InternalBufferFull:
                case StatusCode.LifetimeExpire:
                case StatusCode.AllChannelsBusy:
                case StatusCode.AllCallOngoing:
                case StatusCode.BufferFull:
                    taskState = TaskState.SystemOverload;
                    break;
                case StatusCode.SARQexhausted:
                case StatusCode.MessageTimerExpired:
                case StatusCode.AccessTimeout:
                case StatusCode.NumberOfAttemptsExceeded:
                case StatusCode.RaceCondition:
                    // These codes also add RequiresRetry. The result is
                    // Failure|MessageNotRecievedByRadio|RequiresRetry, which ToException maps to
                    // the exception whose message mentions multiple retries.
                    taskState = TaskState.MessageNotRecievedByRadio | TaskState.RequiresRetry;
                    break;
                case StatusCode.NACK:
                    taskState = TaskState.MessageNotRecievedByRadio;
                    break;
                default:
                    taskState = TaskState.Failure;
                    break;
            }

            await _state.UpdateState(taskState | TaskState.Failure);
        }

        public async Task HandleResponseAsync(DataTXResponse response, CancellationToken cancellationToken)
        {
            if (_state.CompletionSource.Task.IsCompleted)
            {
                return;
            }

            if (cancellationToken.IsCancellationRequested)
            {
                Log.EventWarning("DataTXResponseHandler cancelled");
                await _state.UpdateState(TaskState.Cancelled);
                return;
            }

            // Only StatusType.Failure is treated as an error. Every other status type falls
            // through to Success.
            if (response.StatusType == StatusType.Failure)
            {
                Log.EventError($"DataTXResponseHandler failure. Status code: {response.StatusCode},SequenceNumber:[{response.SequenceNumber}]");
                await SetStatusReason(response.StatusCode);
                return;
            }

            Log.EventInfo("Successfull DataTXResponse received");
            await _state.UpdateState(TaskState.Success);
        }
    }
}

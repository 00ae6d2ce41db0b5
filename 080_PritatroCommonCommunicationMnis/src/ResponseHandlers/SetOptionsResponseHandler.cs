/*
 * Completes the shared TaskStateInfo from a SetOptions response. A completed state is left
 * untouched, and a cancelled token records Cancelled. Accepted records Success; any other response
 * code records Failure and then stops the MNIS service.
 */
using Pritatro.Common.Communication.Mnis.Internals;
using Pritatro.Common.Communication.Mnis.Interfaces;
using Pritatro.Common.Communication.Mnis.Responses;
using Pritatro.Common.LogUtility;
using System.Threading;
using System.Threading.Tasks;

namespace Pritatro.Common.Communication.Mnis.ResponseHandlers
{
    internal sealed class SetOptionsResponseHandler : ResponseHandlerBase, IResponseHandlerAsync<SetOptionsResponse>
    {
        private readonly TaskStateInfo _state;

        public SetOptionsResponseHandler(IMnisService mnisService, ILog logger, TaskStateInfo state) : base(mnisService, logger)
        {
            _state = state;
        }

        public async Task HandleResponseAsync(SetOptionsResponse response, CancellationToken cancellationToken)
        {
            if (_state.CompletionSource.Task.IsCompleted)
            {
                return;
            }

            if (cancellationToken.IsCancellationRequested)
            {
                Log.Warn("SetOptionsResponseHandler cancelled");
                await _state.UpdateState(TaskState.Cancelled);
                return;
            }

            switch (response.ResponseCode)
            {
                case SetOptionResponseCode.Accepted:
                    Log.EventInfo("SetOptionsResponse Accepted");
                    await _state.UpdateState(TaskState.Success);
                    break;

                default:
                    Log.Error($"SetOptionsResponse failed, ResponseCode: {response.ResponseCode}");
                    // Failure is recorded before Stop is called, so the awaited CompletionSource
                    // result is already set when the service is told to stop.
                    await _state.UpdateState(TaskState.Failure);
                    MnisService.Stop();
                    break;
            }
        }
    }
}

/*
 * Checks a version query response against MnisConstants.OldestSupportedVersion and completes the
 * shared TaskStateInfo. A completed state is skipped, and a cancelled token records Cancelled. A
 * reported control interface version at or above the oldest supported one records Success; a lower
 * one records Failure and then stops the MNIS service.
 */
using Pritatro.Common.Communication.Mnis.Internals;
using Pritatro.Common.Communication.Mnis.Interfaces;
using Pritatro.Common.Communication.Mnis.Responses;
using Pritatro.Common.LogUtility;
using System.Threading;
using System.Threading.Tasks;

namespace Pritatro.Common.Communication.Mnis.ResponseHandlers
{
    internal sealed class VersionQueryResponseHandler : ResponseHandlerBase, IResponseHandlerAsync<VersionQueryResponse>
    {
        private readonly TaskStateInfo _state;
        /// <summary>
        /// state defaults to null, but HandleResponseAsync reads _state first, so a TaskStateInfo
        /// must be supplied before this handler is used.
        /// </summary>
        public VersionQueryResponseHandler(IMnisService mnisService, ILog logger, TaskStateInfo state = null) : base(mnisService, logger)
        {
            _state = state;
        }


        public async Task HandleResponseAsync(VersionQueryResponse response, CancellationToken cancellationToken)
        {
            if (_state.CompletionSource.Task.IsCompleted)
            {
                return;
            }

            if (cancellationToken.IsCancellationRequested)
            {
                Log.Warn("VersionQueryResponseHandler cancelled");
                await _state.UpdateState(TaskState.Cancelled);
                return;
            }

            // Only the lower bound is checked. With an oldest version of 11, a reported 11 or 14
            // passes and 10 fails, and versions above CurrentSupportedVersion are still accepted.
            if (MnisConstants.OldestSupportedVersion.version <= response.CurrentControlInterfaceVersionNumber)
            {
                Log.EventInfo($"Version supported, Current oldest Supported Version: {MnisConstants.OldestSupportedVersion.version}, version Response: {response.CurrentControlInterfaceVersionNumber}");
                await _state.UpdateState(TaskState.Success);
                return;
            }

            Log.Error($"Version not supported , Current oldest Supported Version must be grater than {MnisConstants.OldestSupportedVersion.version}, version Response: {response.CurrentControlInterfaceVersionNumber}");
            await _state.UpdateState(TaskState.Failure);
            MnisService.Stop();
        }
    }
}

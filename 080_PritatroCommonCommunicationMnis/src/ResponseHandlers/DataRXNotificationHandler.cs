/*
 * Completes the shared TaskStateInfo when a DataRX notification arrives. An already completed
 * state is left untouched, and a cancelled token records Cancelled. Otherwise Success is recorded
 * without looking at the notification's contents.
 */
using Pritatro.Common.Communication.Mnis.Internals;
using Pritatro.Common.Communication.Mnis.Interfaces;
using Pritatro.Common.Communication.Mnis.Responses;
using Pritatro.Common.LogUtility;
using System.Threading;
using System.Threading.Tasks;

namespace Pritatro.Common.Communication.Mnis.ResponseHandlers
{
    internal sealed class DataRXNotificationHandler : ResponseHandlerBase, IResponseHandlerAsync<DataRXNotification>
    {
        private readonly TaskStateInfo _state;
        public DataRXNotificationHandler(IMnisService mnisService, ILog logger, TaskStateInfo state) : base(mnisService, logger)
        {
            _state = state;
        }

        public async Task HandleResponseAsync(DataRXNotification data, CancellationToken cancellationToken)
        {
            // UpdateState would drop a late update anyway. Returning here also stops the
            // cancellation warning from being logged for an operation that has already finished.
            if (_state.CompletionSource.Task.IsCompleted)
            {
                return;
            }

            if (cancellationToken.IsCancellationRequested)
            {
                Log.Warn("DataRXNotificationHandler cancelled");
                await _state.UpdateState(TaskState.Cancelled);
                return;
            }

            // initial implemenation assumes success
            await _state.UpdateState(TaskState.Success);
        }
    }
}

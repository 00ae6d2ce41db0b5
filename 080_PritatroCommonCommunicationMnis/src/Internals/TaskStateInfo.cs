/*
 * Tracks one MNIS operation's outcome as TaskState flags that accumulate over time. A
 * TaskCompletionSource completes once Failure, Success, Timeouted or Cancelled is present.
 * UpdateState and GetStateAsync are serialized by a one-slot SemaphoreSlim, so flag updates never
 * interleave.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Pritatro.Common.LogUtility;

namespace Pritatro.Common.Communication.Mnis.Internals
{
    /// <summary>
    /// Object used between response/keepalive[request/message]. DataRXnotification[receivedMessage/message/process the payload]
    /// from MNIS to communicate the state of the task(with help of T.C.s which has internally)
    /// </summary>
    public class TaskStateInfo
    {
        TaskState _state;
        private readonly SemaphoreSlim _lock = new SemaphoreSlim(1, 1);
        public TaskCompletionSource<TaskState> CompletionSource { get; }

        public TaskStateInfo()
        {
            CompletionSource = new TaskCompletionSource<TaskState>();
        }

        public async Task UpdateState(TaskState newState)
        {
            await _lock.WaitAsync();
            try
            {
                // Once the task has completed, further updates are dropped and the first terminal
                // result wins. For example, Success followed by Failure leaves the result as
                // Success.
                if (CompletionSource.Task.IsCompleted)
                    return;

                // Flags are ORed rather than replaced. For example, WaitingForResponse and then
                // Failure|SystemOverload gives all three flags, and the task completes because
                // Failure is set.
                _state |= newState;
                if (_state.HasFlag(TaskState.Failure) || _state.HasFlag(TaskState.Success) || _state.HasFlag(TaskState.Timeouted) || _state.HasFlag(TaskState.Cancelled))
                {
                    CompletionSource.TrySetResult(_state);
                }
            }
            finally
            {
                _lock.Release();
            }
        }

        public async Task<TaskState> GetStateAsync()
        {
            await _lock.WaitAsync();
            try
            {
                // This can be read before completion and then holds only the non-terminal flags
                // gathered so far.
                return _state;
            }
            finally
            {
                _lock.Release();
            }
        }
    }
}

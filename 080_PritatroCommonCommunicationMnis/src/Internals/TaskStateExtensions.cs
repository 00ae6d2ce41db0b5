using System;
using System.Collections.Generic;
using Pritatro.Common.Communication.Mnis.Exceptions;

namespace Pritatro.Common.Communication.Mnis.Internals
{
    public static class TaskStateExtensions
    {
        /// <summary>
        /// Each exception is created once and shared, so every call for the same state returns the
        /// same object.
        /// </summary>
        private static readonly Dictionary<TaskState, Exception> _taskStateToExceptionMap = new Dictionary<TaskState, Exception>
    {
        { TaskState.Timeouted, new TimeoutException("DataTXResponseHandler timed out") },
        { TaskState.Failure | TaskState.RepeaterNetworkUnreachable, new RepeaterNetworkUnreachableException() },
        { TaskState.Failure | TaskState.TargetDeviceUnreachable, new TargetDeviceUnreachableException() },
        { TaskState.Failure | TaskState.SystemOverload, new SystemOverloadException() },
        { TaskState.Failure | TaskState.MessageNotRecievedByRadio, new MessageNotRecievedByRadioException() },
        { TaskState.Failure | TaskState.MessageNotRecievedByRadio | TaskState.RequiresRetry,new MessageNotRecievedByRadioException("Message was not received by the radio despite multiple retries")},
        { TaskState.Failure, new Exception("DataTXRequest failed") }
    };

        /// <summary>
        /// Strips the flags that do not denote a failure, then looks up what remains; an unknown
        /// combination yields a generic exception naming the full original state.
        /// </summary>
        public static Exception ToException(this TaskState state)
        {
            // States mentioned below are not real failures that need to be handled
            TaskState normalizedState = state & ~(TaskState.WaitingForResponse
                    | TaskState.Success
                    | TaskState.RepeaterLoadBalancingIndication
                    | TaskState.Cancelled);

            return _taskStateToExceptionMap.TryGetValue(normalizedState, out var exception) ? exception : new Exception("Unhandled TaskState: " + state.ToString());
        }
    }
}

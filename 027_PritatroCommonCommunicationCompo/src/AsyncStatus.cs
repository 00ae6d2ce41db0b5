namespace Pritatro.Common.Communication.Component
{
    /// <summary>
    /// The state of an IOperationAsyncResult, one per notification it raises (OnQueued,
    /// OnStarted, OnOperation, OnCancelReading, OnCanceled, OnCompleted).
    /// </summary>
    public enum AsyncStatus
    {
        Queued,
        Started,
        Operation,
        CancelReading,
        Canceled,
        Completed,
    }
}

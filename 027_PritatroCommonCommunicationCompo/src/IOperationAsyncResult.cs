using System;

namespace Pritatro.Common.Communication.Component
{
    /// <summary>
    /// Async result.
    /// </summary>
    interface IOperationAsyncResult : IAsyncResult, IDisposable
    {
        /// <summary>
        /// Get interface name.
        /// </summary>
        string InterfaceName { get; }
        /// <summary>
        /// Get or set output data.
        /// </summary>
        object Output { get; set; }
        /// <summary>
        /// Get or set error.
        /// </summary>
        Exception Error { get; set; }
        /// <summary>
        /// On cancelled.
        /// </summary>
        event EventHandler Canceled;
        /// <summary>
        /// On cancel reading.
        /// </summary>
        event EventHandler CancelReading;
        /// <summary>
        /// On command start.
        /// </summary>
        event EventHandler Started;
        /// <summary>
        /// On command queued.
        /// </summary>
        event EventHandler Queued;
        /// <summary>
        /// On operation (long async operation).
        /// </summary>
        event EventHandler Operation;
        /// <summary>
        /// Get operation id.
        /// </summary>
        string OperationId { get; }
        /// <summary>
        /// On command queued.
        /// </summary>
        void OnQueued();
        /// <summary>
        /// On command started.
        /// </summary>
        void OnStarted();
        /// <summary>
        /// On cancelled.
        /// </summary>
        void OnCanceled();
        /// <summary>
        /// On operation. 
        /// </summary>
        void OnOperation();
        /// <summary>
        /// On completed.
        /// </summary>
        void OnCompleted();
        /// <summary>
        /// On cancel reading.
        /// </summary>
        void OnCancelReading();
        /// <summary>
        /// Get current async state.
        /// </summary>
        AsyncStatus AsyncStatus { get; }
    }
}

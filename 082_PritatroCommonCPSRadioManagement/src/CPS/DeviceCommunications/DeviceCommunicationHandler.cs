using System;
using Pritatro.Common.LogUtility;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.Command.CPS.CommonWorkers;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.Communication.CommonUtil;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications
{
    /// <summary>
    /// DeviceCommunication Handler
    /// </summary>
    public class DeviceCommunicationHandler : IDeviceCommunicationHandler, ICpsWorkerContext, IOperationType, IDisposable
    {
        // IDisposable
        private bool disposedValue = false;

        /// <summary>
        /// internal instances 
        /// </summary>
        public ICpsInternalInstances CpsInternalInstances { get; }

        /// <summary>
        /// Physical Connection Command Handler
        /// </summary>
        public IConnectHandler ConnectHandler { get; }

        /// <summary>
        /// connected device
        /// </summary>
        public DeviceInfo ConnectedDevice { get { return ConnectHandler.ConnectedDevice; } }

        /// <summary>
        /// archive guid
        /// </summary>
        public Guid ArchiveGuid { get; set; }

        /// <summary>
        /// read radio guid
        /// </summary>
        public Guid ReadRadioGuid { get; set; }

        /// <summary>
        /// pba from radio
        /// </summary>
        public PbaObject PbaFromRadio { get; set; }

        /// <summary>
        /// operation type for perform mearsurement
        /// </summary>
        public virtual OperationType OpType { get; } = OperationType.IOOperation;

        /// <summary>
        /// user operation type for user meas
        /// </summary>
        public virtual UserOperationType UserOpType { get; } = UserOperationType.COMMUNICATIONS_UPDATE;

        /// <summary>
        /// logger
        /// </summary>
        public ILog Logger { get; } = LogManager.GetLogger(LoggerName.RMCLoggerName);
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cpsInternalInstances">the internal instances</param>
        /// <param name="connectHandler">the connect handler</param>
        /// <param name="eltazoHandlerProvider">the eltazo handler provider</param>
        public DeviceCommunicationHandler(ICpsInternalInstances cpsInternalInstances, IConnectHandler connectHandler, IEltazoHandlerProvider eltazoHandlerProvider)
        {
            CpsInternalInstances = cpsInternalInstances;
            // A null connectHandler makes this handler build its own from the same internal
            // instances, so ConnectHandler is always set and ConnectedDevice always reads through
            // it.
            ConnectHandler = connectHandler ?? new ConnectHandler(cpsInternalInstances, eltazoHandlerProvider);
        }

        /// <summary>
        /// dispose parts
        /// </summary>
        /// <param name="disposing">disposing</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeat calls do nothing, so the cache entries are removed at most once.
            if (!disposedValue)
            {
                // Only an explicit Dispose reaches CpsInternalInstances. The finalizer path skips
                // it because other managed objects may already be finalized by then.
                if (disposing)
                {
                    // clear Guid cache data
                    CpsInternalInstances.CpsOperation.RemoveXpbaData(ArchiveGuid);
                    CpsInternalInstances.CpsOperation.RemoveXpbaData(ReadRadioGuid);
                }
                disposedValue = true;
            }
        }

        /// <summary>
        /// destructor
        /// </summary>
        ~DeviceCommunicationHandler()
        {
            // Passes false so a finalizer run only marks the handler disposed and never touches
            // the cache.
            Dispose(false);
        }

        /// <summary>
        /// dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Cleanup is already done here, so the finalizer must not run later.
            GC.SuppressFinalize(this);
        }
    }
}

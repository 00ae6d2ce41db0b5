/*
 * Base class for operations that open an archive. The constructor builds five background workers.
 * Each worker gets a callback that returns this instance, so all of them read and write the same
 * FilePath, ArchiveGuid and PasswordHash as they run one after another. Subclasses implement Open
 * to queue the workers on the progress bar service. A parse worker sets ArchiveGuid, and the
 * validation and configuration workers read it, so parsing has to be queued before them.
 */
using System;
using System.IO;
using Pritatro.Common.LogUtility;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.Command.CPS.CommonWorkers;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Archive
{
    public abstract class ArchiveOperation : IArchiveOperation, ICpsWorkerContext, IOperationType
    {
        public ILog Logger { get; } = LogManager.GetLogger(LoggerName.RMCLoggerName);

        protected ArchiveOperation(ICpsInternalInstances cpsInternalInstances, OperationType opType, UserOperationType userOpType)
        {
            CpsInternalInstances = cpsInternalInstances;
            // Workers get a Func rather than the instance, so they reach this object through the
            // callback when they run.
            ParseGeneralFileWorker = new ParseGeneralFileWorker(() => this);
            OpenConfigurationWorker = new OpenConfigurationWorker(() => this);
            RefreshUiWorker = new RefreshUiWorker(() => this);
            ValidatePasswordWorker = new ValidatePasswordWorker(() => this);
            ValidateArchiveWorker = new ValidateArchiveWorker(() => this);
            OpType = opType;
            UserOpType = userOpType;
        }

        public abstract bool Open();

        #region ProgressBar setting

        /// <summary>
        /// Every step shares the same open-progress title; only the description changes per step,
        /// and the operation's UserOpType is carried into the context.
        /// </summary>
        protected CpsProgressContext SetupProgressContext(string description)
        {
            return ContextUtility.SetupProgressContext(
                Resources.CPS2_Open_Progress_Title,
                description,
                UserOpType: UserOpType);
        }
        #endregion
        public OperationType OpType { get; }
        public UserOperationType UserOpType { get; }
        // ReSharper disable once InconsistentNaming, ReSharper once MemberCanBePrivate.Global
        public ICpsInternalInstances CpsInternalInstances { get; }

        /// <summary>
        /// Must be set before Open runs, because the parse workers read it to locate the file.
        /// </summary>
        public string FilePath { get; set; }
        public Guid ArchiveGuid { get; set; }
        public string PasswordHash { get; set; }
        public FileStream FileLock { get; set; }

        //for common archive operation
        public string KeyViewPasswordHash { get; set; }

        #region workers

        public IBackgroundWorkerHandler ParseGeneralFileWorker { get; set; }
        public IBackgroundWorkerHandler OpenConfigurationWorker { get; set; }
        public IBackgroundWorkerHandler RefreshUiWorker { get; set; }
        public IBackgroundWorkerHandler ValidatePasswordWorker { get; set; }
        public IBackgroundWorkerHandler ValidateArchiveWorker { get; set; }

        #endregion

    }
}

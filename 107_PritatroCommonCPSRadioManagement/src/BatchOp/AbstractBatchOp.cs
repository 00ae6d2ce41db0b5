/*
 * Base class for a cancellable batch job that runs on a BackgroundWorker. RunWorkerAsync starts a
 * worker whose DoWork handler registers a job container on the server, then calls the subclass's
 * OnDoWork to process SelectedItems and report progress. The completion handler then settles
 * Status as Canceled, Failed or Finished, clears SelectedItems, raises RunWorkerCompleted and
 * stops the performance measurer. CancelAsync and RunWorkerAsync both take _padLock. A job
 * cancelled before it starts still raises RunWorkerCompleted, so a scheduler can release it.
 * Services come from AbstractBatchOpTestParams when given, and otherwise from shared singletons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Pritatro.Common.CustomException;
using Pritatro.Common.LogUtility;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Enums;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    /// <summary>
    /// Optional dependencies for the constructor. A null service field falls back to the shared
    /// instance, while a null PerformanceMeasurer is instead started when the work begins.
    /// CancellationPending set to true makes the job report cancellation from the start.
    /// </summary>
    public class AbstractBatchOpTestParams
    {
        public IPerformanceMeasurer PerformanceMeasurer;
        public IConfigEditorService ConfigEditorService;
        public ILocalService LocalService;
        public IViewCacheNotifier ViewCacheNotifier;
        public IValidationServiceFactory ValidationServiceFactory;
        public bool CancellationPending;
    }

    public abstract class AbstractBatchOp<T> : IBatchOp
    {
        protected IPerformanceMeasurer Measurer;
        /// <summary>
        /// Held as object and read through BackGroundWorkerInternal; it stays null until
        /// RunWorkerAsync starts a queued job.
        /// </summary>
        private object _backgroundWorker;
        private IList<T> _selectItems;
        protected readonly ILocalService LocalService;
        protected readonly IValidationServiceFactory ValidationServiceFactory;
        protected readonly IConfigEditorService ConfigEditorService;
        protected readonly IViewCacheNotifier ViewCacheNotifier;
        private readonly bool _testCancellationPending;
        /// <summary>
        /// True once CancelAsync has asked the running worker to stop, or when the test params set it.
        /// </summary>
        protected bool CancellationPending
        {
            get
            {
                return _testCancellationPending
                    || (BackGroundWorkerInternal != null && BackGroundWorkerInternal.CancellationPending);
            }
        }

        public event ProgressChangedEventHandler ProgressChanged;

        public abstract JobType Type
        {
            get;
        }

        public Guid JobContainerGuid { get; private set; }

        public DateTime CreatedTime { get; set; }

        public string Error { get; private set; }

        public Guid ID { get; }

        public JobContainerStatus Status { get; private set; }

        public bool IsBusy
        {
            get { return BackGroundWorkerInternal.IsBusy; }
        }

        public bool Completed { get; private set; }

        public string InitializationError { get; private set; }

        public int TotalItemCount { get; protected set; }

        public int CurrentItemIndex { get; private set; }

        public abstract string JobName
        {
            get;
        }

        public virtual bool IsSafe
        {
            get { return false; }
        }

        public bool IsVisible { get; set; }

        private readonly object _padLock = new object();

        public IList<T> SelectedItems
        {
            get
            {
                return _selectItems;
            }

            protected set
            {
                if (value == null)
                {
                    _selectItems = null;
                    return;
                }

                // Each UIModelBase item is replaced by the result of its Clone, so the job works
                // on its own objects rather than the caller's; other items are added as they are.
                // Setting null empties the list but leaves TotalItemCount unchanged.
                _selectItems = new List<T>();
                foreach (T t in value)
                {
                    UIModelBase uiModelBase = t as UIModelBase;
                    if (uiModelBase == null)
                    {
                        _selectItems.Add(t);
                    }
                    else
                    {
                        _selectItems.Add((T)(object)uiModelBase.Clone());
                    }
                }

                TotalItemCount = _selectItems.Count;
            }
        }

        /// <summary>
        /// Fetched from the factory on each access and cast to IConfigOperation.
        /// </summary>
        protected IConfigOperation ConfigOperation
        {
            get
            {
                return (IConfigOperation)RadioFeatureOperationFactory.GetInstance();
            }
        }

        protected AbstractBatchOp(AbstractBatchOpTestParams abstractBatchOpParams = null)
        {
            Status = JobContainerStatus.Queue;
            ID = Guid.NewGuid();
            IsVisible = true;
            Measurer = abstractBatchOpParams?.PerformanceMeasurer;
            ConfigEditorService =
                abstractBatchOpParams?.ConfigEditorService ?? ConfigEditorServiceFactory.Instance;
            LocalService =
                abstractBatchOpParams?.LocalService ?? LocalServiceProxy.GetInstance().LocalService;
            ViewCacheNotifier =
                abstractBatchOpParams?.ViewCacheNotifier ?? Pritatro.CommonCPS.RadioManagement.LocalService.ViewCacheNotifier.Instance;
            ValidationServiceFactory =
                abstractBatchOpParams?.ValidationServiceFactory ?? Pritatro.CommonCPS.RadioManagement.LocalService.ValidationServiceFactory.Instance;

            _testCancellationPending = abstractBatchOpParams != null && abstractBatchOpParams.CancellationPending;
        }

        public event RunWorkerCompletedEventHandler RunWorkerCompleted;

        public void CancelAsync()
        {
            lock (_padLock)
            {
                // Cancels unless the job is Running with at most one item left. With
                // TotalItemCount 10 and CurrentItemIndex 9 the difference is 1, so the request is
                // ignored; at index 8 it goes through. A job already Canceled is left alone.
                if (Status == JobContainerStatus.Failed
                    || Status == JobContainerStatus.Queue
                    || Status == JobContainerStatus.Finished
                    || (Status == JobContainerStatus.Running && TotalItemCount - CurrentItemIndex > 1))
                {
                    // With a worker present, the request is passed on only if the worker supports
                    // cancellation, and Status becomes Canceled at once. The subclass must notice
                    // CancellationPending itself and stop its loop.
                    if (BackGroundWorkerInternal != null)
                    {
                        if (BackGroundWorkerInternal.WorkerSupportsCancellation)
                        {
                            BackGroundWorkerInternal.CancelAsync();
                            Status = JobContainerStatus.Canceled;
                        }
                    }
                    else
                    {
                        // With no worker yet, as for a queued job, the job completes on the spot
                        // with a cancelled result so listeners can drop it.
                        Status = JobContainerStatus.Canceled;
                        Completed = true;
                        RunWorkerCompletedEventArgs args = new RunWorkerCompletedEventArgs(null, null, true);
                        this.NotifyCompleted(args);
                    }
                }
            }
        }

        public void RunWorkerAsync()
        {
            lock (_padLock)
            {
                // Only a queued job starts, and its worker is created here, so
                // BackGroundWorkerInternal is null before this call.
                if (Status == JobContainerStatus.Queue)
                {
                    BackGroundWorkerInternal = this.CreateBackgroundWorker();
                    Status = JobContainerStatus.Running;
                    BackGroundWorkerInternal.RunWorkerAsync();
                }
                else
                {
                    // Any other status, such as a job cancelled while queued, raises
                    // RunWorkerCompleted with a cancelled result instead of running.
                    Completed = true;
                    RunWorkerCompletedEventArgs args = new RunWorkerCompletedEventArgs(null, null, true);
                    this.NotifyCompleted(args);
                }
            }
        }

        /// <summary>
        /// Records how many items are done and reports that as a percentage of SelectedItems.Count,
        /// with a status line from BuildWarningString as user state. For example, 3 of 8 gives 300
        /// / 8 = 37 by integer division. Any exception, such as division by zero on an empty list,
        /// is caught and dropped, so progress reporting never ends the work.
        /// </summary>
        protected void ReportProgress(int currentIdex)
        {
            try
            {
                CurrentItemIndex = currentIdex;
                string warningMsg = this.BuildWarningString();
                this.ReportProgress(currentIdex * 100 / SelectedItems.Count, warningMsg);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Records a finished job in the current container. The job carries the exception's code
        /// and message and, when present, its parameters converted to a string.
        /// </summary>
        protected void CreateFailJob(CommonException exp, string discription)
        {
            BatchOperationJob job = new BatchOperationJob
            {
                JobDescription = discription,
                ErrorCode = exp.ErrorCode,
                ErrorMessage = exp.Message,
                JobStatus = JobStatus.Finished,
            JobContainerUuid = this.JobContainerGuid,
            Parameters = exp.CommonExceptionData != null ? JobErrorParameterConverter.ConverterParameterArrayToString(exp.CommonExceptionData.Paramters) : null
            };
            ServerAccessor.GetInstance().AddBatchJob(job);
        }

        /// <summary>
        /// Registers a container sized to SelectedItems on the server and keeps the Uuid the server
        /// returns as JobContainerGuid, which subclasses stamp on the jobs they record. On failure
        /// the message is kept in InitializationError and the exception is rethrown, so it reaches
        /// the worker's completion as an error.
        /// </summary>
        protected BatchOperationJobContainer AddBatchJobContainer()
        {
            BatchOperationJobContainer batchOperationJobContainer = new BatchOperationJobContainer
            {
                JobType = this.Type,
                JobsCount = SelectedItems.Count,
                JobName = this.JobName
            };

            try
            {
                batchOperationJobContainer = ServerAccessor.GetInstance().AddBatchJobContainer(batchOperationJobContainer);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LoggerName.RMCLoggerName).Error(ex, "Add batch op job container failed", null);
                InitializationError = ex.Message;
                throw;
            }
            this.JobContainerGuid = batchOperationJobContainer.Uuid;
            return batchOperationJobContainer;
        }

        /// <summary>
        /// Example: type ApplyTemplate, item 3 of 8 and status Running give "ApplyTemplate:3 of 8.
        /// Running", with a dot and Error appended when Error is set.
        /// </summary>
        private string BuildWarningString()
        {
            string warningString = string.Format(
                        CultureInfo.CurrentCulture,
                        "{0}:{1} of {2}. {3}",
                        this.Type,
                        CurrentItemIndex,
                        TotalItemCount,
                        Status);
            if (Error != null)
            {
                warningString = warningString + "." + Error;
            }

            return warningString;
        }

        protected abstract void OnDoWork(DoWorkEventArgs e);

        private BackgroundWorker CreateBackgroundWorker()
        {
            BackgroundWorker backGroundWorker = new BackgroundWorker
            {
                WorkerSupportsCancellation = true,
                WorkerReportsProgress = true
            };

            backGroundWorker.DoWork += this._bk_DoWork;
            backGroundWorker.ProgressChanged += this._bk_ProgressChanged;
            backGroundWorker.RunWorkerCompleted += this._bk_RunWorkerCompleted;
            // Subscribed after _bk_RunWorkerCompleted, so the worker is disposed only after the
            // job's completion bookkeeping has run.
            backGroundWorker.RunWorkerCompleted += (sender, e) => backGroundWorker.Dispose();
            return backGroundWorker;
        }

        private BackgroundWorker BackGroundWorkerInternal
        {
            get
            {
                return this._backgroundWorker as BackgroundWorker;
            }
            set
            {
                this._backgroundWorker = value;
            }
        }

        /// <summary>
        /// Runs on the worker thread. The container must exist before OnDoWork, because subclasses
        /// file their jobs under JobContainerGuid; if creating it throws, no item is processed.
        /// </summary>
        private void _bk_DoWork(object sender, DoWorkEventArgs e)
        {
            if (Measurer == null)
            {
                Measurer = PerformanceMeasure.StartNew(new OperationInfo(OperationType.BatchOp, JobName));
            }
            AddBatchJobContainer();
            this.ReportProgress(0, null);
            this.OnDoWork(e);
            // A user cancellation that set Status to Canceled is reported to the server. Without
            // cancellation, the server is asked whether any job in the container failed; if so,
            // the whole operation is marked Failed even though no exception was thrown.
            if (CancellationPending && Status == JobContainerStatus.Canceled)
            {
                ServerAccessor.GetInstance().CancelBatchJobContainerByUser(this.JobContainerGuid);
            }
            else if (!CancellationPending && ServerAccessor.GetInstance().HasJobFailed(this.JobContainerGuid))
            {
                Status = JobContainerStatus.Failed;
            }
        }

        /// <summary>
        /// A cancelled result sets Canceled. An error sets Failed with an error text: a resource
        /// lookup by ErrorId for CommonException, otherwise the exception text. Only a job still
        /// Running becomes Finished, so Failed or Canceled set earlier is kept.
        /// </summary>
        private void _bk_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                Status = JobContainerStatus.Canceled;
            }
            else if (e.Error != null)
            {
                Status = JobContainerStatus.Failed;
                Error = e.Error is CommonException ? ResourcesWrapper.GetResourceValue(((CommonException)e.Error).ErrorId) : e.Error.ToString();
                LogManager.GetLogger(LoggerName.RMCLoggerName).Error(e.Error, "batch operation meet error", null);
            }
            else if (Status == JobContainerStatus.Running)
            {
                // Makes progress read complete: if 7 of 8 were reported, the index becomes 8.
                CurrentItemIndex = Math.Max(this.TotalItemCount, CurrentItemIndex);
                Status = JobContainerStatus.Finished;
            }

            // Releases the cloned items. Completed and the event follow, so listeners see the
            // final state.
            this.SelectedItems = null;
            Completed = true;
            this.NotifyCompleted(e);
            Measurer?.Stop();
        }

        private void NotifyCompleted(RunWorkerCompletedEventArgs e)
        {
            this.RunWorkerCompleted?.Invoke(this, e);
        }

        private void _bk_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.ProgressChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Forwards progress only while the worker is busy; errors are dropped as in the public
        /// overload.
        /// </summary>
        private void ReportProgress(int percentProgress, object userState)
        {
            try
            {
                if (BackGroundWorkerInternal != null)
                {
                    if (BackGroundWorkerInternal.IsBusy)
                    {
                        BackGroundWorkerInternal.ReportProgress(percentProgress, userState);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}

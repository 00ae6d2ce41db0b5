/*
 * Runs queued work items one at a time behind a single progress dialog and tracks the run as a
 * state machine. The run goes from New to Running, may be Paused, and ends Completed with a result
 * of success, failure or cancellation. Each item's completion handler calls back into
 * RunWorkerCompleted, which completes the current dialog step and starts the next item, so the
 * chain advances without a loop. The run succeeds when the run queue is empty, a reported error
 * leads to Fail, and a pending cancellation leads to Cancel. A single lock guards state changes;
 * because C# locks are reentrant, Success and Fail can run inside RunNextWorker while it holds the
 * lock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar
{
    public class ProgressBarService : IProgressBarService
    {
        /// <summary>
        /// Completed is true after success, failure and cancellation alike; Successful tells them
        /// apart.
        /// </summary>
        public bool Completed => ProgressStatuses.Completed == _status;

        public bool Successful => ProgressRunningResults.Success == _result;

        public bool? IsAutoClosed { get; set; }

        public string SuccessfulMessage { get; set; }

        public string FinalNotificationMessage { get; set; }

        public IPerformanceMeasurer Measurer { get; set; }

        private readonly BackgroundWorkerItemQueue _queue = new BackgroundWorkerItemQueue();
        private readonly IProgressContextManager _progressContextManager;

        private ProgressStatuses _status = ProgressStatuses.New;
        private ProgressRunningResults _result = ProgressRunningResults.Unknown;
        private readonly object _lockObj = new object();

        public ProgressBarService(string successfulMessage = null, string notificationMessage = null,
            IProgressContextManager progressContextManager = null, IPerformanceMeasurer measurer = null, bool? isAutoClosed = null)
        {
            SuccessfulMessage = successfulMessage;
            FinalNotificationMessage = notificationMessage;
            // The lambda reads the Measurer property on each use, so a measurer assigned after
            // construction still reaches the default manager.
            _progressContextManager = progressContextManager ?? new ProgressContextManager(InteractionFactory.GetInstance(), () => Measurer);
            Measurer = measurer;
            IsAutoClosed = isAutoClosed;
        }

        /// <summary>
        /// Add a background work item into queue.
        /// </summary>
        /// <param name="item">BackgroundWorkerUnit instance</param>
        public void Add(BackgroundWorkerItem item)
        {
            lock (_lockObj)
            {
                // Adding an item puts the service back to New, which lets RunAllWorkers start
                // again after an earlier run has finished.
                _status = ProgressStatuses.New;
                // This overload subscribes the service directly to the worker's events. Any
                // completion handlers the caller subscribed earlier run before this one.
                item.Worker.RunWorkerCompleted += RunWorkerCompleted;
                item.Worker.ProgressChanged += _progressContextManager.ProgressChanged;
                _queue.AddItem(item);
            }
        }

        public void Add(CpsProgressContext progressContext, IBackgroundWorkerHandler bgWorkerHandler, BackgroundWorker bgWorker = null, bool uiItem = false)
        {
            Add(progressContext, bgWorkerHandler.Name, bgWorkerHandler.DoWork, bgWorkerHandler.RunWorkerCompleted, bgWorker, uiItem);
        }

        public void Add(CpsProgressContext progressContext, string name, DoWorkEventHandler workHandler, RunWorkerCompletedEventHandler runCompletedHandler, BackgroundWorker bgWorker = null, bool uiItem = false)
        {
            lock (_lockObj)
            {
                _status = ProgressStatuses.New;
                // The caller's completion handler comes before the service's, so it sees each
                // item's result before the service advances to the next item or fails the run.
                _queue.AddItem(progressContext,
                    name,
                    workHandler,
                    new[] { runCompletedHandler, RunWorkerCompleted },
                    _progressContextManager.ProgressChanged, bgWorker, uiItem);
            }
        }

        public void RunAllWorkers()
        {
            // Calls in any other state, such as a second call while running, do nothing.
            if (ProgressStatuses.New == _status)
            {
                _status = ProgressStatuses.Running;
                RunNextWorker();
                // The first item has already been started by the time the dialog is shown.
                _progressContextManager.ShowCpsProgressDialog();
            }
        }

        private void Success()
        {
            lock (_lockObj)
            {
                // The guard keeps a run that has already finished from being reported or completed
                // twice.
                if (ProgressStatuses.Completed != _status)
                {
                    Measurer?.OperationInfo?.Success(SuccessfulMessage, FinalNotificationMessage);
                    _progressContextManager.CompleteAll(SuccessfulMessage, FinalNotificationMessage, IsAutoClosed);
                    Measurer?.Stop();
                    _result = ProgressRunningResults.Success;
                    _status = ProgressStatuses.Completed;
                }
            }
        }

        public void Fail(Exception ex)
        {
            lock (_lockObj)
            {
                if (ProgressStatuses.Completed != _status)
                {
                    // A null exception, or a missing manager, still marks the run as failed but
                    // leaves the dialog and the measurer untouched.
                    if (ex != null && _progressContextManager != null)
                    {
                        var msg = ExceptionService.Receive(ex, false, false, true);
                        // A Cps2Exception with ShowError false makes the dialog close by itself.
                        // Any other exception leaves the dialog open with the message.
                        var disableDetailButton = ex is Cps2Exception excep && excep.ShowError == false;

                        IsAutoClosed = disableDetailButton;
                        _progressContextManager.SetIsShowHideOption(false);

                        Measurer?.OperationInfo?.Fail(ex);
                        _progressContextManager.CompleteAll(msg, null, IsAutoClosed);
                        Measurer?.Stop();
                    }
                    _result = ProgressRunningResults.Failed;
                    _status = ProgressStatuses.Completed;
                }
            }
        }

        public void Cancel()
        {
            lock (_lockObj)
            {
                if (ProgressStatuses.Completed != _status)
                {
                    // A run that never started has shown no dialog, so only the measurer and the
                    // state are updated.
                    if (ProgressStatuses.New != _status)
                    {
                        _progressContextManager.CompleteAll(null, null, true);
                    }
                    Measurer?.Stop();
                    _result = ProgressRunningResults.Canceled;
                    _status = ProgressStatuses.Completed;
                }
            }
        }

        public void Pause()
        {
            lock (_lockObj)
            {
                if (ProgressStatuses.Running == _status)
                {
                    _status = ProgressStatuses.Paused;
                    Measurer?.Pause();
                    // The current item keeps running and only the dialog closes.
                    // RunWorkerCompleted skips its step while the service is paused.
                    _progressContextManager.CloseDialog();
                }
            }
        }

        public void Resume()
        {
            lock (_lockObj)
            {
                if (ProgressStatuses.Paused == _status)
                {
                    _status = ProgressStatuses.Running;
                    Measurer?.Resume();
                    // Completes the current step and starts the next item, as RunWorkerCompleted
                    // would have done. If that finished or failed the run, the status is no longer
                    // Running and the dialog stays closed.
                    _progressContextManager.CompleteCurrentWorker();
                    RunNextWorker();

                    if (ProgressStatuses.Running == _status)
                    {
                        _progressContextManager.ShowCpsProgressDialog();
                    }
                }
            }
        }

        public string[] GetWorkersSummary()
        {
            return _queue.GetItemsSummary();
        }

        private void RunNextWorker()
        {
            lock (_lockObj)
            {
                // Stops when the current result is among the flags in NonSuccess, so completions
                // arriving after Fail or Cancel start nothing more.
                if (ProgressRunningResults.NonSuccess.HasFlag(_result))
                {
                    return;
                }

                if (_queue.Completed)
                {
                    Success();
                    return;
                }

                try
                {
                    // A null item or a missing context makes RunItem throw. The catch turns that
                    // into a failed run instead of letting the exception escape to the completion
                    // event.
                    RunItem(_queue.GetToRunWorkItem());
                }
                catch (Exception ex)
                {
                    Fail(ex);
                }
            }
        }

        private void RunItem(IBackgroundWorkerItem item)
        {
            if (null != item && null != item.ProgressContext)
            {
                _progressContextManager.SetContext(item.ProgressContext);
            }
            else
            {
                // For example, a null item with three items queued builds "item is null Number of
                // items in queue: 3. Queue Summary: ", followed by each item's text joined with
                // dots.
                var errMsg = string.Format(CultureInfo.InvariantCulture, "{0} is null ", null == item ? "item" : "ProgressContext");
                errMsg += string.Format(CultureInfo.InvariantCulture, "Number of items in queue: {0}. ",
                    _queue.WorkItemCount().ToString(CultureInfo.InvariantCulture.NumberFormat));
                errMsg += "Queue Summary: " + string.Join(".", _queue.GetItemsSummary());
                throw new LegacyCommonException(CommonErrorCode.ProgressBar_ProgressContextIsNull, errMsg);
            }

            // The dialog step starts before the work does, so progress reports from the worker
            // land in the current step.
            _progressContextManager.StartCurrentWorker();
            item.RunWorker();
        }

        private void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Errors are checked first, so a worker that both failed and was asked to cancel is
            // reported as failed.
            if (e?.Error != null)
            {
                Fail(e.Error);
                return;
            }

            // Dispatcher-based items pass themselves as sender, so only BackgroundWorker items can
            // end the run as canceled.
            var worker = sender as BackgroundWorker;
            if (null != worker && worker.CancellationPending)
            {
                Cancel();
                return;
            }

            lock (_lockObj)
            {
                // While paused, Resume completes this step and starts the next item.
                if (ProgressStatuses.Paused == _status)
                {
                    return;
                }

                _progressContextManager.CompleteCurrentWorker();
                RunNextWorker();
            }
        }
    }
}

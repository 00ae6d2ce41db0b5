/*
 * Runs one comparison at a time on a background task through a single shared instance. DoCompare
 * refuses new work while IsRunning is set, releases the previous task, and then starts a new one.
 * That task announces the start, hands the two objects to the CompareEntry method chosen by the
 * mode, and then announces the end and clears the flag. The task is not returned, so callers learn
 * of completion only through those CompareInteraction notifications.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class CompareBatchOperation : IDisposable
    {
        #region Singleton
        private CompareBatchOperation()
        { }

        /// <summary>
        /// The one instance shared by every caller, so IsRunning guards all comparisons started
        /// through it.
        /// </summary>
        public static CompareBatchOperation Instance { get; } = new CompareBatchOperation();
        #endregion

        #region Member
        private Task _backgroundTask;

        private CancellationTokenSource _cancellationTokenSource;
        #endregion

        #region Properties
        /// <summary>
        /// Set on the caller's thread and cleared on the background task only after the finished
        /// notification has been raised.
        /// </summary>
        public bool IsRunning { get; private set; }
        #endregion

        #region Method


        private void DisposeTask()
        {
            if (_backgroundTask != null)
            {
                _backgroundTask.Dispose();
                _backgroundTask = null;
            }
        }

        private void DisposeCancellationTokenSource()
        {
            if (_cancellationTokenSource != null)
            {
                _cancellationTokenSource.Dispose();
                _cancellationTokenSource = null;
            }
        }

        public void DoCompare(object source, object target, CompareMode type)
        {
            // A request made while a comparison is in progress is dropped silently, not queued.
            if (IsRunning)
            {
                return;
            }

            IsRunning = true;

            // The previous task and token source are released before the field is given a new
            // task.
            DisposeTask();
            DisposeCancellationTokenSource();

            // Built unstarted and started below, so the field already holds the task before its
            // body runs.
            _backgroundTask = new Task(() =>
            {
                try
                {
                    CompareInteraction.CompareStarted();
                    // An unrecognised mode skips the comparison but still raises both
                    // notifications.
                    switch (type)
                    {
                        case CompareMode.AssignedConfiguration:
                            CompareEntry.CompareAssignedConfiguration(source as RadioBase, target as RadioBase);
                            break;
                        case CompareMode.LastProgrammedProfile:
                            // Both objects must be RadioBase with an ID set; otherwise the
                            // exception ends the task, and the finally blocks below still run.
                            CompareEntry.CompareLastProgrammedPBA((source as RadioBase).ID.Value, (target as RadioBase).ID.Value);
                            break;
                        case CompareMode.Configuration:
                            CompareEntry.CompareConfiguration(source as Configuration, target as Configuration);
                            break;
                        case CompareMode.JobHistory:
                            CompareEntry.CompareJobHistory(source as HistoricalJob, target as HistoricalJob);
                            break;
                        default:
                            break;
                    }
                }
                finally
                {
                    // Raised and cleared even when a comparison throws, so listeners learn it ended
                    // and later requests are still accepted.
                    try
                    {
                        CompareInteraction.CompareFinished();
                    }
                    finally
                    {
                        IsRunning = false;
                    }
                }
            });
            _backgroundTask.Start();
        }
        #endregion

        #region IDisposable Support
        private bool _disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            // Later calls do nothing once the first has run.
            if (!_disposedValue)
            {
                if (disposing)
                {
                    DisposeTask();
                    DisposeCancellationTokenSource();
                }

                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}

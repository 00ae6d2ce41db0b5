/*
 * Declares the contract for a progress run: steps go in through one of three Add overloads (a
 * ready BackgroundWorkerItem, an IBackgroundWorkerHandler, or separate work and completion
 * delegates), RunAllWorkers starts them, and Fail, Cancel, Pause and Resume steer the run from
 * outside while Completed and Successful report where it ended.
 */
using System;
using System.ComponentModel;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar
{
    /// <summary>
    /// Runs queued work items one after another under one progress dialog.
    /// </summary>
    public interface IProgressBarService
    {
        bool Completed { get; }

        bool Successful { get; }

        bool? IsAutoClosed { get; set; }

        string SuccessfulMessage { get; set; }

        string FinalNotificationMessage { get; set; }

        IPerformanceMeasurer Measurer { get; set; }

        void Add(BackgroundWorkerItem item);

        /// <summary>
        /// Takes the step's name and both handlers from one IBackgroundWorkerHandler; the cancel
        /// worker is optional and the dialog stays hidden unless showDialog is set.
        /// </summary>
        void Add(CpsProgressContext progressContext, IBackgroundWorkerHandler bgWorkerHandler, BackgroundWorker cancelAction = null, bool showDialog = false);

        void Add(CpsProgressContext progressContext, string name, DoWorkEventHandler workHandler, RunWorkerCompletedEventHandler runCompletedHandler = null, BackgroundWorker cancelAction = null, bool showDialog = false);

        void RunAllWorkers();

        void Fail(Exception ex);

        void Cancel();

        void Pause();

        void Resume();
    }
}

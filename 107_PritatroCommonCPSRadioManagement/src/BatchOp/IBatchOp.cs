/*
 * Contract for a background batch job. It has BackgroundWorker-style progress and completion
 * events and start and cancel methods. It also exposes the job's identity and container GUIDs,
 * status, item counts, visibility and error text, for whoever tracks the job.
 */
using System;


namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    using Common = Pritatro.CommonCPS.Server.CommonDBConstants;
    public interface IBatchOp
    {
        event System.ComponentModel.ProgressChangedEventHandler ProgressChanged;

        event System.ComponentModel.RunWorkerCompletedEventHandler RunWorkerCompleted;

        Guid ID { get; }

        Guid JobContainerGuid { get; }

        Common.JobContainerStatus Status { get; }

        bool IsBusy { get; }

        bool Completed { get; }

        Common.JobType Type { get; }

        string JobName { get; }

        string Error { get; }

        int TotalItemCount { get; }

        int CurrentItemIndex { get; }

        bool IsSafe { get; }

        DateTime CreatedTime { get; }

        bool IsVisible { get; set; }

        string InitializationError { get; }

        void CancelAsync();

        void RunWorkerAsync();
    }
}

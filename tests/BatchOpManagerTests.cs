/*
 * Runs two fake jobs through BatchOpManager.Instance to show that an unsafe job is held back until
 * the running job reports completion, and that ClearOldBatchOp then empties the list. The fake job
 * does no work. Starting it only sets an event that the test waits on, and Finish raises the
 * completion events that let the queue move on.
 */
using System;
using System.ComponentModel;
using System.Threading;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The batch operation queue starts an unsafe job only once the running job has finished, and
    /// ClearOldBatchOp takes finished jobs off its list.
    /// </summary>
    public class BatchOpManagerTests
    {
        [Fact]
        public void UnsafeJobWaitsForTheRunningJobAndFinishedJobsAreCleared()
        {
            var first = new Job(true);
            var second = new Job(false);
            IBatchOpManager manager = BatchOpManager.Instance;

            manager.Run(first);
            manager.Run(second);

            Assert.True(first.Started.Wait(5000));
            // If the unsafe job has not started after 200 ms, the test takes this to mean it is
            // waiting on the first job.
            Assert.False(second.Started.Wait(200));
            first.Finish();
            Assert.True(second.Started.Wait(5000));
            second.Finish();

            // Polls up to 50 times, 100 ms apart (about five seconds), calling ClearOldBatchOp
            // each time, before it requires an empty list.
            for (int i = 0; i < 50 && manager.BatchOpList.Count > 0; i++)
            {
                Thread.Sleep(100);
                manager.ClearOldBatchOp();
            }

            Assert.Empty(manager.BatchOpList);
        }

        private class Job : IBatchOp
        {
            public readonly ManualResetEventSlim Started = new ManualResetEventSlim();

            public Job(bool isSafe)
            {
                IsSafe = isSafe;
            }

            public event ProgressChangedEventHandler ProgressChanged;
            public event RunWorkerCompletedEventHandler RunWorkerCompleted;

            public Guid ID { get; } = Guid.NewGuid();
            public Guid JobContainerGuid { get; } = Guid.NewGuid();
            public JobContainerStatus Status => JobContainerStatus.Running;
            /// <summary>
            /// A job counts as busy as soon as it has been started, and it stays busy after Finish.
            /// </summary>
            public bool IsBusy => Started.IsSet;
            public bool Completed { get; private set; }
            public JobType Type => default(JobType);
            public string JobName => "job";
            public string Error => null;
            public int TotalItemCount => 1;
            public int CurrentItemIndex => 0;
            public bool IsSafe { get; }
            public DateTime CreatedTime { get; } = DateTime.Now;
            public bool IsVisible { get; set; }
            public string InitializationError => null;

            public void CancelAsync()
            {
            }

            public void RunWorkerAsync() => Started.Set();

            public void Finish()
            {
                // Completed is set before the events fire, so any handler that reads it already
                // sees the job as done.
                Completed = true;
                ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(100, null));
                RunWorkerCompleted?.Invoke(this, new RunWorkerCompletedEventArgs(null, null, false));
            }
        }
    }
}

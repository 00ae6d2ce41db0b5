using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Utility = Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// A job container as the task and job views list it: built from the server's summary, or
    /// by a local batch operation that updates its progress as it runs. Every change notifies
    /// the views.
    /// </summary>
    public class JobContainer : UIModelBase, ICopyable
    {
        private string containerName;
        private JobType type;
        private JobContainerStatus status;
        private int itemsCompleted;
        private int totalCount;
        private int failedItemsCount;
        private int progressPercentage;
        private DateTime createdTime;
        private DateTime? startTime;
        private DateTime? endTime;
        private bool forReadWrite;
        private string initializationError;
        private string unhandledExceptionMsg;

        public JobContainer()
        {
        }

        public JobContainer(JobContainerSummaryDTO summary)
        {
            ID = summary.Uuid;
            containerName = summary.JobName;
            type = summary.JobType;
            status = summary.JobContainerStatus;
            createdTime = Utility.Utility.ServerDateTimeToUI(summary.CreateDate) ?? DateTime.MinValue;
            startTime = Utility.Utility.ServerDateTimeToUI(summary.ScheduleStartDate);
            endTime = Utility.Utility.ServerDateTimeToUI(summary.ScheduleEndDate);
            totalCount = summary.JobsCount ?? 0;
            itemsCompleted = summary.FinishedJobsCount ?? 0;
            failedItemsCount = summary.FailedJobsCount ?? 0;
            forReadWrite = summary.ForReadWrite;
        }

        public string ContainerName
        {
            get { return containerName; }
            set { if (value != containerName) { containerName = value; Notify("ContainerName"); } }
        }

        public JobType Type
        {
            get { return type; }
            set { if (value != type) { type = value; Notify("Type"); } }
        }

        public JobContainerStatus Status
        {
            get { return status; }
            set { if (value != status) { status = value; Notify("Status"); } }
        }

        public int ItemsCompleted
        {
            get { return itemsCompleted; }
            set { if (value != itemsCompleted) { itemsCompleted = value; Notify("ItemsCompleted"); } }
        }

        public int TotalCount
        {
            get { return totalCount; }
            set { if (value != totalCount) { totalCount = value; Notify("TotalCount"); } }
        }

        public int FailedItemsCount
        {
            get { return failedItemsCount; }
            set { if (value != failedItemsCount) { failedItemsCount = value; Notify("FailedItemsCount"); } }
        }

        public int ProgressPercentage
        {
            get { return progressPercentage; }
            set { if (value != progressPercentage) { progressPercentage = value; Notify("ProgressPercentage"); } }
        }

        public DateTime CreatedTime
        {
            get { return createdTime; }
            set { if (value != createdTime) { createdTime = value; Notify("CreatedTime"); } }
        }

        public DateTime? StartTime
        {
            get { return startTime; }
            set { if (value != startTime) { startTime = value; Notify("StartTime"); } }
        }

        public DateTime? EndTime
        {
            get { return endTime; }
            set { if (value != endTime) { endTime = value; Notify("EndTime"); } }
        }

        /// <summary>
        /// True for a container of read/write (programming) jobs, whose details open in the
        /// programming details view.
        /// </summary>
        public bool ForReadWrite
        {
            get { return forReadWrite; }
            set { if (value != forReadWrite) { forReadWrite = value; Notify("ForReadWrite"); } }
        }

        /// <summary>
        /// Why the batch operation of this container could not be set up; null when it was.
        /// </summary>
        public string InitializationError
        {
            get { return initializationError; }
            set { if (value != initializationError) { initializationError = value; Notify("InitializationError"); } }
        }

        /// <summary>
        /// The message of the error a batch operation ended with; null when it ended without one.
        /// </summary>
        public string UnhandledExceptionMsg
        {
            get { return unhandledExceptionMsg; }
            set { if (value != unhandledExceptionMsg) { unhandledExceptionMsg = value; Notify("UnhandledExceptionMsg"); } }
        }

        /// <summary>
        /// The row version a delete of the container is checked against; the server's summaries
        /// carry none, so it stays null unless set.
        /// </summary>
        public byte[] TimeStamp { get; set; }

        /// <summary>
        /// Takes over the values of another container; the source must be a JobContainer.
        /// </summary>
        public void CopyFrom(UIModelBase source)
        {
            var container = (JobContainer)source;
            ID = container.ID;
            Comments = container.Comments;
            ContainerName = container.ContainerName;
            Type = container.Type;
            Status = container.Status;
            TotalCount = container.TotalCount;
            ItemsCompleted = container.ItemsCompleted;
            FailedItemsCount = container.FailedItemsCount;
            ProgressPercentage = container.ProgressPercentage;
            CreatedTime = container.CreatedTime;
            StartTime = container.StartTime;
            EndTime = container.EndTime;
            ForReadWrite = container.ForReadWrite;
            TimeStamp = container.TimeStamp;
        }

        private void Notify(string propertyName)
        {
            if (!IsLoading)
            {
                RaisePropertyChanged(propertyName);
            }
        }
    }
}

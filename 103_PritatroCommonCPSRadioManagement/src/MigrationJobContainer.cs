/*
 * Bindable progress view over a server JobContainer. Identity, name, type and times are read
 * straight from RawData, while the counts, percentage and status are copied into fields so they
 * can raise notifications. The constructor and SetJobContainer both replace RawData and then call
 * SetProgress. SetProgress sets TotalCount before ItemsCompleted because the ItemsCompleted setter
 * compares the two to derive Status, and ProgressSummary is re-announced whenever ItemsCompleted
 * changes. Jobs, IsChecked, DisplayDetail and LastJobDescription hold UI state that SetProgress
 * does not touch, except that reaching completion clears LastJobDescription.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class MigrationJobContainer : UIModelBase
    {
        private int? completeCount;
        private int? totalCount;
        private int? failedItemCount;
        private ContainerStatus containerStatus;
        /// <summary>
        /// Whole-number percent, written only by SetProgress within this class.
        /// </summary>
        private int progressPercentage;
        private bool displayDetail;
        private bool isChecked;
        private ObservableCollection<MigrationJob> jobs = new ObservableCollection<MigrationJob>();
        /// <summary>
        /// Starts empty rather than null; completion also resets it to empty.
        /// </summary>
        private string lastJobDescription = "";

        public MigrationJobContainer(JobContainer container)
        {
            this.RawData = container;
            // Counts are copied in at once, so Status and ProgressPercentage are meaningful from
            // construction.
            this.SetProgress(container);
        }

        public override Guid? ID
        {
            get { return this.RawData.ID; }
        }

        public DateTime CreatedTime
        {
            get { return this.RawData.CreatedTime; }
        }

        public DateTime? EndTime
        {
            get { return this.RawData.EndTime; }
        }

        public DateTime? StartTime
        {
            get { return this.RawData.StartTime; }
        }

        public string ContainerName
        {
            get { return this.RawData.ContainerName; }
        }

        public JobType Type
        {
            get { return this.RawData.Type; }
        }

        /// <summary>
        /// Setting this also derives Status and re-announces ProgressSummary. The status update
        /// happens even while loading; only the notifications are held back.
        /// </summary>
        public int? ItemsCompleted
        {
            get
            {
                return this.completeCount;
            }
            set
            {
                if (value != this.completeCount)
                {
                    this.completeCount = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("ItemsCompleted");
                    }

                    // The status follows the counts. A completed count equal to the current total
                    // gives COMPLETE (5 of 5), zero gives NOT_START (0 of 5), and anything else
                    // gives IN_PROGRESS (2 of 5). Because the total is read as it stands now, it
                    // has to be set first. With a total of 0 and 0 completed, the first branch
                    // wins and the status is COMPLETE.
                    if (this.completeCount == this.totalCount)
                    {
                        this.Status = ContainerStatus.COMPLETE;
                        // A finished container shows no last-job text.
                        this.LastJobDescription = "";
                    }
                    else if(this.completeCount == 0)
                    {
                        this.Status = ContainerStatus.NOT_START;
                    }
                    else
                    {
                        this.Status = ContainerStatus.IN_PROGRESS;
                    }
                    // when completeCount change, progress summary would be UI changed as well.
                    if (!IsLoading)
                    {
                        // ProgressSummary is computed and has no setter, so this is where its
                        // change is announced. Status has already been updated above, so the new
                        // summary reads the new status.
                        RaisePropertyChanged("ProgressSummary");
                    }
                }
            }
        }

        public int? TotalCount
        {
            get
            {
                return this.totalCount;
            }
            set
            {
                if (value != this.totalCount)
                {
                    this.totalCount = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("TotalCount");
                    }
                }
            }
        }

        public int? FailedItemCount
        {
            get
            {
                return this.failedItemCount;
            }
            set
            {
                if (value != this.failedItemCount)
                {
                    this.failedItemCount = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("FailedItemCount");
                    }
                }
            }
        }

        /// <summary>
        /// Set by SetProgress; see there for how the value is derived.
        /// </summary>
        public int ProgressPercentage
        {
            get
            {
                return this.progressPercentage;
            }
            set
            {
                if (value != this.progressPercentage)
                {
                    this.progressPercentage = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("ProgressPercentage");
                    }
                }
            }
        }

        public string ProgressSummary
        {
            get
            {
                // Empty until work starts.
                if (this.Status == ContainerStatus.NOT_START)
                {
                    return string.Empty;
                }
                else
                {
                    // For example, 3 completed of 10 gives "3 of 10 ", with a trailing space. A
                    // null count formats as empty text.
                    return string.Format(CultureInfo.CurrentCulture, "{0} of {1} ", this.ItemsCompleted,this.TotalCount); 
                }
            }
        }

        public bool IsChecked
        {
            get
            {
                return this.isChecked;
            }
            set
            {
                if (value != this.isChecked)
                {
                    this.isChecked = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("IsChecked");
                    }
                }
            }
        }

        /// <summary>
        /// Written by the ItemsCompleted setter rather than directly from the container.
        /// </summary>
        public ContainerStatus Status
        {
            get
            {
                return this.containerStatus;
            }
            set
            {
                if (value != this.containerStatus)
                {
                    this.containerStatus = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("Status");
                    }
                }
            }
        }

        public string LastJobDescription
        {
            get
            {
                return this.lastJobDescription;
            }
            set
            {
                if (value != this.lastJobDescription)
                {
                    this.lastJobDescription = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("LastJobDescription");
                    }
                }
            }
        }

        public ObservableCollection<MigrationJob> Jobs
        {
            get
            {
                return this.jobs;
            }
            set
            {
                if (value != this.jobs)
                {
                    this.jobs = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("Jobs");
                    }
                }
            }
        }

        /// <summary>
        /// Replaced only by the constructor and SetJobContainer. The pass-through properties read
        /// whichever container is current, but raise no notification when it is swapped.
        /// </summary>
        public JobContainer RawData { get; private set; }

        public bool DisplayDetail
        {
            get
            {
                return this.displayDetail;
            }
            set
            {
                if (value != this.displayDetail)
                {
                    this.displayDetail = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("DisplayDetail");
                    }
                }
            }
        }

        /// <summary>
        /// Swaps in a new server snapshot and recomputes progress. Only the count-backed properties
        /// and Status notify, so bindings to pass-through values such as EndTime or ContainerName
        /// do not refresh on their own.
        /// </summary>
        public void SetJobContainer(JobContainer container)
        {
            this.RawData = container;
            this.SetProgress(container);
        }

        private void SetProgress(JobContainer container)
        {
            // Assigned before ItemsCompleted so the status rules in that setter compare against
            // the new total.
            this.TotalCount = container.TotalCount;
            this.ItemsCompleted = container.ItemsCompleted;
            this.FailedItemCount = container.FailedItemsCount;

            // When the completed count equals the total, the percentage is set straight to 100.
            // This also covers a total of 0 with 0 completed, which would otherwise divide by
            // zero.
            if (this.TotalCount == container.ItemsCompleted)
            {
                this.ProgressPercentage = 100;
                return;
            }

            // Integer division truncates, so 3 of 8 gives 300 / 8 = 37. A zero total with a
            // non-zero completed count does not match the branch above, and integer division by
            // zero throws.
            this.ProgressPercentage = 100 * container.ItemsCompleted / container.TotalCount;
        }
    }
}

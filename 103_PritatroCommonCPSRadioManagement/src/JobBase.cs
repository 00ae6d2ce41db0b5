using System;
using System.Globalization;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Utility = Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// One job of a job container as the job views list it. Most values come from the wrapped
    /// job summary; the status as the desktop shows it and the reason text are worked out by the
    /// model converter and set on the job.
    /// </summary>
    public abstract class JobBase : UIModelBase, ICopyable
    {
        private UIJobStatus? uiJobStatus;
        private string reason;

        protected JobBase(JobSummaryViewEntity jobSummary)
        {
            RawData = jobSummary;
        }

        public JobSummaryViewEntity RawData { get; private set; }

        public override Guid? ID
        {
            get { return RawData.Uuid; }
        }

        public string Name
        {
            get { return RawData.Name; }
        }

        public JobType? JobType
        {
            get { return RawData.JobType; }
        }

        public Guid? JobContainerSummaryUUID
        {
            get { return RawData.JobContainerUuid; }
        }

        public DateTime? ExecutedDate
        {
            get { return Utility.Utility.ServerDateTimeToUI(RawData.ExecutedDate); }
        }

        public string ErrorCode
        {
            get { return RawData.ErrorCode?.ToString(CultureInfo.InvariantCulture); }
        }

        public UIJobStatus? UIJobStatus
        {
            get
            {
                return uiJobStatus;
            }
            set
            {
                if (value != uiJobStatus)
                {
                    uiJobStatus = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("UIJobStatus");
                    }
                }
            }
        }

        public string Reason
        {
            get
            {
                return reason;
            }
            set
            {
                if (value != reason)
                {
                    reason = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("Reason");
                    }
                }
            }
        }

        /// <summary>
        /// Takes over the job summary, status and reason of another job of the same kind; the
        /// source must be a JobBase. Views bound to this job are told of every property that
        /// changed.
        /// </summary>
        public virtual void CopyFrom(UIModelBase source)
        {
            var sourceJob = (JobBase)source;
            var changedProperties = Utility.Utility.CheckObjectPublicPropertiesDifferent(sourceJob, this, "Validator");

            RawData = sourceJob.RawData;
            uiJobStatus = sourceJob.UIJobStatus;
            reason = sourceJob.Reason;

            foreach (var property in changedProperties)
            {
                RaisePropertyChanged(property);
            }
        }
    }
}

using System;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Represents the PCR manage system TalkGroup and SAC info.
    /// </summary>
    public class PCRManageSystemTGSAInfo : EntityWrapper<TGSARecord>
    {
        /// <summary>
        /// Set from outside to flag a device ID clash; it is the only thing HasError checks.
        /// </summary>
        private bool duplicateDeviceID = false;

        public PCRManageSystemTGSAInfo()
            : base(new TGSARecord())
        {
        }

        /// <summary>
        /// A null record is replaced by a new empty one, so Entity is never null.
        /// </summary>
        public PCRManageSystemTGSAInfo(TGSARecord summary)
            : base(summary ?? new TGSARecord())
        {
        }

        /// <summary>
        /// Gets and sets the ID of the record
        /// </summary>
        public override Guid? ID
        {
            get
            {
                return EntitySummary.Uuid;
            }

            set
            {
                // A null ID leaves the stored Uuid unchanged.
                if (value.HasValue)
                {
                    EntitySummary.Uuid = value.Value;
                }
            }
        }

        /// <summary>
        /// Gets and sets the guid of the system
        /// </summary>
        public Guid SystemUuid
        {
            get
            {
                return EntitySummary.SystemUuid;
            }

            set
            {
                // This setter and the others up to TG_Preempt raise no change notification, unlike
                // TGSASiteSelUuid.
                EntitySummary.SystemUuid = value;
            }
        }

        /// <summary>
        /// Gets and sets the id of the TalkGroup
        /// </summary>
        public int TalkGroupID
        {
            get
            {
                return EntitySummary.TalkGroupID;
            }

            set
            {
                EntitySummary.TalkGroupID = value;
            }
        }

        /// <summary>
        /// Gets and sets the priority of the queue
        /// </summary>
        public int QueuePriority
        {
            get
            {
                return EntitySummary.QueuePriority;
            }

            set
            {
                EntitySummary.QueuePriority = value;
            }
        }

        /// <summary>
        /// Gets and sets the priority monitor flag
        /// </summary>
        public bool PriorityMonitor
        {
            get
            {
                return EntitySummary.PriorityMonitor;
            }

            set
            {
                EntitySummary.PriorityMonitor = value;
            }
        }

        /// <summary>
        /// Gets and sets the TG preempt flag
        /// </summary>
        public bool TG_Preempt
        {
            get
            {
                return EntitySummary.TG_Preempt;
            }

            set
            {
                EntitySummary.TG_Preempt = value;
            }
        }

        /// <summary>
        /// Gets and sets the system site selection uuid.
        /// </summary>
        public Guid? TGSASiteSelUuid
        {
            get
            {
                // A null stored value reads as Guid.Empty, never null. Setting Guid.Empty stores
                // it, so it differs from null even though both read the same.
                return EntitySummary.TGSASiteSelUuid ?? Guid.Empty;
            }

            set
            {
                // Compares against the stored value, not the getter, so a switch between null and
                // Guid.Empty still raises notification.
                if (value != EntitySummary.TGSASiteSelUuid)
                {
                    EntitySummary.TGSASiteSelUuid = value;
                    RaisePropertyChanged("TGSASiteSelUuid");
                }
            }
        }

        public bool DuplicateDeviceID
        {
            get
            {
                return this.duplicateDeviceID;
            }

            set
            {
                // Only DuplicateDeviceID raises notification; DeviceIDToolTip depends on it but
                // gets no notification of its own.
                if (this.duplicateDeviceID != value)
                {
                    this.duplicateDeviceID = value;
                    RaisePropertyChanged("DuplicateDeviceID");
                }
            }
        }

        public string DeviceIDToolTip
        {
            get
            {
                if (this.duplicateDeviceID)
                {
                    // A duplicate takes priority over the range hint in the tooltip.
                    return ResourceHelper.GetCommonErrorMessageByID(CommonErrorCode.TGSADeviceIDAlreadyInUse.ToString());
                }

                return this.DeviceIDRangeToolTip;
            }
        }

        public string DeviceIDRangeToolTip { get; set; }

        public string DeviceIDMask { get; set; }

        public string DeviceIDError { get; set; }

        private TGSARecord EntitySummary
        {
            get { return Entity; }
        }

        /// <summary>
        /// Gets the raw data object.
        /// </summary>
        /// <returns>the raw object</returns>
        public TGSARecord GetRawObject()
        {
            // Returns the live record itself, not a copy.
            return EntitySummary;
        }

        /// <summary>
        /// Gets the cloned raw data object.
        /// </summary>
        /// <returns>the cloned raw object</returns>
        public TGSARecord GetCloneOfEntity()
        {
            // Returns a separate copy that can be changed without touching this wrapper.
            return (TGSARecord)Entity.Clone();
        }

        /// <summary>
        /// returns the existence of any kind of error.
        /// </summary>
        /// <returns>has error</returns>
        public bool HasError()
        {
            // DeviceIDError is not checked here; only the duplicate flag counts as an error.
            return this.duplicateDeviceID;
        }
    }
}

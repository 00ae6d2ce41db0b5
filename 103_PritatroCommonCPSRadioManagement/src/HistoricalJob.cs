/*
 * Presents one read/write job record to the UI as a bindable model. Nearly every value is read
 * live from the wrapped ReadWriteJob rather than copied. Codeplug-specific values come through
 * private as-casts of RawData.Codeplug, so each yields null when the codeplug is missing or of
 * another type. JobStatus and Reason are the only state held apart from RawData, and Reason raises
 * change notifications only outside loading. CopyFrom swaps in another job's record and notifies
 * for each public property whose value differed, so bound views refresh without the model being
 * rebuilt.
 */
using System;
using System.Globalization;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using ProductFamilyID = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class HistoricalJob : UIModelBase, ICopyable
    {
        public HistoricalJob(ReadWriteJob rwJob)
        {
            // Most getters dereference RawData, and many also dereference its Radio or
            // JobContainer, so those must be non-null for the getters to work.
            RawData = rwJob;
        }

        public ReadWriteJob RawData { get; set; }

        public byte[] JobFlashCode
        {
            get
            {
                // APXCodeplug is an as-cast, so this is null both when there is no codeplug and
                // when the codeplug is of another type.
                if (APXCodeplug == null) { return null; }
                return APXCodeplug.AstroPurchasedFlashCode;
            }
        }

        public string JobCFS
        {
            get
            {
                if (MatrixCodeplug == null) { return null; }
                return MatrixCodeplug.CFS;
            }
        }

        public string ModelNumber
        {
            get { return RawData.Radio.ModelNumber; }
        }

        public Guid JobID
        {
            get { return RawData.Uuid; }
        }

        /// <summary>
        /// Same Uuid as JobID, exposed as a nullable through the base model's identity property.
        /// </summary>
        public override Guid? ID
        {
            get { return RawData.Uuid; }
        }

        public byte[] JobTimeStamp
        {
            get { return RawData.Timestamp; }
        }

        public string SuperJobName
        {
            get { return RawData.JobContainer.JobName; }
        }

        public DateTime? ExecutedDate
        {
            get { return Utility.ServerDateTimeToUI(RawData.ExecutedDate); }
        }

        public UIJobStatus? JobStatus { get; set; }

        public CruncherStatus? CruncherStatus
        {
            get { return RawData.CruncherStatus; }
        }

        public string JobCruncherStatus
        {
            get
            {
                // All three parts must be present; if any one is null, the result is null rather
                // than a partial string.
                if (JobStatus != null && CruncherStatus != null && JobType != null)
                {
                    // Joins the three enum values as integers in a fixed order: status, cruncher
                    // status, job type. For example, values 2, 1 and 3 give "2,1,3".
                    var cruncherStatusString = ((int)JobStatus.Value).ToString(CultureInfo.CurrentCulture) + "," +
                                               ((int)CruncherStatus.Value).ToString(CultureInfo.CurrentCulture) + "," +
                                               ((int)JobType.Value).ToString(CultureInfo.CurrentCulture);

                    return cruncherStatusString;
                }

                return null;
            }
        }

        public JobType? JobType
        {
            get { return RawData.JobContainer.JobType; }
        }

        public bool IsMigrationJob
        {
            get { return RawData.JobContainer.IsMigrationJob; }
        }

        public DateTime? CreateDate
        {
            get { return Utility.ServerDateTimeToUI(RawData.CreatedDate); }
        }

        public string ErrorCode
        {
            get
            {
                // A missing error code yields an empty string rather than null; a present one
                // yields the text of its value.
                if (!RawData.ErrorCode.HasValue)
                {
                    return string.Empty;
                }

                return RawData.ErrorCode.ToString();
            }
        }

        private string reason;
        public string Reason
        {
            get
            {
                return reason;
            }
            set
            {
                // Setting an equal value returns early, so a no-op set raises no change
                // notification.
                if (value == reason)
                {
                    return;
                }
                reason = value;
                
                // While loading, the field updates silently; notifications resume once IsLoading
                // is false.
                if (!IsLoading)
                    RaisePropertyChanged("Reason");
            }
        }

        public DateTime? StartDateTime
        {
            get { return Utility.ServerDateTimeToUI(RawData.JobContainer.ScheduleStartDate); }
        }

        public DateTime? EndDateTime
        {
            get { return Utility.ServerDateTimeToUI(RawData.JobContainer.ScheduleEndDate); }
        }

        public string CodeplugFileName
        {
            get
            {
                // A template name wins over a configuration name when both exist; the result is
                // null when the codeplug is missing or has neither.
                if (Template != null) { return Template.Name; }
                if (Configuration != null) { return Configuration.Name; }
                return null;
            }
        }


        public string SoftwareVersion
        {
            get
            {
                // These three product families have no software version to show, so the literal
                // text "N/A" is returned.
                if (RawData.Radio.ProductFamily == (int)ProductFamilyID.MACSstation /*Exception 1*/
                    ||
                    RawData.Radio.ProductFamily == (int)ProductFamilyID.TPG2000StationFamily /*Exception 2*/
                    ||
                    RawData.Radio.ProductFamily == (int)ProductFamilyID.WAVE_PTT_Radio_Family) // WAVE PTT for handling N/A display for PTT Radio in Read/Write history table
                {
                    return "N/A";
                }
                else if (RawData.Radio.ProductFamily == (int)ProductFamilyID.Project25)
                {
                    if (RawData.Codeplug == null) { return null; }

                    // For Project25 the codeplug is assumed to be a TELTERACodeplug; another type
                    // makes the cast null and the access throw.
                    return ((RawData.Codeplug as TELTERACodeplug).TELTERAFirmwareVersion);
                }
                else
                {
                    // Any other family reads the generic firmware version, and a missing codeplug
                    // gives null.
                    if (RawData.Codeplug == null) { return null; }

                    return RawData.Codeplug.FirmwareVersion;
                }
            }
        }
        public string CodeplugVersion
        {
            get
            {
                // Any exception raised while reading the version is swallowed and reported as
                // null, the same as a missing codeplug.
                try
                {
                    return RawData.Codeplug == null ? null : RawData.Codeplug.CodeplugVersion;
                }
                catch
                {
                    return null;
                }
            }
        }


        private APXCodeplug APXCodeplug { get { return RawData.Codeplug as APXCodeplug; } }

        private MatrixCodeplug MatrixCodeplug { get { return RawData.Codeplug as MatrixCodeplug; } }

        private Template Template { get { return RawData.Codeplug != null ? RawData.Codeplug.Template : null; } }

        private Pritatro.CommonCPS.Server.EntityModel.Configuration Configuration { get { return RawData.Codeplug != null ? RawData.Codeplug.Configuration : null; } }

        public void CopyFrom(UIModelBase source)
        {
            // The source must be a HistoricalJob; any other model throws InvalidCastException
            // here.
            var sourceHistoricData = (HistoricalJob)source;

            // The differing properties are collected before RawData is replaced. Collecting them
            // afterwards would compare two models sharing the same record, which finds no
            // difference in the RawData-backed properties.
            var specialProperties = Utility.CheckObjectPublicPropertiesDifferent(sourceHistoricData, this, "Validator");

            RawData = sourceHistoricData.RawData;

            // Raises one notification per property found to differ.
            foreach (var specialProperty in specialProperties)
            {
                RaisePropertyChanged(specialProperty);
            }
        }

        /// <summary>
        /// Shows the job container's name.
        /// </summary>
        public override string ToString() { return SuperJobName; }
    }
}

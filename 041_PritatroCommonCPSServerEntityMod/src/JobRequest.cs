using System;
using System.Linq;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Parameters needed for creating a Job
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    [KnownType(typeof(JobRequestBuilder))]
    public class JobRequest
    {
        /// <summary>
        /// Sentinel stored in UserDefersAllowed when no limit applies; both the radio and the
        /// migration constructors default to it.
        /// </summary>
        private const int InfiniteUserDefersValue = -1;
        #region Constructors
        /// <summary>
        /// Fields common to all Job Requests
        /// </summary>
        protected internal JobRequest()
        {
        }//EndOf - JobRequest()

        /// <summary>
        /// Required fields for most Job Requests
        /// </summary>
        /// <param name="name"></param>
        /// <param name="radio"></param>
        /// <param name="jobType"></param>
        /// <param name="connectionMethod"></param>
        /// <param name="options"></param>
        protected internal JobRequest(String name,
            Radio radio,
            JobType jobType,
            ConnectionMethod connectionMethod,
            ImportOption options)
        {
            // Only this constructor and its chained overload create a SecurityFieldRequest; the
            // parameterless and migration constructors leave it null.
            SecurityFieldRequest = new SecurityFieldRequest();
            this.IsFirmwareRecoverJob = false;
            this.JobName          = name                     ;
            this.JobType          = jobType                  ;
            // A radio with no product family maps to the enum value 0 rather than failing.
            this.RadioProductFamily  = (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)(radio.ProductFamily.HasValue ? radio.ProductFamily.Value : 0);
            this.ConnectionMethod = (int)connectionMethod;
            // radio is dereferenced here and just above, so a null radio throws before the
            // null-conditional reads below are reached.
            this.RadioUuid        = radio.Uuid;
            this.DeviceID         = radio?.DeviceID;
            this.SerialNumber     = radio?.SerialNumber;
            this.ReadRadioOption  = options          ;
            IsFactoryReset = false;
            // Callers that pass an explicit limit use the overload that chains here and then
            // overwrites this value.
            UserDefersAllowed = InfiniteUserDefersValue;
        }//EndOf - JobRequest(String name, Radio radio, JobType jobType, ConnectionMethod connectionMethod, ImportOption options)

        /// <summary>
        /// Required fields for most Job Requests with user defer allowed time
        /// </summary>
        /// <param name="name"></param>
        /// <param name="radio"></param>
        /// <param name="jobType"></param>
        /// <param name="connectionMethod"></param>
        /// <param name="options"></param>
        /// <param name="userDefersAllowed">The maximum hours the software allows user to defer execution of a job. </param>
        protected internal JobRequest(String name,
            int userDefersAllowed,
            Radio radio,
            JobType jobType,
            ConnectionMethod connectionMethod,
            ImportOption options) : this(name, radio, jobType, connectionMethod, options)
        {
            // Runs after the chained constructor, so it replaces the -1 default set there.
            this.UserDefersAllowed = userDefersAllowed;
        }//EndOf - JobRequest(String name, int userDefersAllowed, Radio radio, JobType jobType, ConnectionMethod connectionMethod, ImportOption options)

        /// <summary>
        /// Builds a read job that captures the radio's current template and package before
        /// migration. RadioUuid, TemplateUuid and PBAFileUuid must all have values, or reading
        /// .Value throws InvalidOperationException.
        /// </summary>
        protected internal JobRequest(string name, MigrationRadioTemplateInfo radioInfo, ConnectionMethod connectionMethod)
        {
            this.ConnectionMethod = (int)connectionMethod;
            JobName = name;
            JobType = JobType.Read;
            // Throws if the radio info has no product family, unlike the radio constructor, which
            // falls back to 0.
            this.RadioProductFamily = (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)radioInfo.ProductFamily;
            RadioUuid = radioInfo.RadioUuid.Value;
            this.ReadRadioOption = ImportOption.CPS;
            this.SerialNumber = radioInfo.SerialNumber;
            // DeviceID is filled from the serial number, not from radioInfo.DeviceID.
            this.DeviceID = radioInfo.SerialNumber;
            OldTemplateUuid = radioInfo.TemplateUuid.Value;
            // Kept so the old template can be written back to the radio under its original name.
            OldTemplateName = radioInfo.TemplateName;
            OldPBAFileUuid = radioInfo.PBAFileUuid.Value;
            IsMigrationJob = true;
            IsFactoryReset = false;
            UserDefersAllowed = InfiniteUserDefersValue;
        }

        #endregion

        #region Required Properties
        /// <summary>
        /// Name of the Job being created
        /// </summary>
        [DataMember]
        public String JobName { get; protected set; }
        /// <summary>
        /// What type of job should be created
        /// </summary>
        [DataMember]
        public Pritatro.CommonCPS.Server.CommonDBConstants.JobType JobType { get; protected set; }
        /// <summary>
        /// The product family of the radio
        /// </summary>
        [DataMember]
        public ProductFamily RadioProductFamily { get; protected set; }

        /// <summary>
        /// Start time for job execution
        /// </summary>
        [DataMember]
        public DateTime? ScheduleStartDate { get; protected set; }

        /// <summary>
        /// End time for job execution
        /// </summary>
        [DataMember]
        public DateTime? ScheduleEndDate { get; protected set; }
        #region Optional Properties
        /// <summary>
        /// connection method
        /// </summary>
        [DataMember]
        public int ConnectionMethod { get; protected set; }

        /// <summary>
        /// matrix switchover timer
        /// </summary>
        [DataMember]
        public int MatrixSwitchoverDelayTimer { get; protected set; }

        /// <summary>
        /// Serialized with the other matrix settings; no constructor here sets it, so it stays
        /// false unless a derived type assigns it.
        /// </summary>
        [DataMember]
        public bool MatrixARSSuppression { get; protected set; }

        /// <summary>
        /// The Uuid of the radio
        /// </summary>
        [DataMember]
        public Guid RadioUuid { get; protected set; }

        /// <summary>
        /// the Device ID of the radio
        /// </summary>
        [DataMember]
        public string DeviceID { get; protected set; }

        /// <summary>
        /// The serial number of the radio
        /// </summary>
        [DataMember]
        public string SerialNumber { get; protected set; }

        /// <summary>
        /// how much info to copy off of the json recieved back from a read
        /// </summary>
        [DataMember]
        public ImportOption ReadRadioOption { get; protected set; }

        /// <summary>
        /// The number of jobs queued to execute before this job
        /// </summary>
        [DataMember]
        public int JobsCount { get; protected set; }
 
        /// <summary>
        /// The Security fields information 
        /// </summary>
        [DataMember]
        public SecurityFieldRequest SecurityFieldRequest { get; protected set; }

        /// <summary>
        /// The Logical ID of the radio
        /// </summary>
        [DataMember]
        public string RRPLogicalID { get; protected set; }

        /// <summary>
        /// The restore file Uuid
        /// </summary>
        [DataMember]
        public Guid? RestoreCPUuid { get; protected set; }

        /// <summary>
        /// The Radio configuration file
        /// </summary>
        [DataMember]
        public Configuration RestoreConfiguration { get; protected set; }

        /// <summary>
        /// The Radio Template file
        /// </summary>
        [DataMember]
        public Template RestoreTemplate { get; protected set; }

        /// <summary>
        /// The UE file content
        /// </summary>
        [DataMember]
        public byte[] UEFileContent { get; protected set; }

        /// <summary>
        /// Certificate flags are false unless a derived type sets them.
        /// </summary>
        [DataMember]
        public bool IsUserCertUninstallAll { get; protected set; }

        [DataMember]
        public bool IsSysCertEnableAll { get; protected set; }

        [DataMember]
        public bool IsSysCertDisableAll { get; protected set; }

        /// <summary>
        /// Set only by derived types; the constructors here never assign it.
        /// </summary>
        [DataMember]
        public bool IsSROJob { get; protected set; }

        /// <summary>
        /// Cleared explicitly by the radio constructor; the migration constructor leaves the
        /// default false.
        /// </summary>
        [DataMember]
        public bool IsFirmwareRecoverJob { get; protected set; }

        /// <summary>
        /// the host meachine name
        /// </summary>
        [DataMember]
        public String HostName { get; protected set; }

        /// <summary>
        /// Every constructor with arguments sets this to false.
        /// </summary>
        [DataMember]
        public bool IsFactoryReset { get; protected set; }

        /// <summary>
        /// The maximum hours the software allows user to defer execution of a job. 
        /// </summary>
        [DataMember]
        public int UserDefersAllowed { get; protected set; }

        #endregion

        #endregion

        /// <summary>
        /// No constructor shown assigns it, so it keeps the enum's default value unless a derived
        /// type sets it.
        /// </summary>
        [DataMember]
        public JobSubType JobSubType { get; protected set; }

        /// <summary>
        /// Set to true only by the MigrationRadioTemplateInfo constructor.
        /// </summary>
        [DataMember]
        public bool IsMigrationJob { get; protected set; }

        /// <summary>
        /// The old template UUID
        /// </summary>
        [DataMember]
        public Guid OldTemplateUuid { get; protected set; }

        /// <summary>
        /// The old template name, this is used to avoid the name changes, sometimes, we may need write the old template file to the radio. for example, migration job, modify migration template.
        /// </summary>
        [DataMember]
        public string OldTemplateName { get; protected set; }

        /// <summary>
        /// The old PBA file UUID
        /// </summary>
        [DataMember]
        public Guid OldPBAFileUuid { get; protected set; }

        /// <summary>
        /// This is used to create writeconfigconversion user password
        /// </summary>
        [DataMember]
        public Guid ConvertionConfigurationUuid { get; protected set; }
    }

    /// <summary>
    /// Stores the result after calling UpdateJobStatus.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class JobStatusUpdateResult
    {
        /// <summary>
        /// The uuid of the updated job
        /// </summary>
        [DataMember]
        public Guid JobUuid { get; set; } 
        /// <summary>
        /// The timestamp of the job that was updated
        /// </summary>
        [DataMember]
        public byte[] Timestamp { get; set; }
        /// <summary>
        /// The status type of the job that was updated
        /// </summary>
        [DataMember]
        public Pritatro.CommonCPS.Server.CommonDBConstants.JobStatus JobStatus { get; set; }
        /// <summary>
        /// The status of the cruncher that is running the job
        /// </summary>
        [DataMember]
        public Pritatro.CommonCPS.Server.CommonDBConstants.CruncherStatus CruncherStatus { get; set; }
    }
}

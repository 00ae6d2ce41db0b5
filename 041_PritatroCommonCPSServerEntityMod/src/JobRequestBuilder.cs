/*
 * Builds a JobRequest fluently. The private constructors force creation through the static
 * CreateBuilder overloads, which forward to the matching JobRequest constructors. Each Set method
 * then writes fields on this same instance and returns it so calls can chain. Build returns the
 * builder itself as the JobRequest, so a Set call made after Build still changes the built
 * request. SetTELTERAFactoryResetJob depends on the current JobType, and SetMigrationJob reads the
 * radio's current codeplug.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;
namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract,
     KnownType(typeof(JobRequest))]
    public class JobRequestBuilder : JobRequest, IJobRequestBuilder
    {
     
        private JobRequestBuilder(string name,
            Radio radio,
            JobType type,
            ConnectionMethod connection,
            ImportOption options)
            : base(name, radio, type, connection, options)
        {
        }

        private JobRequestBuilder(string name,
            int defermentNumber,
            Radio radio,
            JobType type,
            ConnectionMethod connection,
            ImportOption options)
            : base(name, defermentNumber, radio, type, connection, options)
        {
        }

        private JobRequestBuilder(string name,
            MigrationRadioTemplateInfo radioInfo,
            ConnectionMethod connection)
            : base(name, radioInfo, connection)
        {
        }
        public static IJobRequestBuilder CreateBuilder(string name,
            Radio radio,
            JobType type,
            ConnectionMethod connection,
            ImportOption options)
        {
            return new JobRequestBuilder(name, radio, type, connection, options);
        }

        public static IJobRequestBuilder CreateBuilder(string name,
            int defermentNumber,
            Radio radio,
            JobType type,
            ConnectionMethod connection,
            ImportOption options)
        {
            return new JobRequestBuilder(name, defermentNumber, radio, type, connection, options);
        }

        public static IJobRequestBuilder CreateBuilder(string name,
            MigrationRadioTemplateInfo radioInfo,
            ConnectionMethod connection)
        {
            return new JobRequestBuilder(name, radioInfo, connection);
        }
    
        public JobRequest Build()
        {
            return this;
        }

        /// <summary>
        /// Both dates are stored as given, including null, with no check that the start precedes
        /// the end.
        /// </summary>
        public IJobRequestBuilder SetScheduleDate(DateTime? startDate, DateTime? endDate)
        {
            this.ScheduleStartDate = startDate;
            this.ScheduleEndDate = endDate;
            return this;
        }
        /// <summary>
        /// The migration flag is set even when the radio has no current codeplug. In that case the
        /// conversion configuration and old file UUIDs keep whatever values they already had.
        /// </summary>
        public IJobRequestBuilder SetMigrationJob(Radio radio, Configuration configuration = null)
        {
            IsMigrationJob = true;
            if (radio.CurrentCodeplug != null)
            {
                if (configuration != null)
                {
                    this.ConvertionConfigurationUuid = configuration.Uuid;
                }
                else
                {
                    // Without an explicit configuration, the current codeplug's ConfigurationUuid
                    // is unwrapped with Value. This throws InvalidOperationException if that UUID
                    // is null.
                    this.ConvertionConfigurationUuid = radio.CurrentCodeplug.ConfigurationUuid.Value;
                }

                // OldPBAFileUuid is only assigned for a present, non-empty GUID. Null or
                // Guid.Empty leaves the previous value in place.
                if (radio.CurrentCodeplug.FileUuid.HasValue)
                {
                    if (radio.CurrentCodeplug.FileUuid.Value != Guid.Empty)
                    {
                        OldPBAFileUuid = radio.CurrentCodeplug.FileUuid.Value;
                    }
                }
            }
            return this;
        }

        public IJobRequestBuilder SetMatrixRRPJob(Radio radio, int switchoverDelay, bool isARSSuppression)
        {
            // Radios that are not MatrixRadio pass through unchanged, and none of the Matrix
            // fields are set for them.
            if (radio is MatrixRadio)
            {
                // The as cast yields null when the codeplug is not a MatrixCodeplug. The codeplug
                // is only dereferenced inside the IP_MNIS branch below.
                MatrixCodeplug cp = radio.CurrentCodeplug as MatrixCodeplug;
                // ConnectionMethod is treated as a bit set, so the test succeeds whenever the
                // IP_MNIS bit is among the set bits. For host "hostA", port 5000 and radio id 12,
                // the ID becomes "hostA_5000_12". Invariant culture keeps the result independent
                // of the locale.
                if ((this.ConnectionMethod & (int)CommonDBConstants.ConnectionMethod.IP_MNIS) > 0)
                {
                    this.RRPLogicalID = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                        "{0}_{1}_{2}",
                        radio.IPProgramSystem.HostNameOrAddress,
                        radio.IPProgramSystem.Port,
                        cp.RadioId);
                }
                // The family, delay and suppression flag are set for every Matrix radio, whatever
                // the connection method.
                this.RadioProductFamily = ProductFamily.Matrix;
                this.MatrixSwitchoverDelayTimer = switchoverDelay;
                this.MatrixARSSuppression = isARSSuppression;
            }
            return this;
        }
        public IJobRequestBuilder SetSingleRadio(bool isSingleRadioOp)
        {
            this.IsSROJob = isSingleRadioOp;
            // The local machine name is recorded on every call, including when the flag is false.
            this.HostName = System.Environment.MachineName;
            return this;
        }

        public IJobRequestBuilder SetFirmwareRecoverJob(bool isFirmwareRecoverJob)
        {
            this.IsFirmwareRecoverJob = isFirmwareRecoverJob;
            return this;
        }

        public IJobRequestBuilder SetSysCert(bool isUserCertUninstallAll, bool isSysCertDistableAll, bool isSysCertEnableAll)
        {
            this.IsUserCertUninstallAll = isUserCertUninstallAll;
            this.IsSysCertDisableAll = isSysCertDistableAll;
            this.IsSysCertEnableAll = isSysCertEnableAll;
            return this;
        }

        public IJobRequestBuilder SetRestoreJob(Codeplug restoreCodeplug)
        {
            // A null codeplug clears all three restore fields to null.
            this.RestoreCPUuid = restoreCodeplug?.Uuid;
            this.RestoreConfiguration = restoreCodeplug != null? restoreCodeplug.Configuration : null;
            this.RestoreTemplate = restoreCodeplug != null? restoreCodeplug.Template : null;
            return this;
        }
        public IJobRequestBuilder SetSecurityField(SecurityFieldRequest securityField)
        {
            this.SecurityFieldRequest = securityField;
            return this;
        }
        public IJobRequestBuilder SetUEFileContent(byte[] ueFile)
        {
            this.UEFileContent = ueFile;
            return this;
        }

        public IJobRequestBuilder SetTELTERAFactoryResetJob(Radio radio)
        {
            // Only a PBBFACTORYRESETREQUEST job is changed: it is marked as a factory reset and
            // rewritten as a READREQUEST. Any other job type is returned untouched, so a second
            // call does nothing.
            if (JobType == JobType.PBBFACTORYRESETREQUEST)
            {
                this.IsFactoryReset = true;
                this.JobType = JobType.READREQUEST;
            }
            return this;
        }

        public IJobRequestBuilder SetJobSubType(JobSubType jobSubType)
        {
            this.JobSubType = jobSubType;
            return this;
        }
    }
}

/*
 * Base for the objects that describe one batch operation job. The constructor builds a
 * BatchOperationJob record, and the description and warning properties read and write that record.
 * The container id and the job type live on the parameter object itself. Each subclass passes a
 * product family to this constructor, then sets its container id, job type and payload in its own
 * constructor body. The class is a data contract with reference tracking, so shared object
 * references are kept when these objects are serialized.
 */
using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// The KnownType list lets a data contract serializer accept each named subclass in any place
    /// where a BatchJobParameterBase is declared.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    [KnownType(typeof(AddReadWriteBatchJobParameter))]
    [KnownType(typeof(ApplyMVOBatchJobParameter))]
    [KnownType(typeof(ApplyTemplateBatchJobParameter))]
    [KnownType(typeof(ApplyConfiguationBatchJobParameter))]
    [KnownType(typeof(ASTROUpgradeLanguagePackBatchJobParameter))]
    [KnownType(typeof(CancelJobBatchJobParameter))]
    [KnownType(typeof(DeleteConfigurationBatchJobParameter))]
    [KnownType(typeof(DeleteKeyBatchJobParameter))]
    [KnownType(typeof(DeletePackageBatchJobParameter))]
    [KnownType(typeof(DeleteRadioBatchJobParameter))]
    [KnownType(typeof(DeleteTemplateBatchJobParameter))]
    [KnownType(typeof(DiscardCPChangesBatchJobParameter))]
    [KnownType(typeof(ImportPackageBatchJobParameter))]
    [KnownType(typeof(ImportRadioBatchJobParameter))]
    [KnownType(typeof(ImportRadioFromCSVBatchJobParameter))]
    [KnownType(typeof(ImportTemplateBatchJobParameter))]
    [KnownType(typeof(MoveDevicesBatchJobParameter))]
    [KnownType(typeof(SubmitRadioFeatureBatchJobParameter))]
    [KnownType(typeof(UpdateRadioDataBatchJobParameter))]
    [KnownType(typeof(UpgradeRadioBatchJobParameter))]
    [KnownType(typeof(ApplyGeneralPackagesBatchJobParameter))]
    [KnownType(typeof(ApplyTELTERAPackagesBatchJobParameter))]
    [KnownType(typeof(UpgradeCodeplugVersionBatchJobParameter))]
    [KnownType(typeof(DeleteTELTERAPasswordBatchJobParameter))]
    public class BatchJobParameterBase
    {
        #region DataMember
        [DataMember]
        public Guid BatchJobContainerUuid { get; set; }
        [DataMember]
        public JobType JobType { get; set; }
        /// <summary>
        /// Has no backing field of its own; it reads and writes Job.JobDescription, so Job must be
        /// non-null whenever this property is used.
        /// </summary>
        [DataMember]
        public string JobDescription
        {
            get
            {
                return Job.JobDescription;
            }
            set
            {
                Job.JobDescription = value;
            }
        }
        /// <summary>
        /// Passes through to Job.WarningMessage in the same way as JobDescription.
        /// </summary>
        [DataMember]
        public string WarningMessage
        {
            get
            {
                return Job.WarningMessage;
            }
            set
            {
                Job.WarningMessage = value;
            }
        }
        /// <summary>
        /// Under the default alphabetical data-member order, Job comes before JobDescription and
        /// WarningMessage. During deserialization their setters therefore reach a Job that has
        /// already been restored.
        /// </summary>
        [DataMember]
        public BatchOperationJob Job { get; set; }
        #endregion

        /// <summary>
        /// Creates the job with status NEW and the given family, which is ASTRO25 when the argument
        /// is omitted. JobContainerUuid is copied from BatchJobContainerUuid here, before any
        /// subclass sets that property, so it receives the default value. Later assignments to
        /// BatchJobContainerUuid do not update it.
        /// </summary>
        public BatchJobParameterBase(ProductFamily productFamily = ProductFamily.ASTRO25)
        {
            Job = new BatchOperationJob()
            {
                CruncherStatus = CruncherStatus.NEW,
                JobContainerUuid = BatchJobContainerUuid,
                ProductFamily = productFamily
            };
        }
    }
}

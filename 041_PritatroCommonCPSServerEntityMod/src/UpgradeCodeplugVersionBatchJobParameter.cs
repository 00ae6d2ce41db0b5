/*
 * Holds the inputs of a codeplug version upgrade batch job: the radio, the validation set and a
 * ResultOfUpgradeCPVersion supplied by the caller. The constructor sets
 * JobType.UpgradeCodeplugVersion and builds the base with ProductFamily.None.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.GenericModel;
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContractAttribute(IsReference = true)]
    public class UpgradeCodeplugVersionBatchJobParameter : BatchJobParameterBase
    {
        [DataMember]
        public Guid RadioUuid { get; set; }

        [DataMember]
        public ValidateEntitySet ValidateEntitySet { get; set; }

        /// <summary>
        /// Stored by reference exactly as passed, so the job sees the same result object the caller
        /// built.
        /// </summary>
        [DataMember]
        public ResultOfUpgradeCPVersion ResultOfUpgradeCPVersion { get; set; }

        /// <summary>
        /// validatSet is stored in ValidateEntitySet during
        /// construction.
        /// </summary>
        public UpgradeCodeplugVersionBatchJobParameter(
             Guid batchJobContainerUuid,
             Guid radioUuid,
             ResultOfUpgradeCPVersion _ResultOfUpgradeCPVersion,
             ValidateEntitySet validatSet)
            : base(ProductFamily.None)
        {
            BatchJobContainerUuid = batchJobContainerUuid;
            RadioUuid = radioUuid;
            ResultOfUpgradeCPVersion = _ResultOfUpgradeCPVersion;
            ValidateEntitySet = validatSet;
            JobType = JobType.UpgradeCodeplugVersion;
        }
    }
}

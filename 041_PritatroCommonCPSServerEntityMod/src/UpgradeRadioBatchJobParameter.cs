/*
 * Wraps a RadioUpgradeRequest as the parameter of an upgrade-radio batch job in the given
 * container and sets JobType.UpgradeRadio. The request is stored as passed without checks, so null
 * is accepted.
 */
using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContractAttribute(IsReference = true)]
    public class UpgradeRadioBatchJobParameter : BatchJobParameterBase
    {
        [DataMember]
        public RadioUpgradeRequest Request { get; set; }

        /// <summary>
        /// Upgrade radio constructure
        /// </summary>
        /// <param name="batchJobContainerUuid"></param>
        /// <param name="request"></param>
        public UpgradeRadioBatchJobParameter(Guid batchJobContainerUuid, RadioUpgradeRequest request)
            : base(ProductFamily.None)
        {
            BatchJobContainerUuid = batchJobContainerUuid;
            Request = request;
            JobType = JobType.UpgradeRadio;
        }
    }
}

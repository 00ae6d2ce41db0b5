/*
 * Carries a radio upgrade request for a batch job in the ASTRO25 family. The constructor sets only
 * the container id and the request, so JobType and the job description keep their defaults.
 * CLLresponce stays null until a caller assigns it.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class CfsUpgradeRadioBatchJobParameter : BatchJobParameterBase
    {
        #region DataMemeber
        [DataMember]
        public RadioUpgradeRequest Request { get; set; }
        [DataMember]
        public byte[] CLLresponce { get; set; }
        #endregion

        #region Constructor
        public CfsUpgradeRadioBatchJobParameter(Guid batchJobContainerUuid, RadioUpgradeRequest request)
                    : base(CommonDBConstants.ProductFamily.ASTRO25)
        {
            BatchJobContainerUuid = batchJobContainerUuid;
            Request = request;
        }
        #endregion
    }
}

/*
 * Carries a firmware package and a description for a migration job. Firmware has no [DataMember],
 * and the constructor sets neither the container id nor the job type.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class MigrateFirmwareParameter : BatchJobParameterBase
    {
        public Package Firmware { get; set; }
        public MigrateFirmwareParameter(Package Firmware, String jobDescription) : base(CommonDBConstants.ProductFamily.ASTRO25)
        {
            this.Firmware = Firmware;
            this.JobDescription = jobDescription;
        }
    }
}

/*
 * Carries a device capability and a description for a migration job. DeviceCapabilityInstence has
 * no [DataMember] and is left out by a data contract serializer. The container id and JobType are
 * not set.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class MigrateDeviceCapabilityParameter : BatchJobParameterBase
    {
        public DeviceCapability DeviceCapabilityInstence { get; set; }
        public MigrateDeviceCapabilityParameter(DeviceCapability deviceCapability, String jobDescription) : base(CommonDBConstants.ProductFamily.ASTRO25)
        {
            this.DeviceCapabilityInstence = deviceCapability;
            this.JobDescription = jobDescription;
        }
    }
}

/*
 * Holds the inputs of a package update batch job for one radio and checks them during
 * construction. A null UUID list is rejected, and only the MASL package type is accepted, mapped
 * to JobType.UpdateRadioMaslPackages. Any other type makes the constructor throw, so no instance
 * can exist with another package type.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Pritatro.Common.LegacyCustomException;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContractAttribute(IsReference = true)]
    public class UpdateTELTERAPackagesBatchJobParameter : BatchJobParameterBase
    {
        [DataMember]
        public Guid RadioUuid { get; set; }

        [DataMember]
        public PackageType PackageType { get; set; }

        [DataMember]
        public List<Guid> PackageUuids { get; set; }

        [DataMember]
        public string PackageVersion { get; set; }

        [DataMember]
        public ValidateEntitySet ValidateSet { get; set; }

        public UpdateTELTERAPackagesBatchJobParameter(Guid batchJobContainerUuid, Guid radioUuid, PackageType type, List<Guid> packageUuids, string packageVersion,
            ValidateEntitySet validateSet)
            : base(ProductFamily.None)
        {
            BatchJobContainerUuid = batchJobContainerUuid;
            RadioUuid = radioUuid;
            PackageType = type;
            // Throws InvalidOperationException before any list is stored. An empty list is not
            // rejected.
            if (packageUuids == null)
            {
                throw new InvalidOperationException("Wrong Parameter - packageUuids");
            }
            PackageUuids = packageUuids;
            PackageVersion = packageVersion;
            ValidateSet = validateSet;
            // With MASL the job type becomes UpdateRadioMaslPackages. Any other value throws
            // LegacyCommonException with SaCommonUnknown and an invariant-culture message of
            // "Package Type: " followed by the type's enum name.
            if (PackageType == PackageType.MASL)
            {
                JobType = JobType.UpdateRadioMaslPackages;
            }
            else
            {
                throw new LegacyCommonException(CommonErrorCode.SaCommonUnknown, string.Format(CultureInfo.InvariantCulture, "Package Type: {0}", type));
            }
        }
    }
}

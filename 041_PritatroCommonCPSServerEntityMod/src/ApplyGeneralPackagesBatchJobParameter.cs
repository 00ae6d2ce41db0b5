/*
 * Packages a batch job that applies packages to a radio. It holds the radio id, the package type,
 * the list of package ids, a version string and the validation sets under ProductFamily.ALL. The
 * constructor rejects a null package list but accepts an empty one.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class ApplyGeneralPackagesBatchJobParameter : BatchJobParameterBase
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

        public ApplyGeneralPackagesBatchJobParameter(
            Guid batchJobContainerUuid,
            Guid radioUuid,
            PackageType type,
            List<Guid> packageUuids,
            string packageVersion,
            ValidateEntitySet validateSet)
            : base(ProductFamily.ALL)
        {
            BatchJobContainerUuid = batchJobContainerUuid;
            RadioUuid = radioUuid;
            PackageType = type;
            // The check runs after the first three properties are assigned, so the
            // InvalidOperationException abandons a partly filled object that the caller never
            // receives.
            if (packageUuids == null)
            {
                throw new InvalidOperationException("Wrong Parameter - packageUuids");
            }
            PackageUuids = packageUuids;
            PackageVersion = packageVersion;
            ValidateSet = validateSet;
            // Only UCSUserCodeplugPackage sets JobType here; for any other type this constructor
            // assigns none.
            if (type == PackageType.UCSUserCodeplugPackage)
            {
                JobType = JobType.ApplyUCSUserCodeplug;
            }
        }
    }
}

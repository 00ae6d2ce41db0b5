/*
 * Specializes the package batch job for TELTERA and related package types by choosing a JobType
 * from the package type. The base constructor runs first, with its null check and its own UCS
 * mapping. This constructor then repeats those assignments and overrides JobType through a switch.
 * Any package type outside the five listed cases makes construction fail, even when the base
 * accepted it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.LegacyCustomException;
using System.Globalization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Class of Batch Job Parameter for Apply TELTERA's packages.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class ApplyTELTERAPackagesBatchJobParameter : ApplyGeneralPackagesBatchJobParameter
    {
        /// <summary>
        /// The base constructor has already assigned these members and checked for null. They are
        /// assigned again here and then mapped to the matching TELTERA JobType.
        /// </summary>
        public ApplyTELTERAPackagesBatchJobParameter(
            Guid batchJobContainerUuid,
            Guid radioUuid,
            PackageType type,
            List<Guid> packageUuids,
            string packageVersion,
            ValidateEntitySet validateSet)
            : base(batchJobContainerUuid, radioUuid, type, packageUuids, packageVersion, validateSet)
        {
            BatchJobContainerUuid = batchJobContainerUuid;
            RadioUuid = radioUuid;
            PackageType = type;
            if (packageUuids == null)
            {
                throw new InvalidOperationException("Wrong Parameter - packageUuids");
            }
            PackageUuids = packageUuids;
            PackageVersion = packageVersion;
            ValidateSet = validateSet;
            // For example, PackageType.TELTERAAstroXL yields JobType.ApplyTELTERAAstroXL.
            // UCSUserCodeplugPackage yields ApplyUCSUserCodeplug, the same value the base already
            // set.
            switch (type)
            {
                case PackageType.TELTERACustomized:
                    JobType = JobType.ApplyTELTERACustomized;
                    break;
                case PackageType.UCSUserCodeplugPackage:
                    JobType = JobType.ApplyUCSUserCodeplug;
                    break;
                case PackageType.TELTERAAstroXL:
                    JobType = JobType.ApplyTELTERAAstroXL;
                    break;
                case PackageType.TELTERAMototrbo:
                    JobType = JobType.ApplyTELTERAMototrbo;
                    break;
                case PackageType.PBBDPMRCustomized:
                    JobType = JobType.ApplyPBBDPMRCustomized;
                    break;
                default:
                    // The message is formatted with InvariantCulture, so the package type text
                    // does not depend on the thread's culture. The error code is NotSupportedType.
                    throw new LegacyCommonException(CommonErrorCode.NotSupportedType,
                        string.Format(CultureInfo.InvariantCulture, "Package Type: {0}", type));
            }
        }
    }
}

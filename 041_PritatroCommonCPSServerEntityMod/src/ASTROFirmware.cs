/*
 * Holds the serialized description of one firmware package: name and version strings, component
 * versions, flags, a build timestamp, the APX codeplugs that link to it, and a parent and child
 * grouping. In that grouping a summary firmware lists its SubFirmwares, and each sub firmware
 * points back through SummaryFirmware and SummaryFirmwareUuid. Most values are nullable, so an
 * unset value stays distinct from zero or false. IsReference on the contract lets the serializer
 * write a shared or cyclic instance, such as a summary and its subs pointing at each other, once
 * and refer back to it instead of recursing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// represents a group of firmwares package elements as firmware
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public sealed class ASTROFirmware : ASTROPackage, ICloudFirmware
    {
        /// <summary>
        /// A new instance starts with an empty APXCodeplugs list, so callers can add to it without
        /// a null check; SubFirmwares, SummaryFirmware and the other members stay null until set.
        /// </summary>
        public ASTROFirmware()
        {
            this.APXCodeplugs = new List<APXCodeplug>();
        }
        #region ICloudFirmware Members

        /// <summary>
        /// Gets and Sets the PackageName
        /// </summary>
        [DataMember]
        public string PackageName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets and Sets the PackageVersion
        /// </summary>
        [DataMember]
        public string PackageVersion
        {
            get;
            set;
        }

        /// <summary>
        /// Gets and Sets the HfwsFlag
        /// </summary>
        [DataMember]
        public int? HfwsFlag
        {
            get;
            set;
        }

        [DataMember]
        public string DspVersion
        {
            get;
            set;
        }

        [DataMember]
        public string SoftwareVersion
        {
            get;
            set;
        }

        [DataMember]
        public string BaseSoftwareVersion
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so null means no timestamp is recorded; the value is stored exactly as given,
        /// with no conversion here.
        /// </summary>
        [DataMember]
        public long? BuildTimestamp
        {
            get;
            set;
        }

        [DataMember]
        public string MaceFlashVersion
        {
            get;
            set;
        }

        [DataMember]
        public string PsdtVersion
        {
            get;
            set;
        }

        [DataMember]
        public string OptBrdHwHostVersion
        {
            get;
            set;
        }

        [DataMember]
        public string ConBrdHwHostVersion
        {
            get;
            set;
        }

        [DataMember]
        public string TargetModel
        {
            get;
            set;
        }

        [DataMember]
        public bool? IsFreonFirmwareUpgradeFile
        {
            get;
            set;
        }

        [DataMember]
        public bool? IsOMAPFirmwareUpgradeFile
        {
            get;
            set;
        }

        [DataMember]
        public int? ReferenceCount
        {
            get;
            set;
        }

        [DataMember]
        public string LTEOptBrdHwHostVersion
        {
            get;
            set;
        }

        [DataMember]
        public List<APXCodeplug> APXCodeplugs
        {
            get;
            set;
        }


        [DataMember]
        public bool? IsSubFirmware
        {
            get;
            set;
        }

        [DataMember]
        public bool? IsVirtualSummaryFirmware
        {
            get;
            set;
        }

        /// <summary>
        /// Pairs with SummaryFirmware on each child, but the two sides are separate properties and
        /// nothing here keeps them consistent, so set both when linking.
        /// </summary>
        [DataMember]
        public List<ASTROFirmware> SubFirmwares
        {
            get;
            set;
        }

        [DataMember]
        public ASTROFirmware SummaryFirmware
        {
            get;
            set;
        }

        /// <summary>
        /// Can be set without the SummaryFirmware object; nothing here keeps the identifier and the
        /// object in agreement.
        /// </summary>
        [DataMember]
        public Guid? SummaryFirmwareUuid
        {
            get;
            set;
        }

        [DataMember]
        public string Metadata
        {
            get;
            set;
        }

        [DataMember]
        public string TargetRelease
        {
            get;
            set;
        }
        
        [DataMember]
        public int? TargetReleaseType
        {
            get;
            set;
        }
        #endregion
    }
}

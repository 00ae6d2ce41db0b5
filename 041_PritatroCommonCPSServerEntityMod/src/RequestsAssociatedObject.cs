/*
 * Data contract types describing downloadable packages by name and size, with language packages
 * adding a version and ID. KnownType on LanguageDetailInfo lets a member typed as the base carry
 * an ASTRO or PCR subclass, and IsReference keeps shared instances as single objects when
 * serialized.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [KnownType(typeof(ASTROLanguageDetailInfo))]
    [KnownType(typeof(PCRLanguageDetailInfo))]
    [DataContract(IsReference = true)]
    public class LanguageDetailInfo
    {
        [DataMember]
        public string PackageName { get; set; }
        [DataMember]
        public string PackageVersion { get; set; }
        [DataMember]
        public string PackageID { get; set; }
        [DataMember]
        public long PackageSize { get; set; }
    }

    [Serializable]
    [DataContract(IsReference = true)]
    public class ASTROLanguageDetailInfo : LanguageDetailInfo
    {

    }

    [Serializable]
    [DataContract(IsReference = true)]
    public class PCRLanguageDetailInfo : LanguageDetailInfo
    {
        /// <summary>
        /// Nullable, so a PCR language package may carry no family value.
        /// </summary>
        [DataMember]
        public int? LanguagePackFamily { get; set; }
    }

    [Serializable]
    [DataContract(IsReference = true)]
    public class VADetailInfo
    {
        [DataMember]
        public string PackageName { get; set; }
        [DataMember]
        public long PackageSize { get; set; }
    }

    [Serializable]
    [DataContract(IsReference = true)]
    public class TTSVADetailInfo
    {
        [DataMember]
        public string PackageName { get; set; }
        [DataMember]
        public long PackageSize { get; set; }
    }

    [Serializable]
    [DataContract(IsReference = true)]
    public class CACertificatesDetailInfo
    {
        [DataMember]
        public string PackageName { get; set; }

        /// <summary>
        /// Declared as int here, so its range is smaller than the long sizes of the other package
        /// types.
        /// </summary>
        [DataMember]
        public int PackageSize { get; set; }
    }

}

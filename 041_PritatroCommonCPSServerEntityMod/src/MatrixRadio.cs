/*
 * Extends Radio with model, display, serial number, password-attempt, hardware-id and IMEI
 * details, and implements IProvisioned through the Provisioned flag.
 */
using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.EntityModel.DefineAttributes;

namespace Pritatro.CommonCPS.Server.EntityModel
{ 
    [DataContract(IsReference = true)]
    [Serializable]
    public class MatrixRadio : Radio, IProvisioned
    {
        [DataMember]
        public string TanapaNo { get; set; }

        [DataMember]
        public int CfsModelType { get; set; }
        [DataMember]
        public bool? IsDisplay { get; set; }

        [DataMember]
        public bool? NonDisplayWithLanguagePack { get; set; }

        [DataMember]
        public string PhysicalSerialNumber { get; set; }

        /// <summary>
        /// Nullable, so an unknown count stays distinct from zero remaining attempts.
        /// </summary>
        [DataMember]
        public int? PasswordRemainAttempts { get; set; }

        [DataMember]
        public string CFSHardwareID { get; set; }

        /// <summary>
        /// Excluded from comparisons that honour CompareIgnore.
        /// </summary>
        [DataMember]
        [CompareIgnore]
        public byte? WDate { get; set; }

        /// <summary>
        /// Satisfies IProvisioned and defaults to false until it is set.
        /// </summary>
        [DataMember]
        public bool Provisioned { get; set; }

        [DataMember]
        public string BpEsn { get; set; }

        [DataMember]
        public bool IsCLLCapable { get; set; }

        [DataMember]
        public string Imei { get; set; }
        [DataMember]
        public string Imei2 { get; set; }
    }
}
